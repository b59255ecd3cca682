// Stand-in for the MonoGame.Tools helper library, written for this project.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using MonoGame.Tools.Screens;

namespace MonoGame.Tools.Managers
{
    /// <summary>
    /// Keeps the stack of screens: the top one has the focus, each one updates, reads its input
    /// and draws, and a screen that unloads itself is dropped.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        private readonly List<Screen> screens = new List<Screen>();

        public ScreenManager(Game game, bool unused) : base(game)
        {
            game.Services.AddService(typeof(ScreenManager), this);
        }

        /// <summary>
        /// Loads the screen's content at once and puts it on top; it gets its first Update on the
        /// next frame.
        /// </summary>
        public void AddScreen(Screen screen)
        {
            screen.LoadContent();
            screens.Add(screen);
        }

        public void AddScreen<T>() where T : Screen
        {
            AddScreen((T)Activator.CreateInstance(typeof(T), Game));
        }

        public override void Update(GameTime gameTime)
        {
            Screen top = screens.LastOrDefault(s => !s.IsUnloaded);
            foreach (Screen screen in screens.ToList())
            {
                screen.IsFocused = screen == top;
                if (!screen.IsUnloaded)
                {
                    screen.Update(gameTime);
                    screen.HandleInput();
                }
            }
            screens.RemoveAll(s => s.IsUnloaded);
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            foreach (Screen screen in screens)
            {
                screen.Draw(gameTime);
            }
            base.Draw(gameTime);
        }
    }
}
