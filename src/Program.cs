using System;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL
{
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Disposing the game after Run returns releases the graphics device and content.
            using (var game = new SpaceMan())
            {
                game.Run();
            }
        }
    }
}
