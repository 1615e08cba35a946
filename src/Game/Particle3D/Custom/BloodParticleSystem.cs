/*
 * Sets up a blood-spray particle system by overriding InitializeSettings to fill in the base
 * ParticleSystem3D's texture, capacity, lifetime, motion, color, rotation and size ranges. The
 * constructor only passes its arguments to the base class.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Zombies.Game.Particle3D.Custom
{
    //Needs an override of the base class setup function.
    class BloodParticleSystem: ParticleSystem3D
    {

        public BloodParticleSystem(ZombiesMain game, ContentManager content)
            : base(game, content)
        {

        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Sprites\blood";

            // Larger blood spray.
            settings.MaxParticles = 200;

            // Only a tenth of the emitter's velocity is carried into new particles.
            settings.EmitterVelocitySensitivity = 0.1f;

            // Short lived, no fade
            settings.Duration = TimeSpan.FromSeconds(1);
            settings.DurationRandomness = 0.5f;
            settings.MinHorizontalVelocity = -5;
            settings.MaxHorizontalVelocity = 5;

            // With zero vertical velocity, the spray spreads only sideways, between -5 and 5.
            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;
            settings.MinColor = Color.DarkGray;
            settings.MaxColor = Color.Gray;
            settings.MinRotateSpeed = -1.0f;
            settings.MaxRotateSpeed = 1.0f;
            // Particles grow over their life, from 5–10 at the start to 10–20 at the end.
            settings.MinStartSize = 5;
            settings.MaxStartSize = 10;
            settings.MinEndSize = 10;
            settings.MaxEndSize = 20;
        }
    }
}
