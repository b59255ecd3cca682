/*
 * Animated enemy that patrols inside a rectangle given by two corner vectors. It reverses each
 * axis of its speed when it leaves that range and toggles its flip on each horizontal reversal.
 * Update adjusts speed before the base update. Draw renders the base's current frame at 75% size,
 * and HitBox scales a frame size computed here by the same factor.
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
    class AlienSprite : AnimatedSprite
    {
        const float SCALE = 0.75f;

        Vector2 min, max;
        SpriteEffects isInverse;

        /// <summary>
        /// Frame size from the full texture and grid, used only by HitBox; Draw uses the base's
        /// _frameWidth and _frameHeight.
        /// </summary>
        readonly int frameHeight, frameWidth;

        public AlienSprite(Texture2D texture, int rows, int columns, Vector2 position, Vector2 speed, Vector2 positionMinimal , Vector2 positionMaximal) : 
            base(texture, rows, columns, position, speed)
        {
            min = positionMinimal;
            max = positionMaximal;
            frameHeight = _texture.Height / _rows;
            frameWidth = _texture.Width / _columns;
        }

        public override void Update(GameTime gameTime, Rectangle clientBound)
        {
            // The lower Y limit subtracts the whole texture height, not one frame.
            if (_position.Y < min.Y || _position.Y > max.Y - _texture.Height)
            {
                _speed.Y *= -1;
            }

            // Crossing either X limit negates X speed and toggles the flip. The right limit is
            // max.X minus the texture width divided by 14.
            if (_position.X < min.X || _position.X > max.X - _texture.Width / 14)
            {
                _speed.X *= -1;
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
               SCALE,
               isInverse,
              0f);

        }

        /// <summary>
        /// Matches the drawn size: a 100 by 80 frame gives a 75 by 60 box at the current position.
        /// </summary>
        public override Rectangle HitBox
        {
            get
            {
                return new Rectangle((int)_position.X, (int)_position.Y, (int)(frameWidth * SCALE), (int)(frameHeight * SCALE));
            }
        }
    }
}
