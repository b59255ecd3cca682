using System.Collections.Generic;
using System.Linq;
using System.Text;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

using MonoGame.Tools.Components;
using MonoGame.Tools.Screens;

using Galnelor.Sim.ES.PRITENO.GARLEREL.Sprites;
using Galnelor.Sim.ES.PRITENO.GARLEREL.Content.Sprites;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Screens
{
    // ----------------------------------------------------
    // écran de la deuxieme map
    // ----------------------------------------------------

    class GameScreen2 : Screen
    {
        // les images à utliser dans le jeu

        private Texture2D texBackground;    // background map 2
        /// <summary>
        /// Three textures are handed to AstronauteSprite, which picks among idle, run and jump
        /// frames; they are loaded together in LoadContent and reused whenever the player is
        /// rebuilt after a hit.
        /// </summary>
        private Texture2D texPlayerIdle;    // les image de l'astronaute dans l'écran de jeu
        private Texture2D texPlayerRun;
        private Texture2D texPlayerJump;
        private Texture2D texReactor;       // image du reacteur sur la map
        private Texture2D texPortal;        // image du portail sur la map

        private Texture2D texAlien;         // image des aliens sur la map
        private Texture2D texGhost;         // image des spectres
        private Texture2D texVie;           // images dans le ui des coeurs
        private Texture2D texMort;

        private Texture2D FondBlanc;        // utliser en fin de partie et pour un effet de couleur

        // ancre de la map

        private readonly Vector2 OriginFenetre;

        // les sprites

        private AstronauteSprite player;

        /// <summary>
        /// The reactor is placed once in LoadContent; touching its hit box starts the countdown.
        /// </summary>
        private ReacteurSprite reactor;

        /// <summary>
        /// The portal only ends the level while the reactor is active; touching it earlier has no
        /// effect.
        /// </summary>
        private PortalSprite portal;

        /// <summary>
        /// Vie holds the hearts; Update calls Lose as soon as Vie.hasLost() is true.
        /// </summary>
        private VieSprite Vie;

        // grandeur des tiles dans la map
        // grandeur de chaque image

        private const int GRANDEUR_TILE = 128;
        /// <summary>
        /// The collision rectangles are written in 32 pixel steps, so 4 small units make one 128
        /// pixel tile.
        /// </summary>
        private const int GRANDEUR_PETIT = 32;
        /// <summary>
        /// The map image is 3072 by 1984 pixels, which is 96 by 62 small units; the right wall and
        /// the left wall are sized from these two values.
        /// </summary>
        private const int IMAGE_WIDTH = 3072;
        private const int IMAGE_HEIGHT = 1984;

        // camera

        private Camera camera;

        // pour le texte du UI
        private SpriteFont Arial18;
        /// <summary>
        /// This label is drawn with an x offset of 120 to the left of centre, so a longer text
        /// would need a different offset.
        /// </summary>
        private const string DETONATION_MESSAGE = "Time before explosion";

        private bool ReactorIsActivated;
        /// <summary>
        /// The countdown is in milliseconds: 60000 is the one minute allowed after the reactor is
        /// switched on.
        /// </summary>
        private const int TIME_BEFORE_EXPLOSION = 60000;

        /// <summary>
        /// This adds up elapsed milliseconds only while ReactorIsActivated is true, and reset puts
        /// it back to 0.
        /// </summary>
        private int timeSinceActivating;

        // List de rectangle servant à verifier les collisions

        private List<Rectangle> limitationDeJeu;

        // listes d'aliens et de spectres

        private List<AlienSprite> aliens;
        private List<GhostSprite> ghosts;

        // variable qui sauvegarde le nombre de pointage
        private int Point;

        // audio

        private SoundEffect alarm;
        private SoundEffect hit;
        private Song backgroundMusic;

        /// <summary>
        /// One looping instance is kept so the alarm can be stopped on a hit, a win or a loss; a
        /// plain SoundEffect.Play could not be stopped.
        /// </summary>
        SoundEffectInstance AlarmRepeating;

        // constructeur

        public GameScreen2(Game game, int Pointage)
            : base(game)
        {
            // The camera starts at the origin, and Update then moves it to the player every frame.
            camera = new Camera(Game.GraphicsDevice.Viewport, Vector2.Zero);
            camera.FocusPoint = new Point((int)(Game.GraphicsDevice.Viewport.Width * 0.5f), (int)(Game.GraphicsDevice.Viewport.Height * 0.5f));
            // -1280, -720 is the negative of a 1280 by 720 window, which matches the 1280 used for
            // the score position in Draw.
            OriginFenetre = new Vector2(-1280, -720);

            limitationDeJeu = new List<Rectangle>();

            aliens = new List<AlienSprite>();
            ghosts = new List<GhostSprite>();

            // The score comes from the earlier screen and is passed unchanged to WinScreen or
            // LoseScreen.
            Point = Pointage;
        }

        //-------------------------------------------------------------------
        // Fonction qui charge les image et sons du jeu + crée les aliens, 
        // spectres, joueurs et fonctions ennemies
        //--------------------------------------------------------------------
        public override void LoadContent()
        {

            // load les images

            texBackground = LoadTexture("Sprites/Background/map");
            texPlayerIdle = LoadTexture("Sprites/Idle");
            texPlayerJump = LoadTexture("Sprites/Jump");
            texPlayerRun = LoadTexture("Sprites/Run");
            texReactor = LoadTexture("Sprites/Reacteur");
            FondBlanc = LoadTexture("Sprites/Background/square");
            texPortal = LoadTexture("Sprites/Portal");
            texVie = LoadTexture("Sprites/Hearth");
            texMort = LoadTexture("Sprites/HearthDeath");
            texGhost = LoadTexture("Sprites/Ghost");
            texAlien = LoadTexture("Sprites/Alien");

            // load font

            Arial18 = Game.Content.Load<SpriteFont>(@"Fonts\Arial18"); // charger le fond

            // charge l'audio

            hit = Load<SoundEffect>("Audio/skullcollision");
            backgroundMusic = Load<Song>("Audio/DefenseLine");
            alarm = Load<SoundEffect>("Audio/Alarm");
            // IsLooped must be set on the instance before Play, which happens only when the
            // reactor is touched.
            AlarmRepeating = alarm.CreateInstance();
            AlarmRepeating.IsLooped = true;

            // fonction qui charge la musique en continue

            MediaPlayer.Play(backgroundMusic);
            // The background song keeps repeating until MediaPlayer.Stop is called in Lose or when
            // the portal is reached.
            MediaPlayer.IsRepeating = true;

            // fonction qui sert a ajouter les aliens et les spectres

            AddEnnemie();

            // crée les sprites
            // position de chaque sprites différents

            player = new AstronauteSprite(texPlayerIdle, texPlayerJump, texPlayerRun, 1, 8, new Vector2(300, 300), new Vector2(5, 10));
            reactor = new ReacteurSprite(texReactor, new Vector2(2853, 50));
            // The portal shares the player's start point, so touching it right at spawn only wins
            // once the reactor is on.
            portal = new PortalSprite(texPortal, new Vector2(300, 300));
            Vie = new VieSprite(texVie, texMort);

            // variable qui controle l'explosion

            ReactorIsActivated = false;

            // Charge les limites de l'écran

            LoadLimitation();

        }
        //-------------------------------------------------------------------
        // Fonction qui créée les sprites ennemies spécifiques à la map
        //--------------------------------------------------------------------
        private void AddEnnemie()
        {
            // Ajout des ennemies
            aliens.Add(new AlienSprite(texAlien, 1, 14, new Vector2(1 * GRANDEUR_TILE, (GRANDEUR_TILE * 7.25f) - (texAlien.Height * 0.75f)), new Vector2(3, 0), new Vector2(1 * GRANDEUR_PETIT, 0), new Vector2((11 * GRANDEUR_TILE), (8 * GRANDEUR_TILE))));
            // Subtracting three quarters of the sprite height puts the feet on a floor line, for
            // example 7.25 tiles = 928 pixels. The last two vectors look like the patrol limits,
            // here x from 32 to 44 * 32 = 1408.
            aliens.Add(new AlienSprite(texAlien, 1, 14, new Vector2(2 * GRANDEUR_TILE, GRANDEUR_TILE * 7.25f - texAlien.Height * 0.75f), new Vector2(5, 0), new Vector2(1 * GRANDEUR_PETIT, 0), new Vector2(44 * GRANDEUR_PETIT, GRANDEUR_TILE * 8)));
            aliens.Add(new AlienSprite(texAlien, 1, 14, new Vector2(19 * GRANDEUR_TILE, GRANDEUR_TILE * 10.25f - texAlien.Height * 0.75f), new Vector2(3, 0), new Vector2(74 * GRANDEUR_PETIT, 0), new Vector2(88 * GRANDEUR_PETIT, (GRANDEUR_TILE * 15.5f))));
            aliens.Add(new AlienSprite(texAlien, 1, 14, new Vector2(1 * GRANDEUR_PETIT, GRANDEUR_TILE * 13.75f - texAlien.Height * 0.75f), new Vector2(10, 0), new Vector2(1 * GRANDEUR_PETIT, 0), new Vector2(94 * GRANDEUR_PETIT, (GRANDEUR_TILE * 15.5f))));
            aliens.Add(new AlienSprite(texAlien, 1, 14, new Vector2(4 * GRANDEUR_TILE, GRANDEUR_TILE * 13.75f - texAlien.Height * 0.75f), new Vector2(7, 0), new Vector2(1 * GRANDEUR_PETIT, 0), new Vector2(94 * GRANDEUR_PETIT, (GRANDEUR_TILE * 15.5f))));
            aliens.Add(new AlienSprite(texAlien, 1, 14, new Vector2(10 * GRANDEUR_TILE, GRANDEUR_TILE * 13.75f - texAlien.Height * 0.75f), new Vector2(14, 0), new Vector2(1 * GRANDEUR_PETIT, 0), new Vector2(94 * GRANDEUR_PETIT, (GRANDEUR_TILE * 15.5f))));

            // ajout des spectres

            ghosts.Add(new GhostSprite(texGhost, 1, 4, new Vector2(6 * GRANDEUR_TILE, 3 * GRANDEUR_TILE), new Vector2(0, 3), new Vector2(0, 5 * GRANDEUR_PETIT), new Vector2(24 * GRANDEUR_TILE, 7.25f * GRANDEUR_TILE)));
            // The ghosts on the first three lines move vertically with speed (0, n); the fourth
            // vector gives the lower limit, for example 10.25 tiles = 1312 pixels.
            ghosts.Add(new GhostSprite(texGhost, 1, 4, new Vector2(19 * GRANDEUR_TILE, 6 * GRANDEUR_TILE), new Vector2(0, 3), new Vector2(0, 21 * GRANDEUR_PETIT), new Vector2(24 * GRANDEUR_TILE, 10.25f * GRANDEUR_TILE)));
            ghosts.Add(new GhostSprite(texGhost, 1, 4, new Vector2(6 * GRANDEUR_TILE, 10 * GRANDEUR_TILE), new Vector2(0, 4), new Vector2(0, 39 * GRANDEUR_PETIT), new Vector2(24 * GRANDEUR_TILE, 13.75f * GRANDEUR_TILE)));
            // This ghost and the one at 10 tiles move horizontally; their third and fourth vectors
            // give the x range, for example 0.25 to 2.25 tiles = 32 to 288 pixels.
            ghosts.Add(new GhostSprite(texGhost, 1, 4, new Vector2(0.5f * GRANDEUR_TILE, 10.75f * GRANDEUR_TILE), new Vector2(1, 0), new Vector2(0.25f * GRANDEUR_TILE, 0), new Vector2(2.25f * GRANDEUR_TILE, 15.5f * GRANDEUR_TILE)));
            ghosts.Add(new GhostSprite(texGhost, 1, 4, new Vector2(21.5f * GRANDEUR_TILE, 0.5f * GRANDEUR_TILE), new Vector2(0, 2), new Vector2(0, 0.25f * GRANDEUR_TILE), new Vector2(24 * GRANDEUR_TILE, 7.25f * GRANDEUR_TILE)));
            ghosts.Add(new GhostSprite(texGhost, 1, 4, new Vector2(22.5f * GRANDEUR_TILE, 6 * GRANDEUR_TILE), new Vector2(0, 2), new Vector2(0, 0.25f * GRANDEUR_TILE), new Vector2(24 * GRANDEUR_TILE, 7.25f * GRANDEUR_TILE)));
            ghosts.Add(new GhostSprite(texGhost, 1, 4, new Vector2(10 * GRANDEUR_TILE, 2 * GRANDEUR_TILE), new Vector2(4, 0), new Vector2(9.5f * GRANDEUR_TILE, 0), new Vector2(15.5f * GRANDEUR_TILE, 15.5f * GRANDEUR_TILE)));

        }
        //-------------------------------------------------------------------
        // Fonction spécifique qui place les limites de collisions 
        //--------------------------------------------------------------------

        private void LoadLimitation()
        {
            // BORDURE

            limitationDeJeu.Add(new Rectangle(0, 0, 63 * GRANDEUR_PETIT, GRANDEUR_PETIT * 5)); // top
            // The border boxes overlap on purpose: each one covers a different thick part of the
            // map edge.
            limitationDeJeu.Add(new Rectangle(0, 0, GRANDEUR_PETIT * 5, GRANDEUR_TILE * 5)); // gauche
            limitationDeJeu.Add(new Rectangle(0, 0, GRANDEUR_PETIT, IMAGE_HEIGHT)); // gauche
            limitationDeJeu.Add(new Rectangle(0, 0, IMAGE_WIDTH, GRANDEUR_PETIT)); // top
            // 7 tiles + 32 = 928 pixels, the same floor line that the aliens stand on at 7.25
            // tiles.
            limitationDeJeu.Add(new Rectangle(0, 7 * GRANDEUR_TILE + GRANDEUR_PETIT, 10 * GRANDEUR_PETIT, GRANDEUR_TILE)); // gauche
            // The floor starts at 55 * 32 = 1760 and is 7 units thick, so it ends at 1984, the
            // image height.
            limitationDeJeu.Add(new Rectangle(0, 55 * GRANDEUR_PETIT, IMAGE_WIDTH, 7 * GRANDEUR_PETIT)); // bas

            // OBSTACLES

            limitationDeJeu.Add(new Rectangle(GRANDEUR_TILE, 13 * GRANDEUR_PETIT, 21 * GRANDEUR_PETIT, 7 * GRANDEUR_PETIT));
            limitationDeJeu.Add(new Rectangle(GRANDEUR_PETIT * 9, 7 * GRANDEUR_TILE + GRANDEUR_PETIT, 13 * GRANDEUR_PETIT, 18 * GRANDEUR_PETIT));
            limitationDeJeu.Add(new Rectangle(GRANDEUR_PETIT * 22, 7 * GRANDEUR_TILE + GRANDEUR_PETIT, 8 * GRANDEUR_PETIT, 10 * GRANDEUR_PETIT));
            limitationDeJeu.Add(new Rectangle(GRANDEUR_PETIT * 30, 7 * GRANDEUR_TILE + GRANDEUR_PETIT, 14 * GRANDEUR_PETIT, 18 * GRANDEUR_PETIT));
            limitationDeJeu.Add(new Rectangle(GRANDEUR_PETIT * 32, 1 * GRANDEUR_TILE, 6 * GRANDEUR_PETIT, 16 * GRANDEUR_PETIT));
            limitationDeJeu.Add(new Rectangle(GRANDEUR_PETIT * 46, 13 * GRANDEUR_PETIT, 17 * GRANDEUR_PETIT, 8 * GRANDEUR_PETIT));

            limitationDeJeu.Add(new Rectangle(GRANDEUR_PETIT * 62, 0, 25 * GRANDEUR_PETIT, 21 * GRANDEUR_PETIT)); // top
            // The right wall is one unit wide: it starts at 3072 - 32 = 3040 and runs the full
            // height.
            limitationDeJeu.Add(new Rectangle(IMAGE_WIDTH - GRANDEUR_PETIT, 0, GRANDEUR_PETIT, IMAGE_HEIGHT)); // right
            limitationDeJeu.Add(new Rectangle(GRANDEUR_PETIT * 94, 7 * GRANDEUR_TILE + GRANDEUR_PETIT, 2 * GRANDEUR_PETIT, 27 * GRANDEUR_PETIT)); // right
            limitationDeJeu.Add(new Rectangle(GRANDEUR_PETIT * 82, 7 * GRANDEUR_TILE + GRANDEUR_PETIT, 12 * GRANDEUR_PETIT, GRANDEUR_TILE));
            limitationDeJeu.Add(new Rectangle(GRANDEUR_PETIT * 52, 7 * GRANDEUR_TILE + GRANDEUR_PETIT, 22 * GRANDEUR_PETIT, 18 * GRANDEUR_PETIT));
            limitationDeJeu.Add(new Rectangle(GRANDEUR_PETIT * 73, 41 * GRANDEUR_PETIT, 13 * GRANDEUR_PETIT, 6 * GRANDEUR_PETIT));
            limitationDeJeu.Add(new Rectangle(GRANDEUR_PETIT * 67, 20 * GRANDEUR_PETIT, 7 * GRANDEUR_PETIT, 9 * GRANDEUR_PETIT));
        }

        //-------------------------------------------------------------------
        // fonction update appeller durant la boucle du jeu
        // elle s'occupe de détecter les actions jouées par le joueurs
        // les animations des images
        // verifier les colison 
        // changer d'écran si le joueurs entre en contact avec le portail
        //--------------------------------------------------------------------

        public override void Update(GameTime gameTime)
        {
            // fonction update qui update chaque sprite
            Vie.Update(gameTime, Game.Window.ClientBounds);
            portal.Update(gameTime, Game.Window.ClientBounds);
            reactor.Update(gameTime, Game.Window.ClientBounds);
            // Sprites are updated first so that the wall checks and hit tests below use this
            // frame's positions.
            player.Update(gameTime, Game.Window.ClientBounds);

            foreach (AlienSprite a in aliens)
            {
                a.Update(gameTime, Game.Window.ClientBounds);
            }

            foreach (GhostSprite g in ghosts)
            {
                g.Update(gameTime, Game.Window.ClientBounds);
            }

            // curseur pour focus l'astronaute

            camera.Position = new Vector2(player.HitBox.X, player.HitBox.Y);

            // limite de mouvement des sprites

            CheckWallLimit();

            // activer le reactor, si le joueurs rentre dans la boite de collision du ReacteurSprite
            // active le timer

            ActiveReactor(gameTime);

            // Once ActiveReactor has opened the lose or win screen, nothing else runs this frame.
            if (IsUnloaded) return;

            // Collision can replace player, so the reactor check above uses the player as it was
            // before any hit.
            Collision(); // VERIRIFIER LA COLLISION DES SPRITES

            if (Vie.hasLost()) // fonction qui regarde avec la classe vieSprite, le nombre de coeur restant
            {
                Lose();
            }

        }


        // fonction qui gere la collision, s'il y a collision, il fait jouer un son, et reset le jeu
        private void Collision()
        {
            foreach (AlienSprite a in aliens)
            {
                // The loop keeps running after a hit, so an enemy that overlaps the new spawn
                // point can take a second heart in the same frame.
                if (a.HitBox.Intersects(player.HitBox))
                {
                    // Losing a heart also cancels the reactor, so the player has to switch it on
                    // again.
                    Vie.EnleverVie();
                    hit.Play();
                    reset();
                    // A new sprite is created rather than moved, so its speed and jump state start
                    // over.
                    player = new AstronauteSprite(texPlayerIdle, texPlayerJump, texPlayerRun, 1, 8, new Vector2(300, 300), new Vector2(5, 10));

                }
            }
            foreach (GhostSprite g in ghosts)
            {
                if (g.HitBox.Intersects(player.HitBox))
                {
                    Vie.EnleverVie();
                    hit.Play();
                    reset();
                    player = new AstronauteSprite(texPlayerIdle, texPlayerJump, texPlayerRun, 1, 8, new Vector2(300, 300), new Vector2(5, 10));
                }
            }
        }

        private void reset()
        {
            // The countdown starts again from zero the next time the reactor is touched.
            timeSinceActivating = 0;
            ReactorIsActivated = false;
            AlarmRepeating.Stop();
        }

        // changer d'écran, si le joueurs entre de le portail, et que le réacteur est activer
        private void ActiveReactor(GameTime gameTime)
        {
            // activer le timer, et la variable

            if (player.HitBox.Intersects(reactor.HitBox))
            {
                // Play is only called when the reactor goes from off to on; calling it every frame
                // while in contact would restart the alarm sound.
                if (!ReactorIsActivated) AlarmRepeating.Play();
                ReactorIsActivated = true;
            }

            // lancer le time

            if (ReactorIsActivated)
            {
                // The Milliseconds part of ElapsedGameTime is used, which is fine as long as a
                // single frame lasts less than one second.
                timeSinceActivating += gameTime.ElapsedGameTime.Milliseconds;

                // verifier si le joueurs est mort

                if (timeSinceActivating > TIME_BEFORE_EXPLOSION)
                {
                    Lose();
                    return;
                }
            }

            // changer d'écran

            if (player.HitBox.Intersects(portal.HitBox) && ReactorIsActivated)
            {
                // The next screen is added before this one unloads itself; the alarm and music are
                // stopped here because they are not tied to the screen.
                ScreenManager.AddScreen(new WinScreen(Game, Point));
                AlarmRepeating.Stop();
                MediaPlayer.Stop();
                Unload();
            }
        }

        // fonction qui appelle l'écran de défaite
        private void Lose()
        {
            ScreenManager.AddScreen(new LoseScreen(Game, Point));
            AlarmRepeating.Stop();
            MediaPlayer.Stop();
            Unload();
        }

        // la gestion des collisions pour les murs
        private void CheckWallLimit()
        {
            // verifier si le joueurs est en l'air ou non

            bool IsFalling = true;

            // vérifie si le joueurs change est en collision avec un mur

            foreach (Rectangle l in limitationDeJeu)

            {
                // la méthode is on top of prend en paramètre un rectangle, et verifie si le joueurs est en contact avec en parler du dessus 
                // la méthdoe vérifie si le sprite viens rentrer en contact avec le mur avec un marge d'erreur de (nous avons épeluvé cette méthode après avoir lu un article de pc champ
                // et que sa nous avait donner un code à peu près similaire).
                // si il est rentré en contact le joueurs a la possiblité de sauter

                if (player.isOnTopOf(l))
                {
                    // Standing on a surface sets vertical speed to 0 and allows the next jump.
                    player.direction.Y = 0;
                    player.hasJump = false;

                    IsFalling = false;
                }

                // fonction qui regarde la collision en bas a droite et a gauche du sprites (ils ne qui font pas faire de changement de direction son inutile)

                player.isOnBottomOf(l);
                player.isOnTheLeftOf(l);
                player.isOnTheRightOf(l);
            }

            // si le joueur est dans le vide, il ne peux pas sauter

            if (IsFalling)
            {
                // The name hasJump is used the other way round: true means the player cannot jump.
                player.hasJump = true;
            }
        }

        //-------------------------------------------------------------------
        // Fonction qui draw l'image sur l'écran
        //--------------------------------------------------------------------


        public override void Draw(GameTime gameTime)
        {
            // commencer le spriteBatch

            SpriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, null, null, null, null, camera.Transform);

            // draw le background avec la camera pour faire le déplacement

            SpriteBatch.Draw(texBackground, new Vector2(0, 0), Color.White);

            // draw les aliens, spectres, réacteurs, portail et joueurs

            foreach (AlienSprite a in aliens)
            {
                a.Draw(SpriteBatch);
            }

            foreach (GhostSprite g in ghosts)
            {
                g.Draw(SpriteBatch);
            }

            reactor.Draw(SpriteBatch);
            portal.Draw(SpriteBatch);
            player.Draw(SpriteBatch);

            // termine le spriteBatch

            SpriteBatch.End();

            // commencer le spritebatch pour le ui (affichage sur tout les écrans)

            SpriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null);

            // affichage du texte

            SpriteBatch.DrawString(Arial18, new StringBuilder("Pointage : ").Append(Point), new Vector2(1280 - 170, 0), Color.Chartreuse);
            Vie.Draw(SpriteBatch); // affichage du coeur


            // si le réacteur est activer affiche le text en haut de l'écran

            if (ReactorIsActivated)
            {
                // Integer division rounds down to whole seconds, so 59999 ms left shows as 59.
                SpriteBatch.DrawString(Arial18, ((TIME_BEFORE_EXPLOSION - timeSinceActivating) / 1000).ToString(), new Vector2(Game.Window.ClientBounds.Width / 2 - 18, 100), Color.White );
                SpriteBatch.DrawString(Arial18, DETONATION_MESSAGE, new Vector2(Game.Window.ClientBounds.Width / 2 - 120, 70), Color.White);

                // affichage des clignotements de la fenetres (code non signifficatif de culture general informatique)

                int Secondsleft = 60 - timeSinceActivating / 1000;

                if (Secondsleft % 2 == 0)
                {
                    SpriteBatch.Draw(FondBlanc, new Rectangle(0, 0, Game.Window.ClientBounds.Width, Game.Window.ClientBounds.Height), Color.Red * 0.5f);
                }
                else
                {
                    SpriteBatch.Draw(FondBlanc, new Rectangle(0, 0, Game.Window.ClientBounds.Width, Game.Window.ClientBounds.Height), Color.Black * 0.5f);
                }
            }

            SpriteBatch.End();
        }
    }
}
