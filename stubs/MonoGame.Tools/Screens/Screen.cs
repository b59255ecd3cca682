// Stand-in for the MonoGame.Tools helper library, written for this project.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Tools.Managers;
using MonoGame.Tools.Services;

namespace MonoGame.Tools.Screens
{
    /// <summary>
    /// One screen of the game, shown and updated by the ScreenManager until it unloads itself.
    /// </summary>
    public abstract class Screen
    {
        protected Game Game { get; }
        protected SpriteBatch SpriteBatch { get; }
        protected ScreenManager ScreenManager { get; }
        protected KeyboardService KeyboardService { get; }

        public bool IsFocused { get; internal set; }
        public bool IsUnloaded { get; private set; }

        protected Screen(Game game)
        {
            Game = game;
            SpriteBatch = new SpriteBatch(game.GraphicsDevice);
            ScreenManager = ServicesHelper.GetService<ScreenManager>();
            KeyboardService = ServicesHelper.GetService<KeyboardService>();
        }

        public virtual void LoadContent()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }

        public virtual void HandleInput()
        {
        }

        public abstract void Draw(GameTime gameTime);

        /// <summary>
        /// Takes the screen out: the ScreenManager drops it at the end of the frame.
        /// </summary>
        public void Unload()
        {
            IsUnloaded = true;
        }

        protected Texture2D LoadTexture(string name)
        {
            return Load<Texture2D>(name);
        }

        protected T Load<T>(string name)
        {
            return Game.Content.Load<T>(name);
        }
    }
}
