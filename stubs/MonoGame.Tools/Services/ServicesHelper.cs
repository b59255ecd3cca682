// Stand-in for the MonoGame.Tools helper library, written for this project.
using System;
using Microsoft.Xna.Framework;

namespace MonoGame.Tools.Services
{
    /// <summary>
    /// Gives the game, its services and one shared random generator to code that has no Game at hand.
    /// </summary>
    public static class ServicesHelper
    {
        public static Game Game { get; set; }

        public static Random RandomGenerator { get; } = new Random();

        public static T GetService<T>() where T : class
        {
            return Game.Services.GetService<T>();
        }
    }
}
