/*
 * Keyboard-driven player ship that fires upward missiles, keeps a running score and is held inside
 * a lower strip of the screen. It owns its missile list, and Update and Draw pass through every
 * missile before the ship itself. CollisionMissile removes asteroids and enemies that missiles
 * touch. HandleOutOfBound undoes moves that leave the allowed area and drops missiles past the
 * top.
 */
using MonoGame.Tools.Sprites;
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
    public class PlayerSprite : KeyboardSprite
    {
       
        Texture2D texVaisseau, texMissile;
        readonly Vector2 centre;
        /// <summary>
        /// Running score that is never reset here, so CollisionMissile returns the total so far,
        /// not one call's points.
        /// </summary>
        int pointage = 0;
        List<MissileSprite> missiles;
      

        public PlayerSprite(Texture2D texture, Texture2D textureMissile, int rows, int columns, Vector2 position, Vector2 vitesse) : base(texture, rows, columns, position, vitesse, rows * columns, 85)
        {
            texVaisseau = texture;
            texMissile = textureMissile;
            missiles = new List<MissileSprite>();
            centre = new Vector2(14, 0);
        }

        public void AjouterMissile()
        {
            // Spawns 14 px right of the ship's position, moving up with velocity (0, -8).
            missiles.Add(new MissileSprite(texMissile, _position + centre, new Vector2(0, -8)));
        }

        public override void Update(GameTime gameTime, Rectangle clientBound)
        {
            foreach (MissileSprite missile in missiles)
            {
                missile.Update(gameTime, clientBound);
            }

            base.Update(gameTime, clientBound);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            foreach (MissileSprite missile in missiles)
            {   
                    missile.Draw(spriteBatch);  
            }
            base.Draw(spriteBatch);
        }


        /// <summary>
        /// Iterates ToList copies so items can be removed from the real lists mid-loop. An asteroid
        /// hit removes both the asteroid and the missile; an enemy hit removes the enemy and adds
        /// 10 points.
        /// </summary>
        public int CollisionMissile(List<AsteroideSprite> asteroides, List<EnnemiSprite> ennemis, 
            SoundEffect explosion, SoundEffect explosionEnnemi)
        {
            foreach (AsteroideSprite asteroide in asteroides.ToList())
            {
                foreach (MissileSprite missile in missiles.ToList())
                {
                    if (asteroide.HitBox.Intersects(missile.HitBox))
                    { 
                        asteroides.Remove(asteroide);
                        missiles.Remove(missile);
                        explosion.Play();
                    }
                }
            }

            foreach (MissileSprite missile in missiles.ToList())
            {
                foreach (EnnemiSprite ennemi in ennemis.ToList())
                {
                    if (ennemi.HitBox.Intersects(missile.HitBox))
                    {
                        ennemis.Remove(ennemi);
                        pointage += 10;
                        explosionEnnemi.Play();
                    }
                }
            }

            return pointage;
        }


        protected override void HandleOutOfBound(Rectangle clientBounds)
        {
            // Undoes the last horizontal step when X reaches 0 or comes within 50 px of the right
            // edge.
            if (_position.X <= 0 || _position.X >= clientBounds.Width - 50)
            {
                _position.X -= _speed.X;
            }

            // The ship stays below Y 500 and above the bottom minus the texture height; crossing
            // either line undoes the last vertical step.
            if(_position.Y <= 500 || _position.Y >= clientBounds.Height - texVaisseau.Height)
            {
                _position.Y -= _speed.Y;
            }

            foreach (MissileSprite missile in missiles.ToList())
            {

                // Missiles are dropped once their top reaches 0; the copy allows removal during
                // the loop.
                if (missile.HitBox.Y <= 0)
                {
                    missiles.Remove(missile);
                }
            }
        }

    }
}
