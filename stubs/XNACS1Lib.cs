// Stand-in for the outside XNACS1Lib library, on MonoGame: the members that src/ calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FontStashSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace XNACS1Lib
{
    /// <summary>Calls InitializeWorld once the window's size is known, UpdateWorld each update; draws the World.</summary>
    public abstract class XNACS1Base : Game
    {
        public static readonly List<XNACS1Circle> Circles = new();
        public string TopStatus, BottomStatus;
        SpriteBatch batch;
        Texture2D disc;
        SpriteFontBase font;

        protected XNACS1Base()
        {
            new GraphicsDeviceManager(this);
            Circles.Clear();
        }

        public World World { get; } = new();
        public XNACS1GamePad GamePad { get; } = new();

        protected abstract void InitializeWorld();
        protected abstract void UpdateWorld();
        protected void EchoToTopStatus(string text) => TopStatus = text;
        protected void EchoToBottomStatus(string text) => BottomStatus = text;

        protected override void LoadContent()
        {
            batch = new SpriteBatch(GraphicsDevice);
            disc = new Texture2D(GraphicsDevice, 64, 64);
            disc.SetData(Enumerable.Range(0, 4096).Select(i => new Vector2(i % 64 - 31.5f, i / 64 - 31.5f).Length() < 32 ? Color.White : Color.Transparent).ToArray());
            FontSystem fonts = new();
            fonts.AddFont(File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"));
            font = fonts.GetFont(18);
            World.Aspect = GraphicsDevice.Viewport.AspectRatio;
            InitializeWorld();
        }

        protected override void Update(GameTime gameTime)
        {
            GamePad.Read();
            UpdateWorld();
        }

        protected override void Draw(GameTime gameTime)
        {
            Vector2 min = World.WorldMin, max = World.WorldMax;
            float scale = GraphicsDevice.Viewport.Width / (max.X - min.X);
            GraphicsDevice.Clear(World.Background);
            batch.Begin();
            foreach (XNACS1Circle circle in Circles)
            {
                Vector2 pixel = new Vector2(circle.Center.X - min.X, max.Y - circle.Center.Y) * scale;
                batch.Draw(disc, pixel, null, Color.Red, 0, new Vector2(32), circle.Radius * scale / 32, SpriteEffects.None, 0);
            }
            batch.DrawString(font, TopStatus, new Vector2(5, 0), Color.Black);
            batch.DrawString(font, BottomStatus, new Vector2(5, GraphicsDevice.Viewport.Height - font.LineHeight), Color.Black);
            batch.End();
        }
    }

    /// <summary>Lower-left WorldMin, upper-right WorldMax, y upward; the height follows the window's shape.</summary>
    public class World
    {
        internal float Aspect;
        internal Color Background;

        public Vector2 WorldMin { get; private set; }
        public Vector2 WorldMax { get; private set; }

        public void SetWorldCoordinate(Vector2 min, float width)
        {
            WorldMin = min;
            WorldMax = min + new Vector2(width, width / Aspect);
        }

        public void SetBackgroundColor(Color color) => Background = color;
    }

    /// <summary>A filled circle, drawn from the moment it is made.</summary>
    public class XNACS1Circle
    {
        public Vector2 Center;
        public float Radius;

        public XNACS1Circle(Vector2 center, float radius)
        {
            Center = center;
            Radius = radius;
            XNACS1Base.Circles.Add(this);
        }

        public float CenterX { get => Center.X; set => Center.X = value; }
    }

    /// <summary>Player one's gamepad; without one, Left and Right stand in for the right stick's X, Escape for Back.</summary>
    public class XNACS1GamePad
    {
        public static Func<GamePadState> Device = () =>
        {
            GamePadState pad = GamePad.GetState(0);
            KeyboardState keys = Keyboard.GetState();
            return pad.IsConnected ? pad : new GamePadState(Vector2.Zero,
                new Vector2((keys.IsKeyDown(Keys.Right) ? 1 : 0) - (keys.IsKeyDown(Keys.Left) ? 1 : 0), 0), 0, 0,
                keys.IsKeyDown(Keys.Escape) ? Buttons.Back : 0);
        };
        GamePadState now, before;

        public GamePadThumbSticks ThumbSticks => now.ThumbSticks;
        public bool ButtonBackClicked() => now.IsButtonDown(Buttons.Back) && before.IsButtonUp(Buttons.Back);

        internal void Read()
        {
            before = now;
            now = Device();
        }
    }
}
