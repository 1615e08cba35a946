/*
 * The values a 3D particle system is built from. Each custom system fills them in its
 * InitializeSettings; what it leaves alone keeps the default here.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies.Game.Particle3D
{
    public class ParticleSettings
    {
        public string TextureName = null;

        /// <summary>
        /// Particles alive at once; AddParticle drops new ones past this.
        /// </summary>
        public int MaxParticles = 100;

        /// <summary>
        /// A particle's life, lengthened for each particle by up to DurationRandomness times.
        /// </summary>
        public TimeSpan Duration = TimeSpan.FromSeconds(1);
        public float DurationRandomness = 0;

        /// <summary>
        /// Share of the velocity passed to AddParticle that the particle keeps.
        /// </summary>
        public float EmitterVelocitySensitivity = 1;

        /// <summary>
        /// Added to each particle's velocity: a horizontal speed in a random direction, and a
        /// vertical one.
        /// </summary>
        public float MinHorizontalVelocity = 0;
        public float MaxHorizontalVelocity = 0;
        public float MinVerticalVelocity = 0;
        public float MaxVerticalVelocity = 0;

        public Vector3 Gravity = Vector3.Zero;

        public Color MinColor = Color.White;
        public Color MaxColor = Color.White;

        /// <summary>
        /// Radians a second.
        /// </summary>
        public float MinRotateSpeed = 0;
        public float MaxRotateSpeed = 0;

        /// <summary>
        /// World units across, at birth and at the end of life.
        /// </summary>
        public float MinStartSize = 1;
        public float MaxStartSize = 1;
        public float MinEndSize = 1;
        public float MaxEndSize = 1;

        public Blend SourceBlend = Blend.SourceAlpha;
        public Blend DestinationBlend = Blend.InverseSourceAlpha;
    }
}
