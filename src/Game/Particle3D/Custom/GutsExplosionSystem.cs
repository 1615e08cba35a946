/*
 * Configures a green explosion burst. Particles fly outward fast, rise under an upward gravity
 * vector, and grow from 10–20 to 50–100 over about a second.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using System;

namespace Zombies.Game.Particle3D.Custom
{
    class GutsExplosionSystem : ParticleSystem3D
    {
        public GutsExplosionSystem(ZombiesMain game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Sprites\explosion_green";

            settings.MaxParticles = 500;

            settings.Duration = TimeSpan.FromSeconds(1);

            settings.DurationRandomness = 0.5f;

            settings.MaxRotateSpeed = 3;
            settings.MinRotateSpeed = -3;


            settings.MinHorizontalVelocity = 2f;
            settings.MaxHorizontalVelocity = 10f;

            settings.MinVerticalVelocity = 0.0f;
            settings.MaxVerticalVelocity = 2.0f;

            // Gravity points up at +5 on Y, so particles rise rather than fall.
            settings.Gravity = new Vector3(0, 5, 0);

            // Min and max colour are both white, so colour is not randomised and the texture's own
            // colour shows.
            settings.MinColor = new Color(255, 255, 255);
            settings.MaxColor = new Color(255, 255, 255);

            settings.MinStartSize = 10;
            settings.MaxStartSize = 20;

            settings.MinEndSize = 50;
            settings.MaxEndSize = 100;

            // Use particle blend.
            settings.SourceBlend = Blend.SourceAlpha;
            // With the destination at One, the source colour is added on top of what is already
            // drawn, so overlapping particles brighten.
            settings.DestinationBlend = Blend.One;
        }
    }
}
