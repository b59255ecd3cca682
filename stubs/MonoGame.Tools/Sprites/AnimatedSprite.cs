// Stand-in for the MonoGame.Tools helper library, written for this project.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MonoGame.Tools.Sprites
{
    /// <summary>
    /// A sprite sheet of rows by columns frames, played in order at a fixed frame time.
    /// </summary>
    public class AnimatedSprite : Sprite
    {
        private const int DEFAULT_MILLISECONDS_PER_FRAME = 100;

        protected int _rows, _columns;
        protected int _frameWidth, _frameHeight;
        protected int _currentFrame;
        protected int _timeSinceLastFrame;
        protected int _millesecondsPerFrame;
        private readonly int frameCount;

        public AnimatedSprite(Texture2D texture, int rows, int columns)
            : this(texture, rows, columns, Vector2.Zero, Vector2.Zero)
        {
        }

        public AnimatedSprite(Texture2D texture, int rows, int columns, Vector2 position, Vector2 speed)
            : this(texture, rows, columns, position, speed, rows * columns, DEFAULT_MILLISECONDS_PER_FRAME)
        {
        }

        public AnimatedSprite(Texture2D texture, int rows, int columns, Vector2 position, Vector2 speed, int frameCount, int millisecondsPerFrame)
            : base(texture, position)
        {
            _speed = speed;
            _rows = rows;
            _columns = columns;
            _frameWidth = texture.Width / columns;
            _frameHeight = texture.Height / rows;
            this.frameCount = frameCount;
            _millesecondsPerFrame = millisecondsPerFrame;
        }

        public override void Update(GameTime gameTime, Rectangle clientBounds)
        {
            _timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
            if (_timeSinceLastFrame > _millesecondsPerFrame)
            {
                _timeSinceLastFrame -= _millesecondsPerFrame;
                _currentFrame = (_currentFrame + 1) % frameCount;
            }
            base.Update(gameTime, clientBounds);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            Rectangle frame = new Rectangle(_currentFrame % _columns * _frameWidth, _currentFrame / _columns * _frameHeight, _frameWidth, _frameHeight);
            spriteBatch.Draw(_texture, _position, frame, Color.White);
        }

        public override Rectangle HitBox
        {
            get { return new Rectangle((int)_position.X, (int)_position.Y, _frameWidth, _frameHeight); }
        }
    }
}
