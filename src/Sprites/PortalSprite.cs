/*
 * Sprite that adds nothing to the base Sprite. It only forwards its texture and position to the
 * base constructor, so drawing, updating and hit boxes all come from the base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MonoGame.Tools.Sprites;

using MonoGame.Tools.Services;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Sprites
{
   public class PortalSprite : Sprite
    {

        public PortalSprite(Texture2D texture, Vector2 position) : base(texture, position)
        {
        }

    }
}
