using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MonoGame.Tools.Screens;
using Microsoft.Xna.Framework.Input;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Screens
{
    // ----------------------------------------------------
    // écran de démarrage du jeu
    // ----------------------------------------------------

    public class StartScreen : Screen
    {
        Texture2D background; // background du jeu
        Texture2D texSelectionMenu; // rectangle pour montrer la sélection

        /// <summary>
        /// The index takes the values 0 = play, 1 = instructions, 2 = quit; ModifierSelection wraps
        /// it back into that range.
        /// </summary>
        int CompteurMenu; // compteur pour la selection dans le menu
        /// <summary>
        /// The four selection values are only set in ModifierSelection; until the first Update
        /// runs, the rectangle is zero sized.
        /// </summary>
        int positionSelectionX; // position du rectangle pour les 3 options

        int positionSelectionY;
        int SelectionWidth;
        int SelectionHeight;

        // constructeur

        public StartScreen(Game game) : base(game)
        {
           
            // initialisation du compteur à 0 pour ne pas avoir de problème

            CompteurMenu = 0;
        }

        // charger les images du jeu

        public override void LoadContent()
        {
            background = LoadTexture("Sprites/Background/StartScreen");
            texSelectionMenu = LoadTexture("Sprites/Background/square");
        }

        // fonction à chaque loop de la fonction game pour modifier l'option sélectionner

        public override void Update(GameTime gameTime)
        {
            // The input changes the counter after this runs, so the wrap and the highlight only
            // catch up one frame later.
            ModifierSelection();
        }

        // fonction qui s'occupe des actions du joueurs (input)

        public override void HandleInput()
        {
            // si le joeuueur appuie sur entrer,les index du menu s'occupe de rediriger le joueurs à un endroit différent
            // en ajoutant un écran et en faisant un unload du screen

            if (KeyboardService.IsKeyPressed(Keys.Enter) && IsFocused)
            {
                // d'appel de l'écran de jeu

                if (CompteurMenu == 0)
                {
                    // The first level is created directly with its Game argument; it does not
                    // receive a score, unlike GameScreen2.
                    ScreenManager.AddScreen(new GameScreen1(Game));
                    Unload();
                }

                // appel de l'écran d'instructions

                if (CompteurMenu == 1)
                {
                    ScreenManager.AddScreen<InstructionScreen>();
                    Unload();
                }

                // fermer le jeu

                if (CompteurMenu == 2)
                {
                    // Exit does not unload this screen; the game simply closes.
                    Game.Exit();
                }
            }

            // deux fonction simple qui descendent ou montent l'index du menu 

            if (KeyboardService.IsKeyPressed(Keys.Up) && IsFocused)
            {
                // The counter can go to -1 or 3 for one frame; ModifierSelection wraps it on the
                // next Update.
                CompteurMenu--;
            }

            if (KeyboardService.IsKeyPressed(Keys.Down) && IsFocused)
            {
                CompteurMenu++;
            }

        }

        // draw l'image pour le début

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null);
            SpriteBatch.Draw(background, new Rectangle(0, 0, Game.Window.ClientBounds.Width, Game.Window.ClientBounds.Height), Color.White);
            SpriteBatch.Draw(texSelectionMenu, new Rectangle(positionSelectionX, positionSelectionY, SelectionWidth, SelectionHeight), Color.White * 0.25f);
            SpriteBatch.End();
        }

        // modifie la position du rectangle en fonction de l'option sélectionner par le joueurs

        public void ModifierSelection()
        {
            // These rectangles match the menu entries drawn in the background image, at y = 300,
            // 355 and 411.
            if (CompteurMenu == 0)
            {
                positionSelectionX = 15;
                positionSelectionY = 300;
                SelectionWidth = 135;
                SelectionHeight = 35;
            }

            if (CompteurMenu == 1)
            {
                positionSelectionX = 15;
                positionSelectionY = 355;
                SelectionWidth = 320;
                SelectionHeight = 35;
            }
            if (CompteurMenu == 2)
            {
                positionSelectionX = 15;
                positionSelectionY = 411;
                SelectionWidth = 215;
                SelectionHeight = 35;
            }

            // si le compteur arrive à 3, revenir à 0

            if(CompteurMenu >= 3)
            {
                CompteurMenu = 0;
            }

            // si le compteur est à 0 et que le joueurs appuie sur up, il est mis à 2

            if (CompteurMenu <= -1)
            {
                CompteurMenu = 2;
            }
        }
    }
}
