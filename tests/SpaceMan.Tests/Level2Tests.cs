/*
 * Opens GameScreen2 directly through GameDriver.Open with a starting score, then moves the player
 * by writing its position and running one frame, so each test reaches a collision at once. The
 * tests check landing, running, walls, jumping and the camera; heart loss and reset on alien and
 * ghost touches; the reactor's one-minute countdown; and the portal, which wins only after the
 * reactor is on. Each end screen must show the score given at opening.
 */
using System.Collections;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using MonoGame.Tools.Screens;
using Xunit;
using static Galnelor.Sim.ES.PRITENO.GARLEREL.Tests.GameDriver;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Tests
{
    [Collection("game")]
    public class Level2Tests
    {
        /// <summary>
        /// A point that touches the reactor, in the gap between the two ghosts that patrol beside it.
        /// </summary>
        private static readonly Vector2 BesideReactor = new Vector2(2816, 50);

        private static object Player(Screen level) => Get<object>(level, "player");

        private static Rectangle HitBox(object sprite) => Get<Rectangle>(sprite, "HitBox");

        /// <summary>
        /// One frame after the write lets the level check the player's collisions at the new place.
        /// </summary>
        private static void Place(Screen level, Vector2 position, GameDriver driver)
        {
            Set(Player(level), "_position", position);
            driver.Frames(1);
        }

        [Fact]
        public void AstronautLandsRunsJumpsAndIsStoppedByWallsWhileTheCameraFollows()
        {
            using var driver = new GameDriver();
            var level = driver.Open("GameScreen2", 0);
            // hasJump turns false once the player has landed, within 120 frames.
            Assert.True(driver.FramesUntil(() => !Get<bool>(Player(level), "hasJump"), 120));
            Rectangle landed = HitBox(Player(level));
            // The feet rest at most five pixels above 416.
            Assert.InRange(landed.Bottom, 416 - 5, 416);

            driver.Press(Keys.Right, 20);
            Assert.True(HitBox(Player(level)).X > landed.X);
            // Running keeps the landed height.
            Assert.Equal(landed.Y, HitBox(Player(level)).Y);

            driver.Press(Keys.Left, 150);
            // 150 frames of Left end with X between 155 and 170, held back by a wall.
            Assert.InRange(HitBox(Player(level)).X, 160 - 5, 170);

            driver.Press(Keys.Space);
            // Space starts a jump that lifts the player more than 40 pixels within 60 frames.
            Assert.True(driver.FramesUntil(() => HitBox(Player(level)).Y < landed.Y - 40, 60));
            Rectangle inAir = HitBox(Player(level));
            // The camera's Position equals the player's top-left in mid-air, so it follows the
            // jump.
            Assert.Equal(new Vector2(inAir.X, inAir.Y), Get<Vector2>(Get<object>(level, "camera"), "Position"));
            Assert.True(driver.FramesUntil(() => !Get<bool>(Player(level), "hasJump"), 200));
            Assert.Equal(landed.Y, HitBox(Player(level)).Y);
        }

        [Fact]
        public void AlienAndGhostTouchesCostAHeartResetTheRunAndTheLastOneLoses()
        {
            using var driver = new GameDriver();
            // Touching the reactor first shows that the alien's touch also switches it off.
            var level = driver.Open("GameScreen2", 70);
            Place(level, BesideReactor, driver);
            Assert.True(Get<bool>(level, "ReactorIsActivated"));

            object alien = Get<IList>(level, "aliens")[0];
            // An alien's touch leaves four hearts and sends the player back to X 300 and Y 300 to
            // 320.
            Place(level, Get<Vector2>(alien, "_position"), driver);
            Assert.Equal(4, Get<int>(Get<object>(level, "Vie"), "coeur"));
            Assert.Equal(300, HitBox(Player(level)).X);
            Assert.InRange(HitBox(Player(level)).Y, 300, 320);
            Assert.False(Get<bool>(level, "ReactorIsActivated"));

            object ghost = Get<IList>(level, "ghosts")[0];
            // The ghost's position is read again each time, since it patrols; touches leave 3, 2,
            // 1 and 0 hearts, and the last opens LoseScreen.
            for (int hearts = 3; hearts >= 0; hearts--)
            {
                Place(level, Get<Vector2>(ghost, "_position"), driver);
                Assert.Equal(hearts, Get<int>(Get<object>(level, "Vie"), "coeur"));
            }

            Assert.Equal("LoseScreen", driver.Top.GetType().Name);
            Assert.Equal(70, Get<int>(driver.Top, "points"));
        }

        [Fact]
        public void TouchingTheReactorStartsAOneMinuteCountdownThatEndsInTheLoseScreen()
        {
            using var driver = new GameDriver();
            var level = driver.Open("GameScreen2", 30);
            Place(level, BesideReactor, driver);
            Assert.True(Get<bool>(level, "ReactorIsActivated"));

            // The timer, in milliseconds, must pass 59000 with the level still on top.
            Assert.True(driver.FramesUntil(() => Get<int>(level, "timeSinceActivating") > 59000, 4000));
            Assert.Same(level, driver.Top);

            // The lose screen must come within 300 more frames, with the timer between 60001 and
            // 60600; the old level object still holds it.
            Assert.True(driver.FramesUntil(() => driver.Top != level, 300));
            Assert.InRange(Get<int>(level, "timeSinceActivating"), 60001, 60600);
            Assert.Equal("LoseScreen", driver.Top.GetType().Name);
            Assert.Equal(30, Get<int>(driver.Top, "points"));
        }

        [Fact]
        public void PortalWinsOnlyOnceTheReactorIsOn()
        {
            using var driver = new GameDriver();
            var level = driver.Open("GameScreen2", 50);
            object portal = Get<object>(level, "portal");
            // The player starts on the portal, yet five frames later the level is still on top, as
            // the reactor is off.
            Assert.True(HitBox(Player(level)).Intersects(HitBox(portal)));
            driver.Frames(5);
            Assert.Same(level, driver.Top);

            // Reactor first, then portal, opens WinScreen.
            Place(level, BesideReactor, driver);
            Place(level, Get<Vector2>(portal, "_position"), driver);

            Assert.Equal("WinScreen", driver.Top.GetType().Name);
            Assert.Equal(50, Get<int>(driver.Top, "points"));
        }
    }
}
