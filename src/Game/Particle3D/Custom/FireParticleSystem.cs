/*
 * Configures a 3D particle effect of short-lived sprites that spread outward, rise and swell over
 * about a second, drawn additively.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Zombies.Game.Particle3D.Custom
{
    class FireParticleSystem : ParticleSystem3D
    {
        public FireParticleSystem(ZombiesMain game, ContentManager content)
            : base(game, content)
        { 
        }

        /// <summary>
        /// Fills the settings the base system uses for every particle; every value is fixed, so all
        /// instances look alike.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {

            settings.TextureName = "Sprites\\explosion_green";
            settings.MaxParticles = 500;
            settings.Duration = TimeSpan.FromSeconds(1);
            settings.DurationRandomness = .5f;
            settings.MaxRotateSpeed = 3f;
            settings.MinRotateSpeed = -3f;

            settings.MinHorizontalVelocity = 2f;
            settings.MaxHorizontalVelocity = 10f;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 2;

            // Positive Y gravity accelerates particles upward, so the cloud rises.
            settings.Gravity = new Vector3(0,5,0);
          
            settings.MinColor = new Color(255, 255, 255);
            settings.MaxColor = new Color(255, 255, 255);

            settings.MinStartSize = 10;
            settings.MaxStartSize = 20;

            // End sizes are well above start sizes, so each particle grows several times over its
            // life, for example from 10 to 50.
            settings.MinEndSize = 50;
            settings.MaxEndSize = 100;

            // Choose blending mode.
            settings.SourceBlend = Blend.SourceAlpha;
            // Adding the source colour, weighted by its alpha, onto the destination brightens
            // overlapping particles instead of covering them.
            settings.DestinationBlend = Blend.One;
        }

    }
}
