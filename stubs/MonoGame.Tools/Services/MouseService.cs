// Stand-in for the MonoGame.Tools helper library, written for this project.
using Microsoft.Xna.Framework;

namespace MonoGame.Tools.Services
{
    /// <summary>
    /// The mouse component; the game only adds it, and nothing reads the mouse.
    /// </summary>
    public class MouseService : GameComponent
    {
        public MouseService(Game game) : base(game)
        {
        }
    }
}
