/*
 * Sets up a smoke trail particle system with long-lived, large, blue-grey to white puffs, leaving
 * the rest to ParticleSystem3D.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using System;

namespace Zombies.Game.Particle3D.Custom
{
    internal class ProjectileTrailParticleSystem : ParticleSystem3D
    {
        public ProjectileTrailParticleSystem( ZombiesMain game, ContentManager content )
            : base( game, content )
        {

        }

        protected override void InitializeSettings( ParticleSettings settings )
        {
            settings.TextureName = @"Sprites\smoke";

            settings.MaxParticles = 1000;

            settings.Duration = TimeSpan.FromSeconds( 3 );
            settings.DurationRandomness = 1.5f;
            settings.EmitterVelocitySensitivity = 0.1f;

            settings.MinHorizontalVelocity = 0.0f;
            settings.MaxHorizontalVelocity = 1.0f;

            settings.MinVerticalVelocity = -1.0f;
            settings.MaxVerticalVelocity = 1.0f;

            // Colour ranges from opaque blue-grey (64, 96, 128, 255) to half-transparent white
            // with alpha 128.
            settings.MinColor = new Color( 64, 96, 128, 255 );
            settings.MaxColor = new Color( 255, 255, 255, 128 );

            settings.MinRotateSpeed = -4;
            settings.MaxRotateSpeed = 4;

            // Puffs start at 2–4 and grow to 5–15, several times the size of the bullet trail's
            // puffs.
            settings.MinStartSize = 2f;
            settings.MaxStartSize = 4f;

            settings.MinEndSize = 5f;
            settings.MaxEndSize = 15f;
        }
    }
}
