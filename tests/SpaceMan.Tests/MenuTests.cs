/*
 * Drives the start menu with real key presses: Escape and the third entry end the game, Down and
 * Up move the highlight over three entries and wrap at both ends, and Enter on the second entry
 * swaps the menu for the instructions and back. Exiting reads the platform's exit flag. The end
 * screens, opened directly with a score, show it and return to the menu on Enter.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;
using static Galnelor.Sim.ES.PRITENO.GARLEREL.Tests.GameDriver;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Tests
{
    [Collection("game")]
    public class MenuTests
    {
        [Fact]
        public void GameOpensOnTheStartMenuAndEscapeEndsIt()
        {
            using var driver = new GameDriver();
            Assert.Equal("StartScreen", driver.Top.GetType().Name);
            Assert.False(driver.Exiting);

            driver.Press(Keys.Escape);

            Assert.True(driver.Exiting);
        }

        [Fact]
        public void DownAndUpMoveTheHighlightAndWrapAround()
        {
            using var driver = new GameDriver();
            var menu = driver.Top;

            driver.Press(Keys.Down);
            // The highlight sits at Y 300, 355 and 411 for entries 0, 1 and 2.
            Assert.Equal(355, Get<int>(menu, "positionSelectionY"));
            driver.Press(Keys.Down);
            Assert.Equal(411, Get<int>(menu, "positionSelectionY"));
            // A third Down wraps from entry 2 to entry 0 at Y 300, read after one more frame.
            driver.Press(Keys.Down);
            driver.Frames(1);
            Assert.Equal(300, Get<int>(menu, "positionSelectionY"));
            Assert.Equal(0, Get<int>(menu, "CompteurMenu"));

            // Up from entry 0 wraps to entry 2 at Y 411.
            driver.Press(Keys.Up);
            driver.Frames(1);
            Assert.Equal(411, Get<int>(menu, "positionSelectionY"));
            Assert.Equal(2, Get<int>(menu, "CompteurMenu"));
        }

        [Fact]
        public void EnterOnTheSecondEntryOpensTheInstructionsAndEnterThereReturns()
        {
            using var driver = new GameDriver();
            driver.Press(Keys.Down);

            driver.Press(Keys.Enter);
            Assert.Equal("InstructionScreen", driver.Top.GetType().Name);
            // The instructions replace the menu rather than stack on it.
            Assert.Single(driver.Screens);

            driver.Press(Keys.Enter);
            Assert.Equal("StartScreen", driver.Top.GetType().Name);
            Assert.Single(driver.Screens);
        }

        [Fact]
        public void EnterOnTheThirdEntryQuits()
        {
            using var driver = new GameDriver();
            driver.Press(Keys.Down);
            driver.Press(Keys.Down);
            Assert.False(driver.Exiting);

            driver.Press(Keys.Enter);

            Assert.True(driver.Exiting);
        }

        [Theory]
        [InlineData("LoseScreen")]
        [InlineData("WinScreen")]
        public void EndScreenShowsItsScoreAndEnterReturnsToTheMenu(string screen)
        {
            using var driver = new GameDriver();
            // The extra argument becomes the screen's points.
            var end = driver.Open(screen, 42);
            Assert.Equal(42, Get<int>(end, "points"));
            Assert.Same(end, driver.Top);

            driver.Press(Keys.Enter);

            Assert.Equal("StartScreen", driver.Top.GetType().Name);
            // Enter leaves only the start menu on the stack.
            Assert.Single(driver.Screens);
        }
    }
}
