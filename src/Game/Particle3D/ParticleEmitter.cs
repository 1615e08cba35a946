using System;
using Microsoft.Xna.Framework;

namespace Zombies.Game.Particle3D
{
    // This component makes the specified particle system emit particles at a constant rate.
    public class ParticleEmitter
    {
        ParticleSystem3D particleSystem;

        float timeBetweenParticles;
        Vector3 previousPosition;
        float timeLeftOver;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ParticleEmitter(ParticleSystem3D particleSystem, float particlesPerSecond, Vector3 initialPosition)
        {
            this.particleSystem = particleSystem;

            this.timeBetweenParticles = 1.0f / particlesPerSecond;
            this.previousPosition = initialPosition;
        }

        /// <summary>
        /// Since this object doesn't derive from GameComponent, we don't get
        /// Update called automatically. The owner must call this instead.
        /// </summary>
        public void Update(GameTime gameTime, Vector3 newPosition)
        {
            if (gameTime == null)
                throw new ArgumentNullException("gameTime");

            // Work out how much time has passed since the previous update.
            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (elapsedTime > 0)
            {
                // Work out the effective velocity using the distance we have travelled since last frame.
                Vector3 velocity = (newPosition - this.previousPosition) / elapsedTime;

                // If we had any time left over that we haven't yet used,
                // add that onto the current elapsed time.
                float timeToSpend = this.timeLeftOver + elapsedTime;

                // Counter for looping over the time interval.
                float currentTime = -this.timeLeftOver;

                // Create particles as long as we have a big enough time interval.
                while (timeToSpend > this.timeBetweenParticles)
                {
                    currentTime += this.timeBetweenParticles;
                    timeToSpend -= this.timeBetweenParticles;

                    // Work out the optimal position for this particle. This will produce
                    // evenly spaced particles regardless of the object speed, particle 
                    // creation frequency, or game update rate.
                    float mu = currentTime / elapsedTime;

                    Vector3 position = Vector3.Lerp(previousPosition, newPosition, mu);

                    this.particleSystem.AddParticle(position, velocity);
                }

                // Store any time we didn't use, so it can be part of the next update.
                this.timeLeftOver = timeToSpend;
            }

            // Store the current position, so we can work out
            // the effective velocity on the next update.
            this.previousPosition = newPosition;
        }
    }
}
