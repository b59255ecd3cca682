using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MonoGame.Tools.Screens;
using Galnelor.Sim.ES.PRITENO.GARLEREL.Sprites;
using Galnelor.Sim.ES.PRITENO.GARLEREL.Content.Sprites;
namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Screens
{
    class GameScreen1 : Screen
    {
        private Texture2D texBackground = null; // fond d'écran
        private Texture2D texVaisseau = null; // Texture du vaisseau du joueur
        private Texture2D texAsteroide = null; // Texture de l'Asteroide
        private Texture2D texMissile = null; //Texture du missile du joueur
        private Texture2D texVie = null; // Texture du coeur
        private Texture2D texMort = null; // Texture du coeur vide
        private Texture2D texEnnemi = null; // Texture ennemi
        private Texture2D texBase = null; // Texture base ennemi
        private PlayerSprite vaisseau = null; // Vaisseau du joueur
        private EnnemiSprite ennemi = null; // Ennemi (le pas méchant)
        /// <summary>
        /// Base de l'ennemi, il spawn aprés un timer. Il faut le battre pour gagner au premier niveau
        /// </summary>
        private BaseEnnemiSprite baseEnnemi = null;
        private VieSprite Coeur = null; // Coeur de vie pour le joueur
        private Vector2 bgPos1; //Position de la première image du background
        private Vector2 bgPos2; // Position de la 2e image du background
        int speed = 5; // Vitesse de défilement du background 
        /// <summary>
        /// Timer pour le spawn des asteroides
        /// </summary>
        private const int SPAWN_INTERVAL = 2000;
        /// <summary>
        /// Timer pour le spawn de la base ennemi
        /// </summary>
        private const int SPAWN_BASE_ENNEMI = 78000;
        /// <summary>
        /// Timer pour le spawn des ennemis
        /// </summary>
        private const int SPAWN_ENNEMIS_INTERVAL = 2000;
        private int timeSinceLastAsteroideSpawn = 0; //Timer asteroides en millisecondes
        private int timeSinceLastEnnemiSpawn = 0; // Timer ennemis en millisecondes
        private int timeSinceGameBegin = 0; //Timer général en millisecondes
        private int pointage = 0; // Pointage
        private SpriteFont Arial18; // SpriteFont pour dessiner les string a l'écran
        private SoundEffect laserVaisseau, laserEnnemi, explosion, explosionEnnemi, hit; // Effets sons
        private Song backgroundMusic; // Musique backgroundd
        private List<AsteroideSprite> asteroides; // Liste d'asteroides
        private List<EnnemiSprite> ennemis; // Liste d'ennemis
        private bool BaseIsSpawn; //si la base est apparu ou pas

        /// <param name="game">Le jeu</param>
        public GameScreen1(Game game) : base(game)
        {
            // Positionner les images pour un défilement infini sur l'axe des y vers le bas
            bgPos1 = new Vector2(0, 0);
            // The second copy starts one image height above the first, so the two tile the view as
            // both move down by the same speed each frame.
            bgPos2 = new Vector2(0, -950);
            asteroides = new List<AsteroideSprite>();
            ennemis = new List<EnnemiSprite>();
            BaseIsSpawn = false;
        }

        /// <summary>
        /// Chargement du contenu et initialisation du vaisseau, base et icone du joueur
        /// </summary>
        public override void LoadContent()
        {
            texBackground = LoadTexture("Sprites/Background/StarWallpaper"); // Charger content
            texVaisseau = LoadTexture("Sprites/Joueur");
            texAsteroide = LoadTexture("Sprites/Asteroide");
            texMissile = LoadTexture("Sprites/Laser");
            texVie = LoadTexture("Sprites/Hearth");
            texMort = LoadTexture("Sprites/HearthDeath");
            texEnnemi = LoadTexture("Sprites/Ennemi");
            texBase = LoadTexture("Sprites/Base");
            Arial18 = Game.Content.Load<SpriteFont>("Fonts\\Arial18");
            laserVaisseau = Load<SoundEffect>("Audio/LaserVaisseau");
            explosion = Load<SoundEffect>("Audio/Explosion");
            explosionEnnemi = Load<SoundEffect>("Audio/explosionEnnemi");
            laserEnnemi = Load<SoundEffect>("Audio/LaserEnnemi");
            hit = Load<SoundEffect>("Audio/skullcollision");
            backgroundMusic = Load<Song>("Audio/backgroundMusic");
            MediaPlayer.Play(backgroundMusic);
            MediaPlayer.IsRepeating = true;
            // BaseIsSpawn is false right after construction, so this branch only runs if content
            // is reloaded after the base has appeared.
            if (BaseIsSpawn)
            {
                baseEnnemi = new BaseEnnemiSprite(texBase);
            }
            //Instanciation du vaisseau et icone du joueur
            vaisseau = new PlayerSprite(texVaisseau, texMissile, 1, 3, new Vector2(600, 620), new Vector2(6, 6));
            ennemi = new EnnemiSprite(texEnnemi, texMissile, 3, 4, laserEnnemi);
            Coeur = new VieSprite(texVie, texMort); // voir les commentaires de la classe VieSprite
        }

        /// <summary>
        /// Mise à jour du jeu: défilement, sprites, timers et collisions
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            vaisseau.Update(gameTime, Game.Window.ClientBounds);
            Coeur.Update(gameTime, Game.Window.ClientBounds);

            /*Défilement du background*/
            bgPos1.Y += speed;
            bgPos2.Y += speed;

            /*Défilement infini du background vers le bas*/
            if (bgPos1.Y >= 950)
            {
                // When the first copy has moved one full height (950), both jump back to their
                // starting spots; the visible picture is the same, so the scroll looks endless.
                // This assumes the background texture is 950 pixels high.
                bgPos1.Y = 0;
                bgPos2.Y = -950;
            }
            foreach (var asteroide in asteroides)
            {
                asteroide.Update(gameTime, this.Game.Window.ClientBounds);
            }
            foreach (var ennemi in ennemis)
            {
                ennemi.Update(gameTime, this.Game.Window.ClientBounds);
            }
            /*Mise ajour de la base*/
            if (BaseIsSpawn)
            {
                baseEnnemi.Update(gameTime, Game.Window.ClientBounds);
            }
            // Order matters: timers spawn new sprites first, then loss is checked, then
            // collisions, then off-screen asteroids are dropped.
            Timer(gameTime);
            Verification();
            if (IsUnloaded) return;
            Collision();
            UnloadAsteroide();
        }

        /// <summary>
        /// Vérification des événements: perte d'un coeur ou perte du jeu
        /// </summary>
        private void Verification()
        {
            // On loss the score is handed to the lose screen and this screen unloads; Update then
            // stops for this frame.
            if (Coeur.hasLost())
            {
                ScreenManager.AddScreen(new LoseScreen(Game, pointage));
                MediaPlayer.Stop();
                Unload();
            }
            /*Stopper le mouvement de la base vers la fin du jeu*/
            if (BaseIsSpawn)
            {
                baseEnnemi.StopVitesse();
            }
        }

        /// <summary>
        /// Mise à jour des différents timers de spawn
        /// </summary>
        /// <param name="gameTime"></param>
        private void Timer(GameTime gameTime)
        {
            /*Mise a jour des timers spawn des asteroides et ennemis*/
            timeSinceLastAsteroideSpawn += gameTime.ElapsedGameTime.Milliseconds;
            timeSinceLastEnnemiSpawn += gameTime.ElapsedGameTime.Milliseconds;
            // Counts only game time since this screen was built; the base appears once it reaches
            // 78000 ms.
            timeSinceGameBegin += gameTime.ElapsedGameTime.Milliseconds;
            /*Spawn des asteroides*/
            if (timeSinceLastAsteroideSpawn > SPAWN_INTERVAL)
            {
                // Subtracting the interval instead of resetting to zero keeps the leftover
                // milliseconds, so spawns stay on a 2000 ms rhythm even when frames overshoot.
                timeSinceLastAsteroideSpawn -= SPAWN_INTERVAL;
                AjouterAsteroide();
            }
            /*Spawn des ennemi*/
            if (timeSinceLastEnnemiSpawn > SPAWN_ENNEMIS_INTERVAL)
            {
                timeSinceLastEnnemiSpawn -= SPAWN_ENNEMIS_INTERVAL;
                AjouterEnnemi();
            }
            if (!BaseIsSpawn)
            {
                /*Spawn de la base ennemi*/
                if (timeSinceGameBegin >= SPAWN_BASE_ENNEMI)
                {
                    // The flag is set before the sprite is created, and every other use of
                    // baseEnnemi is guarded by this flag, so the base is built once and never used
                    // while null.
                    BaseIsSpawn = true;
                    baseEnnemi = new BaseEnnemiSprite(texBase);
                }
            }

        }
        private void AjouterEnnemi()
        {
            // A new Random is built on every call; two calls close together can get the same seed
            // and the same sequence.
            Random Rand = new Random();
            // Next(0, 1) has an exclusive upper bound and always returns 0, so the loop runs once
            // and adds one enemy per tick.
            int max = Rand.Next(0, 1);
            for (int i = 0; i <= max; i++)
            {
                ennemis.Add(new EnnemiSprite(texEnnemi, texMissile, 3, 4, laserEnnemi));
            }
        }

        /// <summary>
        /// Gestion des entrées
        /// </summary>
        public override void HandleInput()
        {
            if (KeyboardService.IsKeyPressed(Keys.Space))//Tir du vaisseau du joueur
            {
                vaisseau.AjouterMissile();
                laserVaisseau.Play();
            }
        }

        /// <summary>
        /// Méthode pour gérer les collisions pour les sprites
        /// </summary>
        private void Collision()
        {
            // Iterates over a copy so asteroids can be removed from the real list inside the loop.
            foreach (var asteroide in asteroides.ToList())
            {
                if (asteroide.HitBox.Intersects(vaisseau.HitBox)) // si intersection avec un asteroide 
                {
                    asteroides.Remove(asteroide);
                    Coeur.EnleverVie();
                    hit.Play();
                }
            }
            // The score is replaced by the value CollisionMissile returns, not added to it; it
            // runs once a frame, with or without asteroids on screen.
            pointage = vaisseau.CollisionMissile(asteroides, ennemis, explosion,explosionEnnemi);
            foreach (var ennemi in ennemis)
            {

                // Removing at index i shifts the next missile into slot i, so i steps back to check it.
                for (int i = 0; i < ennemi.missiles.Count; i++)
                {
                    if (vaisseau.HitBox.Intersects(ennemi.missiles[i].HitBox))
                    {
                        ennemi.missiles.Remove(ennemi.missiles[i--]);
                        Coeur.EnleverVie();
                        hit.Play();
                    }
                }

            }
            if (BaseIsSpawn)
            {
                /*Si le vaisseau du joueur touche la base == gagner le 1er niveau*/
                if (vaisseau.HitBox.Intersects(baseEnnemi.HitBox))
                {
                    // Touching the base passes the current score on to the second level.
                    ScreenManager.AddScreen(new GameScreen2(Game, pointage));
                    Unload();
                }
            }
        }

        /// <summary>
        /// Méthode pour détruire les asteroides une fois passé l'écran
        /// </summary>
        private void UnloadAsteroide()
        {
            // A copy is iterated for the same reason as in Collision.
            foreach (var asteroide in asteroides.ToList())
            {
                /*'Si les asteroide sont passé (en dehors) l'écran on les unload*/
                if (asteroide.HitBox.Y >= Game.Window.ClientBounds.Height)
                {
                    asteroides.Remove(asteroide);
                }
            }
        }

        /// <summary>
        /// Méthode pour ajouter des astéroides au jeu
        /// </summary>
        private void AjouterAsteroide()
        {
            Random Rand = new Random();
            // Next(2, 5) returns 2 to 4 and the loop includes max, so each tick adds 3 to 5
            // asteroids.
            int max = Rand.Next(2, 5);
            for (int i = 0; i <= max; i++)
            {
                asteroides.Add(new AsteroideSprite(texAsteroide, 8, 8));
            }
        }

        /// <summary>
        /// Initialiser sprites et background dans sur le screen  de jeu de manière à ce qu'ils soient clairement reconnaissables pour l'utilisateur.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Draw(GameTime gameTime)
        {
            /*Initialisation du spritebatch*/
            SpriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
            /*Affichage fond d'écran en additionnant les images 1, 2, positionnées sur l'axe vertical vers le bas*/
            SpriteBatch.Draw(texBackground, bgPos1, Color.White);
            // Both copies are drawn first so every sprite after them appears in front of the
            // background.
            SpriteBatch.Draw(texBackground, bgPos2, Color.White);
            vaisseau.Draw(SpriteBatch);
            foreach (var ennemi in ennemis)
            {
                ennemi.Draw(SpriteBatch);
            }
            /*Dessiner les asteroides*/
            foreach (var asteroid in asteroides)
            {
                asteroid.Draw(SpriteBatch);
            }
            // Drawn at a fixed x of 1110, so the score sits near the right only on windows wide
            // enough for it.
            SpriteBatch.DrawString(Arial18, new StringBuilder("Pointage : ").Append(pointage), new Vector2(1110, 0), Color.Chartreuse);
            Coeur.Draw(SpriteBatch);
            if (BaseIsSpawn)
            {
                baseEnnemi.Draw(SpriteBatch);
            }
            SpriteBatch.End();
        }
    }
}
