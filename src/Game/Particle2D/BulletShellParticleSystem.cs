/*
 * Configures a particle system that gives one spinning sprite per effect, thrown to the left
 * within a fixed arc, and adds extra downward pull on top of the base class's particle setup.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies.Game.Particle2D
{
    public class BulletShellParticleSystem : ParticleSystem2D
    {
        public BulletShellParticleSystem(ZombiesMain game, int howManyEffects)
            : base(game, howManyEffects)
        {


        }

        protected override void InitializeConstants()
        {
            textureFilename = "Sprites\\bullet_shell";

            minInitialSpeed = 120;
            maxInitialSpeed = 250;

            minAcceleration = 0;
            maxAcceleration = 0;

            minLifetime = 2.0f;
            maxLifetime = 3.0f;

            minScale = 0.3f;
            maxScale = 0.3f;

            //we will have only one particle per effect
            minNumParticles = 1;
            maxNumParticles = 1;

            //can rotate in either direction
            minRotationSpeed = -MathHelper.PiOver2;
            maxRotationSpeed = MathHelper.PiOver2;


            spriteBlendMode = BlendState.AlphaBlend;

        }

        protected override Vector2 PickRandomDirection()
        {
            // The arc runs from 95 to 225 degrees, and cosine is negative over all of it, so with
            // Y negated below, 95 points almost straight up, 180 points straight left and 225
            // points down-left.
            float angle = ZombiesMain.RandomBetween(MathHelper.ToRadians(95),
                                           MathHelper.ToRadians(225));

            Vector2 range = Vector2.Zero;
            range.X = (float)Math.Cos(angle);
            // The sign is flipped because screen Y grows downward, so a positive sine points up.
            range.Y = -(float)Math.Sin(angle);
            return range;
        }

        protected override void InitializeParticle(Particle p, Vector2 where)
        {
            // Base setup runs first so that the pull added next builds on it rather than being
            // overwritten; subtracting a value between -220 and -180 adds 180 to 220 to Y.
            base.InitializeParticle(p, where);

            //increment the power of gravity
            p.Acceleration.Y -= ZombiesMain.RandomBetween(-180, -220);
        }



    }
}
