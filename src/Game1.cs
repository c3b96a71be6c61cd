using System.Linq;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XNACS1Lib_Start
{
    public class Game1 : XNACS1Base  // Every game in GTCS1Lib is derived from XNACS1Base class
    {
        /// <summary>
        /// Only the center ball is kept in a field, so UpdateWorld can move it; the other two
        /// circles are never touched after creation.
        /// </summary>
        XNACS1Circle centerBall;
        protected override void InitializeWorld()
        {
            /// <summary>
            /// This method is called once only in the beginning. This is where you 
            /// specify the game and create initial game objects
            /// </summary>

            // This game will display world coordinates starting from Vector2(-1, -1)
            // 15 is the width of the World. The height is then calculated proportionally. 
            World.SetWorldCoordinate(new Vector2(-1, -1), 15);  // This is a method belongs to XNACS1Base.World

            // Setting a background color: More about Color: http://www.metanetsoftware.com/technique/tutorialA.html
            // Here are some of the predefined colors in XNA: http://msdn.microsoft.com/en-us/library/microsoft.xna.framework.color.aspx
            World.SetBackgroundColor(Color.LightBlue);

            // In a World with 15 units in width, we will create a circle

            // First: calculate the center of this World
            Vector2 center;
            // Midpoint of the two corners; with min at (-1, -1) and width 15, the x center is (14
            // + -1) / 2 = 6.5, so the ball sits at the middle whatever height the aspect ratio
            // gives.
            center = (World.WorldMax + World.WorldMin) / 2;

            // Create this ball in the center
            XNACS1Circle ball = new XNACS1Circle(center, 1);  // Second parameter is the ball radius

            // also have a reference to the ball object
            centerBall = ball;

            // Create another one at the point (0, 0)
            center = new Vector2(0, 0);
            XNACS1Circle ball1 = new XNACS1Circle(center, 1);


            // Create another ball at the maximum corner of the World
            center = World.WorldMax;
            // Placed exactly on the top right corner, so only a quarter of this circle shows.
            XNACS1Circle ball2 = new XNACS1Circle(center, 1);

            // The highlights of this lesson: Everything is made up of a "black box" that we call a class
            // A member of this class is called an "instance". An instance has variables/properties and methods/functions
            // Everything visible is an instance of some class, e.g. XNACS1Circle.
        }
        /// <summary>
        /// The right stick X runs from -1 to 1, so the ball moves at most one world unit per update
        /// and nothing keeps it inside the World.
        /// </summary>
        protected override void UpdateWorld()
        {
            /// <summary>
            /// The method is called every time before the window shows its content.
            /// This is where you update the objects and make decisions for the next iteration.
            /// </summary>

            // Exit this game if the specified controller's back button is clicked
            if (GamePad.ButtonBackClicked()) Exit();

            // Move the ball on x coordinate only based on the controller's right stick
            centerBall.CenterX += GamePad.ThumbSticks.Right.X;

            // Printed every update so the corner values appear even after the window changes.
            EchoToTopStatus("Top Status: " + World.WorldMax);
            EchoToBottomStatus("Bottom Status: " + World.WorldMin);
        }
    }
}
