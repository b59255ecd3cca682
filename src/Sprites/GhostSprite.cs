/*
 * Animated ghost that patrols between two corner vectors, reversing each speed axis at the limits
 * and toggling its flip on each horizontal reversal. The base animates every grid frame at 75 ms
 * each. Draw uses full size, and the base hit box is kept.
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
   internal  class GhostSprite : AnimatedSprite
    {
        Vector2 min, max;
        SpriteEffects isInverse;

   /// <summary>
   /// Passes rows * columns frames at 75 ms each to the base.
   /// </summary>
   public GhostSprite(Texture2D texture, int rows, int columns, Vector2 position, Vector2 speed, Vector2 positionMinimal, Vector2 positionMaximal) :
           base(texture, rows, columns, position, speed, rows*columns, 75)
        {
            min = positionMinimal;
            max = positionMaximal;
        }

        public override void Update(GameTime gameTime, Rectangle clientBound)
        {
            // The lower Y limit uses the full texture height, and the right X limit a quarter of
            // the texture width. Example: with max.X 800 and a 400-wide texture, X speed reverses
            // once X passes 700.
            if (_position.Y < min.Y || _position.Y > max.Y - _texture.Height)
            {
                _speed.Y *= -1;
            }

            if (_position.X < min.X || _position.X > max.X - _texture.Width/4)
            {
                _speed.X *= -1;
                // Starting unflipped, one toggle per reversal keeps the flip tied to the direction
                // of travel.
                if (isInverse == SpriteEffects.FlipHorizontally)
                {
                    isInverse = SpriteEffects.None;
                }
                else
                {
                    isInverse = SpriteEffects.FlipHorizontally;
                }
            }

            base.Update(gameTime, clientBound);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            int row = _currentFrame / _columns;
            int column = _currentFrame % _columns;

           

            Rectangle frame =
                new Rectangle(column * _frameWidth, row * _frameHeight, _frameWidth, _frameHeight);

            spriteBatch.Draw(
               _texture,
               _position,
               frame,
               Color.White,
               0f,
               Vector2.Zero,
               1f,
               isInverse,
              0f);

        }
    }
}
