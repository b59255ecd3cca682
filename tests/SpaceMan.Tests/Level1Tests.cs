/*
 * Plays level 1 of the real game from the start menu, then stages each event by rewriting the
 * level's private state through GameDriver's reflection helpers instead of waiting for spawns.
 * Enemies and asteroids are taken from the level's own lists and moved onto the missile or the
 * ship, and one frame or one direct Update shows the result. The tests cover the ship's movement
 * strip, firing and the ten points per enemy, hearts lost to asteroids and enemy missiles ending
 * in LoseScreen, and the base that appears near 78 seconds and leads to GameScreen2 with the score
 * carried over.
 */
using System.Collections;
using System.Linq;
using Galnelor.Sim.ES.PRITENO.GARLEREL.Sprites;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MonoGame.Tools.Screens;
using Xunit;
using static Galnelor.Sim.ES.PRITENO.GARLEREL.Tests.GameDriver;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Tests
{
    [Collection("game")]
    public class Level1Tests
    {
        private static Screen StartLevel1(GameDriver driver)
        {
            // Enter on the start menu's first entry, held one frame and released for one.
            driver.Press(Keys.Enter);
            Assert.Equal("GameScreen1", driver.Top.GetType().Name);
            return driver.Top;
        }

        /// <summary>
        /// Empties the list in place, so the level keeps working on the same list object.
        /// </summary>
        private static void Clear(Screen level, string list) => Get<IList>(level, list).Clear();

        /// <summary>
        /// Fires a missile and puts the first enemy around it, the other enemies and the asteroids
        /// taken away, so that this missile meets that enemy on the next frame.
        /// </summary>
        private static void ShootEnemy(GameDriver driver, Screen level)
        {
            IList enemies = Get<IList>(level, "ennemis");
            // Waits up to 200 frames for the first enemy to appear.
            Assert.True(driver.FramesUntil(() => enemies.Count > 0, 200));
            driver.Press(Keys.Space);
            // The missile just fired is the last one in the ship's list.
            object missile = Get<IList>(Get<object>(level, "vaisseau"), "missiles").Cast<object>().Last();
            object enemy = enemies[0];
            // Only the chosen enemy is put back, so no other enemy or asteroid can take the
            // missile first.
            Clear(level, "ennemis");
            Clear(level, "asteroides");
            enemies.Add(enemy);
            // The enemy's top-left goes 18 pixels up and left of the missile's: a missile at (600,
            // 500) puts it at (582, 482).
            Set(enemy, "_position", Get<Vector2>(missile, "_position") - new Vector2(18, 18));

            driver.Frames(1);

            Assert.DoesNotContain(enemy, enemies.Cast<object>());
        }

        [Fact]
        public void ShipMovesInItsStripFiresAndScoresTenAnEnemy()
        {
            using var driver = new GameDriver();
            var level = StartLevel1(driver);
            object ship = Get<object>(level, "vaisseau");
            Rectangle start = Get<Rectangle>(ship, "HitBox");

            driver.Press(Keys.Left, 10);
            Assert.True(Get<Rectangle>(ship, "HitBox").X < start.X);
            // Sixty frames of Up cannot lift the ship's top above 501.
            driver.Press(Keys.Up, 60);
            Assert.InRange(Get<Rectangle>(ship, "HitBox").Y, 501, start.Y);
            // Nor can sixty frames of Down take its bottom past 720.
            driver.Press(Keys.Down, 60);
            Assert.InRange(Get<Rectangle>(ship, "HitBox").Bottom, start.Bottom, 720);

            driver.Press(Keys.Space);
            // One press makes exactly one missile, though the key stayed down a whole frame.
            Assert.Single(Get<IList>(ship, "missiles"));
            // Both kinds must be present before ShootEnemy clears them.
            Assert.True(driver.FramesUntil(() => Get<IList>(level, "asteroides").Count > 0 && Get<IList>(level, "ennemis").Count > 0, 200));

            ShootEnemy(driver, level);
            Assert.Equal(10, Get<int>(level, "pointage"));
        }

        [Fact]
        public void AsteroidAndMissileHitsTakeHeartsAndTheFifthOpensTheLoseScreen()
        {
            using var driver = new GameDriver();
            var level = StartLevel1(driver);
            object ship = Get<object>(level, "vaisseau");
            object hearts = Get<object>(level, "Coeur");
            IList asteroids = Get<IList>(level, "asteroides");
            IList enemies = Get<IList>(level, "ennemis");

            // Hits alternate, asteroid on even counts and enemy missile on odd, until no heart is
            // left: five hearts lost one per hit go asteroid, missile, asteroid, missile,
            // asteroid.
            for (int hit = 0; Get<int>(hearts, "coeur") > 0; hit++)
            {
                object thing;
                if (hit % 2 == 0)
                {
                    Assert.True(driver.FramesUntil(() => asteroids.Count > 0, 200));
                    thing = asteroids[0];
                }
                else
                {
                    IList missiles = null;
                    // Waits for any enemy to have fired and keeps that enemy's missile list in the
                    // captured variable.
                    Assert.True(driver.FramesUntil(() => (missiles = enemies.Cast<object>().Select(e => Get<IList>(e, "missiles")).FirstOrDefault(m => m.Count > 0)) != null, 300));
                    thing = missiles[0];
                }
                int before = Get<int>(hearts, "coeur");
                // Moving the asteroid or missile onto the ship's position makes the two overlap.
                Set(thing, "_position", Get<Vector2>(ship, "_position"));
                // A single update: MonoGame may run more than one in a frame when a test falls behind.
                level.Update(new GameTime());
                Assert.True(Get<int>(hearts, "coeur") < before);
            }

            // The ship reaching the base just after its last heart still loses.
            var baseEnnemi = new BaseEnnemiSprite(Get<Texture2D>(level, "texBase"));
            // The base is put 100 pixels up and left of the ship and flagged as spawned, so the
            // next update sees the ship at the base with no heart left.
            Set(baseEnnemi, "_position", Get<Vector2>(ship, "_position") - new Vector2(100, 100));
            Set(level, "baseEnnemi", baseEnnemi);
            Set(level, "BaseIsSpawn", true);
            level.Update(new GameTime());
            // The frame lets the manager drop the level and run the screen it added.
            driver.Frames(1);

            // The level is gone and LoseScreen is the only screen.
            Assert.Equal("LoseScreen", Assert.Single(driver.Screens).GetType().Name);
            Assert.Equal(Get<int>(level, "pointage"), Get<int>(driver.Top, "points"));
        }

        [Fact]
        public void BaseComesAfter78SecondsAndTouchingItOpensLevel2WithTheScore()
        {
            using var driver = new GameDriver();
            var level = StartLevel1(driver);
            ShootEnemy(driver, level);

            // Returns true so it can ride inside the frame conditions, clearing asteroids and
            // enemies on every check so nothing hits the ship while the clock runs.
            bool Calm()
            {
                Clear(level, "asteroides");
                Clear(level, "ennemis");
                return true;
            }
            // Up to 5200 frames are given for the base to appear.
            Assert.True(driver.FramesUntil(() => Calm() && Get<bool>(level, "BaseIsSpawn"), 5200));
            // The level's clock is in milliseconds; the base must come between 78 and 78.6
            // seconds.
            Assert.InRange(Get<int>(level, "timeSinceGameBegin"), 78000, 78600);
            object baseEnnemi = Get<object>(level, "baseEnnemi");
            float top = Get<Vector2>(baseEnnemi, "_position").Y;

            // The ship rises toward the base until the level is replaced; meanwhile the base must
            // have moved down from where it appeared.
            driver.Hold(Keys.Up);
            Assert.True(driver.FramesUntil(() => Calm() && driver.Top != level, 700));

            Assert.True(Get<Vector2>(baseEnnemi, "_position").Y > top);
            Assert.Equal("GameScreen2", driver.Top.GetType().Name);
            // The ten points of the one enemy shot earlier are carried into level 2.
            Assert.Equal(10, Get<int>(driver.Top, "Point"));
        }
    }
}
