using Microsoft.Xna.Framework;

namespace ZombieLibrary
{
    /// <summary>
    /// A camera component: holds where it sits and looks, the view and projection built from
    /// them, the frustum for culling, and a Movement that the game sets each update.
    /// </summary>
    public abstract class Camera : GameComponent
    {
        protected Vector3 position;
        protected Vector3 target;
        protected Matrix view;
        protected Matrix projection;
        protected BoundingFrustum cameraFrustrum = new BoundingFrustum(Matrix.Identity);

        public Camera(Game game)
            : base(game)
        {
        }

        public Vector3 Position { get { return position; } }
        public Vector3 Target { get { return target; } }
        public Matrix View { get { return view; } }
        public Matrix Projection { get { return projection; } }
        public BoundingFrustum CameraFrustrum { get { return cameraFrustrum; } }

        /// <summary>
        /// Direction to move in this update; the game sets it and zeroes it while paused.
        /// </summary>
        public Vector3 Movement { get; set; }

        /// <summary>
        /// Radians above the horizon that the camera looks; negative looks down.
        /// </summary>
        public float CameraPitch
        {
            get
            {
                Vector3 direction = Vector3.Normalize(target - position);
                return (float)System.Math.Asin(direction.Y);
            }
        }

        /// <summary>
        /// Radians about the Y axis, measured from +Z toward +X.
        /// </summary>
        public float CameraYaw
        {
            get
            {
                Vector3 direction = target - position;
                return (float)System.Math.Atan2(direction.X, direction.Z);
            }
        }

        protected void UpdateView()
        {
            view = Matrix.CreateLookAt(position, target, Vector3.Up);
            cameraFrustrum.Matrix = view * projection;
        }

        protected void UpdateProjection()
        {
            projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4,
                Game.GraphicsDevice.Viewport.AspectRatio, 1f, 1000f);
            UpdateView();
        }
    }
}
