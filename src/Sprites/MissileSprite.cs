/*
 * Straight-moving projectile that keeps the position and velocity it is created with. It draws the
 * whole texture at 5% scale and reports a hit box of that scaled size.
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
    public class MissileSprite : Sprite
    {
        const float SCALE = 0.05f;

        public MissileSprite(Texture2D texture, Vector2 position, Vector2 vitesse) : base(texture)
        {
            _position = position;
            _speed = vitesse;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(
              _texture,
              _position,
              null,
              Color.White,
              0,
              Vector2.Zero,
              SCALE,
              SpriteEffects.None,
              1f);
        }

        public override Rectangle HitBox
        {
            get
            {
                // A 200 by 400 texture gives a 10 by 20 box.
                return new Rectangle((int)_position.X, (int)_position.Y, (int)(_texture.Width * SCALE), (int)(_texture.Height * SCALE));
            }
        }
    }
}
