using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using MonoGame.Tools.Screens;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Screens
{
    // ----------------------------------------------------
    // écran de fin de partie associer avec la victoire
    // ----------------------------------------------------

    public class WinScreen : Screen
    {

        Texture2D background;
        SpriteFont Arial18;
        int points;
        
        // constructeur
        public WinScreen(Game game, int pointage) : base(game) 
        { 
            // sauvegarde le pointage de l'écran avant
            points = pointage;
        }

        public override void LoadContent()
        {
            background = LoadTexture("Sprites/Background/WinScreen");
            Arial18 = Game.Content.Load<SpriteFont>(@"Fonts\Arial18"); // charger le fond
        }

        // appuyer sur enter pour revenir au menu

        public override void HandleInput()
        {
            // IsKeyPressed needs a new press, so Enter held from the game does not close this screen.
            if (KeyboardService.IsKeyPressed(Keys.Enter) && IsFocused)
            {
                ScreenManager.AddScreen<StartScreen>();
                Unload();
            }
        }

        // draw l'image pour le début

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null);
            SpriteBatch.Draw(background, new Rectangle(0, 0, Game.Window.ClientBounds.Width, Game.Window.ClientBounds.Height), Color.White);
            // This uses the same fixed position as LoseScreen, so both background images need the
            // score area in the same spot.
            SpriteBatch.DrawString(Arial18, points.ToString(), new Vector2(640, 265), Color.White);
            SpriteBatch.End();
        }
    }
}
