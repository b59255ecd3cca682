using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MonoGame.Tools.Services;
using MonoGame.Tools.Sprites;
using MonoGame.Tools.Managers;
using Galnelor.Sim.ES.PRITENO.GARLEREL.Screens;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    /// 
    public class SpaceMan : Game
    {
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private ScreenManager screenManager;

        /// <summary>
        /// Sets a fixed 1280x720 back buffer; sprites elsewhere hard-code positions inside this
        /// size, such as the asteroid spawn range of 0 to 1280.
        /// </summary>
        public SpaceMan()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.ApplyChanges();
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        /// 
        protected override void Initialize()
        {
            // Must run before the services and screens are built, since their constructors look up
            // services through ServicesHelper.
            ServicesHelper.Game = this;
            Components.Add(new KeyboardService(this));
            Components.Add(new MouseService(this));
            // The screen manager is added after the keyboard and mouse services so that those
            // components update first each frame.
            screenManager = new ScreenManager(this, true);
            Components.Add(screenManager);
            // The start screen is queued before base.Initialize so that it gets initialized along
            // with the other components.
            screenManager.AddScreen<StartScreen>();

            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        /// 
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload all content.
        /// </summary>
        /// 
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        /// 
        protected override void Update(GameTime gameTime)
        {
            // Components update first, then Escape or the gamepad Back button ends the game.
            base.Update(gameTime);
            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed
                || Keyboard.GetState().IsKeyDown(Keys.Escape))
                this.Exit();
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        /// 
        protected override void Draw(GameTime gameTime)
        {
            // The clear runs before base.Draw so that the components draw on top of the fresh
            // background.
            GraphicsDevice.Clear(Color.CornflowerBlue);

            base.Draw(gameTime);
        }
    }
}
