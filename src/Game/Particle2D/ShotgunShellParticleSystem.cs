/*
 * Spawns one spinning shell sprite per effect at 300–350 units per second. Its angle is picked by
 * the override below, and each particle gets extra vertical acceleration so it arcs downward
 * during its 3–4 second life.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies.Game.Particle2D
{
    public class ShotgunShellParticleSystem : ParticleSystem2D
    {
        public ShotgunShellParticleSystem(ZombiesMain game, int howManyEffects) : base(game, howManyEffects) { }

        protected override void InitializeConstants()
        {
            textureFilename = "Sprites\\shotgun_shell";
            minInitialSpeed = 300.0f;
            maxInitialSpeed = 350.0f;
            minAcceleration = 0.0f;
            maxAcceleration = 0.0f;
            minLifetime = 3.0f;
            maxLifetime = 4.0f;
            minScale = 0.6f;
            maxScale = 0.6f;
            minNumParticles = 1;
            maxNumParticles = 1;
            minRotationSpeed = -MathHelper.PiOver2;
            maxRotationSpeed = MathHelper.PiOver2;
            spriteBlendMode = BlendState.AlphaBlend;
        }

        protected override Vector2 PickRandomDirection()
        {
            // Between 95 and 160 degrees the cosine is always negative, so the X component always
            // points left.
            float angle = ZombiesMain.RandomBetween(MathHelper.ToRadians(95), MathHelper.ToRadians(160));

            Vector2 dir = Vector2.Zero;
            dir.X = (float) Math.Cos(angle);
            // Y is negated because screen Y grows downward; at 120 degrees this gives about (-0.5,
            // -0.87).
            dir.Y = -(float) Math.Sin(angle);
            return dir;
        }

        protected override void InitializeParticle(Particle p, Vector2 where)
        {
 	        base.InitializeParticle(p, where);

            // add additional gravity to shell particles (negative)
            p.Acceleration.Y -= ZombiesMain.RandomBetween(-200.0f, -220.0f);
        }
    }
}
