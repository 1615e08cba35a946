/*
 * Configures a red burst of blood for an exploding zombie: particles thrown outward and upward,
 * falling back under gravity, growing from 5–10 to 20–40 over about a second.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using System;

namespace Zombies.Game.Particle3D.Custom
{
    class BloodExplosionParticleSystem : ParticleSystem3D
    {
        public BloodExplosionParticleSystem(ZombiesMain game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Sprites\blood";

            settings.MaxParticles = 200;

            settings.Duration = TimeSpan.FromSeconds(1);
            // NormalizedAge stretches each life by up to half, using the particle's R byte: a byte
            // of 255 gives 1 × 1.5 = 1.5 seconds.
            settings.DurationRandomness = 0.5f;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinHorizontalVelocity = 2f;
            settings.MaxHorizontalVelocity = 8f;

            settings.MinVerticalVelocity = 2f;
            settings.MaxVerticalVelocity = 6f;

            // A particle thrown up at 6 rises for 6 / 10 = 0.6 seconds, reaching 6 × 0.6 − 10 ×
            // 0.36 / 2 = 1.8 units.
            settings.Gravity = new Vector3(0, -10, 0);

            // Draw picks the shade with the W byte that also picks spin speed, then scales the
            // colour by 1 minus the normalized age.
            settings.MinColor = Color.DarkRed;
            settings.MaxColor = Color.Red;

            settings.MinStartSize = 5;
            settings.MaxStartSize = 10;

            settings.MinEndSize = 20;
            settings.MaxEndSize = 40;
        }
    }
}
