/*
 * Represents one 2D particle with step-by-step motion. Initialize sets its state and a random
 * starting rotation, Update advances velocity, position, rotation and age by a time step, and
 * isActive reports whether age is still below lifetime. Calling Initialize again reuses the
 * instance and resets its age to zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Zombies.Game.Particle2D
{
    public class Particle
    {
        public Vector2 Position;
        public Vector2 Velocity;
        public Vector2 Acceleration;
        float lifetime;
        float timeSinceStart;
        float scale;
        float rotation;
        float rotationSpeed;

        public float Lifetime
        {
            get { return lifetime; }
            set { lifetime = value; }
        }
        public float TimeSinceStart
        {
            get { return timeSinceStart; }
            set { timeSinceStart = value; }
        }
        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }
        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }
        public float RotationSpeed
        {
            get { return rotationSpeed; }
            set { rotationSpeed = value; }
        }
        public bool isActive()
        {
            // A lifetime of zero or less makes the particle inactive at once.
            return TimeSinceStart < Lifetime;
        }

        public void Initialize(Vector2 position, Vector2 velocity, Vector2 acceleration, float lifetime, float scale, float rotationSpeed)
        {

            Position = position;
            Velocity = velocity;
            Acceleration = acceleration;
            Lifetime = lifetime;
            Scale = scale;
            RotationSpeed = rotationSpeed;
            TimeSinceStart = 0f;
            Rotation = ZombiesMain.RandomBetween(0, (float)Math.PI * 2);
        }

        public void Update(float dt)
        {
            // Velocity is updated before position, so acceleration already affects this step's
            // move. From rest with acceleration 10 and dt 0.1, velocity becomes 1 and position
            // moves 0.1.
            Velocity += Acceleration * dt;
            Position += Velocity * dt;
            Rotation += RotationSpeed * dt;
            TimeSinceStart += dt;
        }
    }
}
