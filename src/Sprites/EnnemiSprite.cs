/*
 * Animated enemy that bounces inside the top band of the screen and fires missiles downward at
 * random intervals. Update may add a missile and play the laser sound, updates every missile, then
 * reverses speed at the band edges before the base update. Draw renders the ship flipped
 * vertically, then each missile. HandleOutOfBound drops missiles that passed the bottom, and the
 * public list lets other code read or remove missiles.
 */
using MonoGame.Tools.Sprites;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using MonoGame.Tools.Services;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Sprites
{
    public class EnnemiSprite : AnimatedSprite
    {
        Texture2D texMissile;
        /// <summary>
        /// Offset from the ship's position to where missiles appear.
        /// </summary>
        Vector2 centre;
        public List<MissileSprite> missiles;

        private int spawnMissileInterval;
        private int timeSinceLastMissileSpawn;
        SoundEffect laserEnnemi;

      private Random random;

        public EnnemiSprite(Texture2D texture, Texture2D textureMissile, int rows, int columns, SoundEffect laser) : base(texture, rows, columns)
        {
            // Each speed component is 5 or 6, since Next excludes its upper bound; X starts at 0
            // to 1199 on the top edge.
            _speed = new Vector2(ServicesHelper.RandomGenerator.Next(5,7), ServicesHelper.RandomGenerator.Next(5, 7));
            _position = new Vector2(ServicesHelper.RandomGenerator.Next(0, 1200), 0);


            missiles = new List<MissileSprite>();
            texMissile = textureMissile;
            centre = new Vector2(21, 0);
            laserEnnemi = laser;

            // Generator used only for fire intervals.
            random = new Random();
        }

      public void AjouterMissile()
        {
            // New missile at the offset position with velocity (0, 8), that is, downward.
            missiles.Add(new MissileSprite(texMissile, _position + centre, new Vector2(0, 8)));
        }

      public override void Update(GameTime gameTime, Rectangle clientBound)
        {
            timeSinceLastMissileSpawn += gameTime.ElapsedGameTime.Milliseconds;
            // A new interval of 1000 to 2999 ms is drawn on every call, so the threshold changes
            // each frame. Example: with 1500 ms accumulated, a draw of 1200 fires and leaves 300
            // ms, while a draw of 2000 waits.
            spawnMissileInterval = random.Next(1000, 3000);
            if (timeSinceLastMissileSpawn > spawnMissileInterval)
            {
                timeSinceLastMissileSpawn -= spawnMissileInterval;
                AjouterMissile();
                laserEnnemi.Play();
            }


            foreach (MissileSprite missile in missiles)
            {

                missile.Update(gameTime, clientBound);
            }

            // Y is kept between 0 and 300 minus one frame height, and X between 0 and the client
            // width minus one frame width.
            if (_position.Y < 0 || _position.Y > 300 - _frameHeight)
            {
                _speed.Y *= -1;
            }

            if (_position.X < 0 || _position.X > clientBound.Width - _frameWidth)
            {
                _speed.X *= -1;
            }
            
            base.Update(gameTime, clientBound);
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
                Vector2.Zero, 1f,
                SpriteEffects.FlipVertically,
                1);
            foreach (MissileSprite missile in missiles)
            {
                missile.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Only missiles are removed here; the ship stays in range through the bounces in Update.
        /// </summary>
        protected override void HandleOutOfBound(Rectangle clientBounds)
        {
            // Iterates a copy because removing from the list being enumerated would throw.
            foreach (MissileSprite missile in missiles.ToList())
            {

                if ( missile.HitBox.Y >= clientBounds.Height)
                {
                    missiles.Remove(missile);
                }
            }

        }

    }
}
