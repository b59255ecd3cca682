// Stand-in for the MonoGame.Tools helper library, written for this project.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MonoGame.Tools.Services;

namespace MonoGame.Tools.Sprites
{
    /// <summary>
    /// An animated sprite moved by the arrow keys at its initial speed.
    /// </summary>
    public class KeyboardSprite : AnimatedSprite
    {
        protected Vector2 _initialSpeed;
        private readonly KeyboardService keyboard = ServicesHelper.GetService<KeyboardService>();

        public KeyboardSprite(Texture2D texture, int rows, int columns, Vector2 position, Vector2 speed, int frameCount, int millisecondsPerFrame)
            : base(texture, rows, columns, position, speed, frameCount, millisecondsPerFrame)
        {
            _initialSpeed = speed;
        }

        public override void Update(GameTime gameTime, Rectangle clientBounds)
        {
            Vector2 direction = Vector2.Zero;
            if (keyboard.IsKeyDown(Keys.Left)) direction.X--;
            if (keyboard.IsKeyDown(Keys.Right)) direction.X++;
            if (keyboard.IsKeyDown(Keys.Up)) direction.Y--;
            if (keyboard.IsKeyDown(Keys.Down)) direction.Y++;
            _speed = _initialSpeed * direction;
            base.Update(gameTime, clientBounds);
        }
    }
}
