/*
 * Shows an instruction image stretched over the window and, when Enter is pressed while this
 * screen is focused, adds the start menu and unloads itself.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using MonoGame.Tools.Screens;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Screens
{
    public class InstructionScreen : Screen
    {
        Texture2D background;
        public InstructionScreen(Game game) : base(game) { }

        public override void LoadContent()
        {
            background = LoadTexture("Sprites/Background/InstructionScreen");
        }

        public override void HandleInput()
        {
            if (KeyboardService.IsKeyPressed(Keys.Enter) && IsFocused)
            {
                // Same return path as the win and lose screens: the menu is added first, then this
                // screen is unloaded.
                ScreenManager.AddScreen<StartScreen>();
                Unload();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null);
            // The target rectangle takes the current client size, so the image is stretched to
            // fill the window at any resolution.
            SpriteBatch.Draw(background, new Rectangle(0, 0, Game.Window.ClientBounds.Width, Game.Window.ClientBounds.Height), Color.White);
            SpriteBatch.End();
        }

    }
}
