// Stand-in for the MonoGame.Tools helper library, written for this project.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MonoGame.Tools.Sprites
{
    /// <summary>
    /// A texture at a position that moves by its speed each update.
    /// </summary>
    public class Sprite
    {
        protected Texture2D _texture;
        protected Vector2 _position;
        protected Vector2 _speed;

        public Sprite(Texture2D texture) : this(texture, Vector2.Zero)
        {
        }

        public Sprite(Texture2D texture, Vector2 position)
        {
            _texture = texture;
            _position = position;
        }

        public virtual void Update(GameTime gameTime, Rectangle clientBounds)
        {
            Update();
            HandleOutOfBound(clientBounds);
        }

        /// <summary>
        /// Moves the sprite by its speed.
        /// </summary>
        protected void Update()
        {
            _position += _speed;
        }

        protected virtual void HandleOutOfBound(Rectangle clientBounds)
        {
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(_texture, _position, Color.White);
        }

        public virtual Rectangle HitBox
        {
            get { return new Rectangle((int)_position.X, (int)_position.Y, _texture.Width, _texture.Height); }
        }
    }
}
