/*
 * Supplies fixed settings for a particle system of small gray-to-white trail puffs that live about
 * one second. Everything beyond these values comes from ParticleSystem3D.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using System;

namespace Zombies.Game.Particle3D.Custom
{
    internal class BulletTrailParticleSystem : ParticleSystem3D
    {
        public BulletTrailParticleSystem( ZombiesMain game, ContentManager content )
            : base( game, content )
        {
        }

        protected override void InitializeSettings( ParticleSettings settings )
        {
            settings.TextureName = @"Sprites\bullet_trail";

            settings.MaxParticles = 1000;

            settings.Duration = TimeSpan.FromSeconds( 1 );
            settings.DurationRandomness = 0.5f;
            settings.EmitterVelocitySensitivity = 0.1f;

            settings.MinHorizontalVelocity = 0.0f;
            settings.MaxHorizontalVelocity = 1.0f;

            settings.MinVerticalVelocity = -1.0f;
            settings.MaxVerticalVelocity =  1.0f;

            // Colour is chosen between gray and white, so the puffs vary only in brightness.
            settings.MinColor = Color.Gray;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -4;
            settings.MaxRotateSpeed = 4;

            // Puffs start at 0.6–0.8 and end at 1–1.3, so each one grows over its life.
            settings.MinStartSize = 0.6f;
            settings.MaxStartSize = 0.8f;

            settings.MinEndSize = 1f;
            settings.MaxEndSize = 1.3f;
        }
    }
}
