using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using MonoGame.Tools.Screens;
using Microsoft.Xna.Framework.Audio;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Screens
{
    // ----------------------------------------------------
    // écran de fin de partie asscoier avec la défaite
    // ----------------------------------------------------

    public class LoseScreen : Screen
    {
        Texture2D background;
        SpriteFont Arial18;
        int points;

        SoundEffect gameover;

        // constructeur
        public LoseScreen(Game game, int pointage) : base(game)
        {
            // sauvegarde le pointage de l'écran avant
            points = pointage;
        }

        /// <summary>
        /// The game over sound plays once, when the content loads, and not on every frame.
        /// </summary>
        public override void LoadContent()
        {
            background = LoadTexture("Sprites/Background/LoseScreen");
            Arial18 = Game.Content.Load<SpriteFont>(@"Fonts\Arial18"); // charger le fond
            gameover = Load<SoundEffect>("Audio/gameover");
            gameover.Play();
        }

        // appuyer sur enter pour revenir au menu

        public override void HandleInput()
        {
            // IsKeyPressed needs a new press, so Enter still held from the game does not skip the score.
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
            // The score is drawn at fixed window pixels, laid out for the background image, not
            // centred on the string.
            SpriteBatch.DrawString(Arial18, points.ToString(), new Vector2(640, 265), Color.White);
            SpriteBatch.End();
        }
    }
}
