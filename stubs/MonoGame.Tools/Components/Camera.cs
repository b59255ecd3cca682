// Stand-in for the MonoGame.Tools helper library, written for this project.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MonoGame.Tools.Components
{
    /// <summary>
    /// A 2D camera: its transform shows the world point Position at the screen point FocusPoint.
    /// </summary>
    public class Camera
    {
        public Vector2 Position { get; set; }
        public Point FocusPoint { get; set; }

        public Camera(Viewport viewport, Vector2 position)
        {
            Position = position;
            FocusPoint = viewport.Bounds.Center;
        }

        public Matrix Transform
        {
            get { return Matrix.CreateTranslation(FocusPoint.X - Position.X, FocusPoint.Y - Position.Y, 0); }
        }
    }
}
