/*
 * Enemy base that slides down from above the screen and can be stopped at a fixed height. It is
 * drawn whole at 40% scale, with a hit box of the same size.
 */
using MonoGame.Tools.Sprites;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using MonoGame.Tools.Services;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Sprites
{
    public class BaseEnnemiSprite : Sprite
    {
        private const float SCALE = 0.4f;

        public BaseEnnemiSprite(Texture2D texture) : base(texture)
        {
            _texture = texture;
            // Starts 170 px above the top with a downward speed of 1.
            _position = new Vector2(530, -170);
            _speed = new Vector2(0, 1);
        }

        /// <summary>
        /// Zeroes speed once Y reaches 330. It has no effect unless called, so the owner must call
        /// it each frame for the base to stop.
        /// </summary>
        public void StopVitesse()
        {
            if (_position.Y >= 330)
                _speed = Vector2.Zero;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(
             _texture,
             _position,
             null,
             Color.White,
             0f,
             Vector2.Zero,
             SCALE,
             SpriteEffects.None,
             1f);
        }

        public override Rectangle HitBox
        {
            get
            {
                // A 500 by 300 texture gives a 200 by 120 box.
                return new Rectangle((int)_position.X, (int)_position.Y, (int)(_texture.Width * SCALE), (int)(_texture.Height * SCALE));
            }
        }
    }
}
