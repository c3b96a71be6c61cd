/*
 * Runs the real Game1 one frame at a time and checks its starting world, stick movement,
 * Back-to-exit and status text. Start swaps the static XNACS1GamePad.Device for a lambda that
 * returns the pad field, so whatever a test assigns to pad is what the next frame reads. Each new
 * game clears the static Circles list, so Centers sees only that game's circles, in the order they
 * were made.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using XNACS1Lib;
using XNACS1Lib_Start;
using Xunit;

namespace Tests
{
    /// <summary>One test a job: the real Game1 run frame by frame, the test as its gamepad.</summary>
    public class JobTests
    {
        /// <summary>
        /// Defaults to no buttons and centred sticks, so the first frame in Start moves nothing and
        /// presses nothing.
        /// </summary>
        GamePadState pad;

        Game1 Start()
        {
            XNACS1GamePad.Device = () => pad;
            Game1 game = new Game1 { IsFixedTimeStep = false };
            game.RunOneFrame();
            return game;
        }

        static Vector2[] Centers() => XNACS1Base.Circles.Select(circle => circle.Center).ToArray();

        [Fact]
        public void StartShowsTheWorldAndThreeCircles()
        {
            using Game1 game = Start();
            Vector2 min = game.World.WorldMin, max = game.World.WorldMax;
            Assert.Equal(new Vector2(-1, -1), min);
            // The world is 15 wide and its height follows the viewport; at aspect 5/3 the height
            // is 9, so max is (14, 8).
            Assert.Equal(min + new Vector2(15, 15 / game.GraphicsDevice.Viewport.AspectRatio), max);
            Assert.Equal(new[] { (min + max) / 2, Vector2.Zero, max }, Centers());
            Assert.All(XNACS1Base.Circles, circle => Assert.Equal(1, circle.Radius));
        }

        [Fact]
        public void RightStickMovesOnlyTheCentreBall()
        {
            using Game1 game = Start();
            Vector2[] moved = Centers();
            // Only the first circle should move, by the stick's X of 0.5 in one frame.
            moved[0].X += 0.5f;
            pad = new GamePadState(Vector2.Zero, new Vector2(0.5f, 0), 0, 0, 0);
            game.RunOneFrame();
            Assert.Equal(moved, Centers());
        }

        [Fact]
        public void BackClickEndsTheGame()
        {
            using Game1 game = Start();
            bool exiting = false;
            game.Exiting += (sender, args) => exiting = true;
            // The previous frame had Back up, so this frame gives the up-to-down change that
            // ButtonBackClicked looks for.
            pad = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.Back);
            game.RunOneFrame();
            Assert.True(exiting);
        }

        [Fact]
        public void StatusLinesShowTheCorners()
        {
            using Game1 game = Start();
            // Built with Vector2.ToString, so the game's text must use the same format.
            Assert.Equal("Top Status: " + game.World.WorldMax, game.TopStatus);
            Assert.Equal("Bottom Status: " + game.World.WorldMin, game.BottomStatus);
        }
    }
}
