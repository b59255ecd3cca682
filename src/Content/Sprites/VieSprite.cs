using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Tools.Sprites;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Content.Sprites
{
    /// <summary>
    /// The life counter: five heart icons in the top-left corner, and one turns black each time a
    /// life is lost.
    /// </summary>
    public class VieSprite : Sprite
    {
        /// <summary>
        /// At a scale of 0.04 the hearts are placed 40 px apart.
        /// </summary>
        private const float SCALE = 0.04f;
        private Texture2D tex, tex2, tex3, tex4, tex5, BlackHearth;
        private int coeur;


        public VieSprite(Texture2D RedHearth, Texture2D BlackHearth) : base(RedHearth)
        { 
            tex = RedHearth;
            tex2 = RedHearth;
            tex3 = RedHearth;
            tex4 = RedHearth;
            tex5 = RedHearth;
            this.BlackHearth = BlackHearth;
            coeur = 5;

        }

        public override void  Update(GameTime gameTime, Rectangle clientBounds)
        {
            // The heart for the current count is swapped, then each one above it, so two lives
            // lost in the same frame both show.
            switch (coeur)
            {
                case 4:
                    tex5 = BlackHearth;
                    break;
                case 3:
                    tex4 = BlackHearth;
                    goto case 4;
                case 2:
                    tex3 = BlackHearth;
                    goto case 3;
                case 1:
                    tex2 = BlackHearth;
                    goto case 2;
                case 0:
                    tex = BlackHearth;
                    goto case 1;
            }
            base.Update(gameTime , clientBounds);
        }

        /// <summary>
        /// There is no lower bound: two lives lost in the same frame can drive the count below 0.
        /// </summary>
        public void EnleverVie()
        {
            coeur--;
        }

        /// <summary>
        /// True once no lives remain, even when the count went below 0.
        /// </summary>
        public bool hasLost()
        {
            if ( coeur <= 0)
            {
                return true;
            }

            else
            {
                return false;
            }
        }

        public override void Draw (SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(tex, new Vector2(0f,0f), null, Color.White, 0f, Vector2.Zero, SCALE, SpriteEffects.None, 1f);    
            spriteBatch.Draw(tex2, new Vector2(40f, 0f), null, Color.White, 0f, Vector2.Zero, SCALE, SpriteEffects.None, 1f);
            spriteBatch.Draw(tex3, new Vector2(80f, 0f), null, Color.White, 0f, Vector2.Zero, SCALE, SpriteEffects.None, 1f);
            spriteBatch.Draw(tex4, new Vector2(120f, 0f), null, Color.White, 0f, Vector2.Zero, SCALE, SpriteEffects.None, 1f);
            spriteBatch.Draw(tex5, new Vector2(160f, 0f), null, Color.White, 0f, Vector2.Zero, SCALE, SpriteEffects.None, 1f);

        }
    }
}
