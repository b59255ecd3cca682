/*
 * Tests sprite rules directly on game objects built with blank textures, outside any screen.
 * VieSprite's heart display and loss, PlayerSprite's missile collisions and score, and
 * AstronauteSprite's contact checks against a wall rectangle are each called by hand and read back
 * through GameDriver's reflection helpers. The driver supplies the GraphicsDevice and the loaded
 * explosion sound, and every class joins the game collection so no two games run at once.
 */
using System;
using System.Collections.Generic;
using Galnelor.Sim.ES.PRITENO.GARLEREL.Content.Sprites;
using Galnelor.Sim.ES.PRITENO.GARLEREL.Sprites;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;
using static Galnelor.Sim.ES.PRITENO.GARLEREL.Tests.GameDriver;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Tests
{
    [Collection("game")]
    public class VieSpriteTests : IDisposable
    {
        /// <summary>
        /// VieSprite's five heart texture fields from left to right; lost hearts must turn black
        /// from tex5 leftward.
        /// </summary>
        private static readonly string[] Hearts = { "tex", "tex2", "tex3", "tex4", "tex5" };
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own game, disposed
        /// through Dispose.
        /// </summary>
        private readonly GameDriver driver = new GameDriver();
        private readonly Texture2D red, black;
        private readonly VieSprite vie;

        public VieSpriteTests()
        {
            // Only which texture object sits in each field is compared, so 1 by 1 blanks suffice;
            // red marks a heart left and black a lost one.
            red = new Texture2D(driver.Game.GraphicsDevice, 1, 1);
            black = new Texture2D(driver.Game.GraphicsDevice, 1, 1);
            vie = new VieSprite(red, black);
        }

        public void Dispose() => driver.Dispose();

        [Fact]
        public void EachLifeLostBlackensTheNextHeartFromTheRightAndNoHeartLeftLoses()
        {
            // Trace: the first loss leaves lives at 4, so hearts 0 to 3 stay red and tex5 turns
            // black; after the fifth loss, hasLost is true.
            for (int lives = 4; lives >= 0; lives--)
            {
                Assert.False(vie.hasLost());
                vie.EnleverVie();
                // The textures are compared after Update.
                vie.Update(new GameTime(), Rectangle.Empty);
                for (int heart = 0; heart < 5; heart++)
                    Assert.Same(heart < lives ? red : black, Get<Texture2D>(vie, Hearts[heart]));
            }
            Assert.True(vie.hasLost());
        }

        [Fact]
        public void TwoLivesLostInOneFrameBlackenBothHeartsAndCanStillLose()
        {
            // Two losses before a single Update still blacken tex5 and tex4 and leave tex3 red.
            vie.EnleverVie();
            vie.EnleverVie();
            vie.Update(new GameTime(), Rectangle.Empty);
            Assert.Same(black, Get<Texture2D>(vie, "tex5"));
            Assert.Same(black, Get<Texture2D>(vie, "tex4"));
            Assert.Same(red, Get<Texture2D>(vie, "tex3"));

            // Six removals in all, one more than the hearts, and hasLost must still report true.
            for (int i = 0; i < 4; i++)
                vie.EnleverVie();
            Assert.True(vie.hasLost());
        }
    }

    [Collection("game")]
    public class PlayerCollisionTests
    {
        [Fact]
        public void MissileDestroysAnAsteroidWithItForNoPointsButGoesThroughEnemiesForTenEach()
        {
            using var driver = new GameDriver();
            var device = driver.Game.GraphicsDevice;
            var sound = driver.Game.Content.Load<SoundEffect>("Audio/Explosion");
            var texMissile = new Texture2D(device, 100, 300);
            // The ship stands at (600, 620).
            var ship = new PlayerSprite(new Texture2D(device, 96, 32), texMissile, 1, 3, new Vector2(600, 620), new Vector2(6, 6));
            var asteroid = new AsteroideSprite(new Texture2D(device, 512, 512), 8, 8);
            var first = new EnnemiSprite(new Texture2D(device, 168, 126), texMissile, 3, 4, sound);
            var second = new EnnemiSprite(new Texture2D(device, 168, 126), texMissile, 3, 4, sound);
            var asteroids = new List<AsteroideSprite> { asteroid };
            var enemies = new List<EnnemiSprite> { first, second };
            var missiles = Get<List<MissileSprite>>(ship, "missiles");

            ship.AjouterMissile();
            // The asteroid is put at (600, 600), where the first missile overlaps it; both enemies
            // are far off.
            Set(asteroid, "_position", new Vector2(600, 600));
            Set(first, "_position", new Vector2(100, 100));
            Set(second, "_position", new Vector2(300, 100));
            // The asteroid hit scores nothing and removes both the asteroid and the missile.
            Assert.Equal(0, ship.CollisionMissile(asteroids, enemies, sound, sound));
            Assert.Empty(asteroids);
            Assert.Empty(missiles);

            ship.AjouterMissile();
            Set(missiles[0], "_position", new Vector2(110, 110));
            // The missile over the first enemy scores 10 and removes that enemy but stays in
            // flight.
            Assert.Equal(10, ship.CollisionMissile(asteroids, enemies, sound, sound));
            Assert.Equal(new[] { second }, enemies);
            Assert.Single(missiles);

            Set(missiles[0], "_position", new Vector2(310, 110));
            // 20 is expected with one enemy hit in this call, so the returned score adds up over
            // calls on the same ship.
            Assert.Equal(20, ship.CollisionMissile(asteroids, enemies, sound, sound));
            Assert.Empty(enemies);
        }
    }

    [Collection("game")]
    public class AstronautContactTests
    {
        /// <summary>
        /// Spans X 400 to 600 and Y 400 to 500; the tests treat the astronaut's hit box as 64 by 96
        /// at its position.
        /// </summary>
        private static readonly Rectangle Wall = new Rectangle(400, 400, 200, 100);

        private static AstronauteSprite Astronaut(GameDriver driver, float x, float y, Vector2 speed)
        {
            var device = driver.Game.GraphicsDevice;
            var astronaut = new AstronauteSprite(new Texture2D(device, 64, 96), new Texture2D(device, 64, 96), new Texture2D(device, 384, 96), 1, 8, new Vector2(x, y), speed);
            // Written directly so the checks below start from the given speed.
            Set(astronaut, "_speed", speed);
            return astronaut;
        }

        [Fact]
        public void OnTopOfNeedsTheFeetWithinFivePixelsAboveAndMoreThanTheMarginOverTheTop()
        {
            using var driver = new GameDriver();
            // Feet at Y 400, or up to five pixels above, count as on top; six above or one inside
            // do not. Sideways, X 341 overlaps the wall by 5 pixels and counts, while 340 or 596
            // overlap by 4 and do not.
            Assert.True(Astronaut(driver, 450, 400 - 96, Vector2.Zero).isOnTopOf(Wall));
            Assert.True(Astronaut(driver, 450, 400 - 96 - 5, Vector2.Zero).isOnTopOf(Wall));
            Assert.False(Astronaut(driver, 450, 400 - 96 - 6, Vector2.Zero).isOnTopOf(Wall));
            Assert.False(Astronaut(driver, 450, 400 - 96 + 1, Vector2.Zero).isOnTopOf(Wall));
            Assert.True(Astronaut(driver, 400 - 64 + 5, 400 - 96, Vector2.Zero).isOnTopOf(Wall));
            Assert.False(Astronaut(driver, 400 - 64 + 4, 400 - 96, Vector2.Zero).isOnTopOf(Wall));
            Assert.False(Astronaut(driver, 600 - 4, 400 - 96, Vector2.Zero).isOnTopOf(Wall));
        }

        [Fact]
        public void BumpsUndoTheMoveIntoTheWall()
        {
            using var driver = new GameDriver();
            // The head is 2 pixels inside the wall's bottom while moving up 4: the bump undoes the
            // move, from 498 to 502, and sets direction.Y to 0.05.
            var head = Astronaut(driver, 450, 500 - 2, new Vector2(0, -4));
            head.isOnBottomOf(Wall);
            Assert.Equal(502, head.HitBox.Y);
            Assert.Equal(0.05f, head.direction.Y);

            // Moving right 5 with the right edge 3 pixels into the wall: pushed back to X 334.
            var left = Astronaut(driver, 400 - 64 + 3, 420, new Vector2(5, 0));
            left.isOnTheLeftOf(Wall);
            Assert.Equal(400 - 64 + 3 - 5, left.HitBox.X);

            // Moving left 5, 3 pixels into the wall's right side: pushed to X 602.
            var right = Astronaut(driver, 600 - 3, 420, new Vector2(-5, 0));
            right.isOnTheRightOf(Wall);
            Assert.Equal(600 - 3 + 5, right.HitBox.X);

            // At Y 520 the astronaut is wholly below the wall, so nothing is undone and X stays
            // 339.
            var below = Astronaut(driver, 400 - 64 + 3, 520, new Vector2(5, 0));
            below.isOnTheLeftOf(Wall);
            Assert.Equal(400 - 64 + 3, below.HitBox.X);
        }
    }
}
