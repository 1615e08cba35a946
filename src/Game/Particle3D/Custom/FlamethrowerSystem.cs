/*
 * Supplies the flamethrower particle settings to the ParticleSystem3D base through the
 * InitializeSettings override, using the fire sprite and up to 500 particles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Zombies.Game.Particle3D.Custom
{
    /// <summary>
    /// Custom particle system for a flamethrower effect.
    /// </summary>
    class FlamethrowerSystem : ParticleSystem3D
    {
        public FlamethrowerSystem(ZombiesMain game, ContentManager content)
            : base(game, content)
        {

        }
        /// <summary>
        /// Sets the particle system settings
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Sprites\fire";

            settings.MaxParticles = 500;

            settings.EmitterVelocitySensitivity = 0.5f;

            // Every particle lives exactly one second, since duration randomness is zero.
            settings.Duration = TimeSpan.FromSeconds(1);
            settings.DurationRandomness = 0;

            // Both velocity ranges are zero, so an EmitterVelocitySensitivity of 0.5 is the only
            // velocity setting that is not zero.
            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.MinColor = Color.White;
            settings.MaxColor = Color.Orange;

            settings.MinRotateSpeed = -1;
            settings.MaxRotateSpeed = 1;

            // Fixed sizes make each particle grow from 1 to 20, twenty times its start size.
            settings.MinStartSize = 1;
            settings.MaxStartSize = 1;

            settings.MinEndSize = 20;
            settings.MaxEndSize = 20;
        }
    }
}
