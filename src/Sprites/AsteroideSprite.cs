/*
 * Falling animated asteroid that picks its own start point and speed from the shared random
 * generator. It draws its current grid frame at half size and exposes a hit box scaled to match.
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
    public class AsteroideSprite : AnimatedSprite
    {
        const float SCALE = 0.5f;

        public AsteroideSprite(Texture2D texture, int rows, int columns) :
            base(texture, rows, columns)
        {
           
            // Next excludes its upper bound, so vertical speed is 1 to 4 and there is no
            // horizontal drift.
            _speed = new Vector2(0, ServicesHelper.RandomGenerator.Next(1, 5)); // la position sera décidé au  hasard donc le contructeur n'a pas besoin d'un position
            // X is 0 to 1279, and Y -40 starts the asteroid above the top edge.
            _position = new Vector2(ServicesHelper.RandomGenerator.Next(0, 1280), -40);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            int row = _currentFrame / _columns;
            int column = _currentFrame % _columns;

            Rectangle frame =
                new Rectangle(_frameWidth * column, _frameHeight * row, _frameWidth, _frameHeight);

            spriteBatch.Draw(
                _texture,
                _position,
                frame,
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
                // Half-size box at the position: a 64 by 64 frame gives 32 by 32.
                return new Rectangle((int)_position.X, (int)_position.Y, (int)(_frameWidth * SCALE), (int)(_frameHeight * SCALE));
            }
        }
    }
}
