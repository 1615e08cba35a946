/*
 * A pool of 2D sprite particles for screen effects, drawn with the game's sprite batch. Each
 * subclass sets the constants in InitializeConstants; AddParticles starts one effect of
 * minNumParticles to maxNumParticles particles at a screen point, each thrown in a direction from
 * PickRandomDirection, and a particle fades out over its lifetime. An effect finds no particles
 * when all of them are in flight.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies.Game.Particle2D
{
    public abstract class ParticleSystem2D
    {
        ZombiesMain game;
        int howManyEffects;

        Texture2D texture;
        Vector2 origin;
        Particle[] particles;
        Queue<Particle> freeParticles;

        // Set by each subclass in InitializeConstants.
        protected string textureFilename;
        protected float minInitialSpeed;
        protected float maxInitialSpeed;
        protected float minAcceleration;
        protected float maxAcceleration;
        protected float minLifetime;
        protected float maxLifetime;
        protected float minScale;
        protected float maxScale;
        protected int minNumParticles;
        protected int maxNumParticles;
        protected float minRotationSpeed;
        protected float maxRotationSpeed;
        protected BlendState spriteBlendMode;

        /// <summary>
        /// howManyEffects is how many effects can be in flight at once.
        /// </summary>
        protected ParticleSystem2D(ZombiesMain game, int howManyEffects)
        {
            this.game = game;
            this.howManyEffects = howManyEffects;
        }

        protected abstract void InitializeConstants();

        public void Initialize()
        {
            InitializeConstants();
            particles = new Particle[howManyEffects * maxNumParticles];
            freeParticles = new Queue<Particle>(particles.Length);
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i] = new Particle();
                freeParticles.Enqueue(particles[i]);
            }
        }

        public void LoadContent()
        {
            texture = game.Content.Load<Texture2D>(textureFilename);
            origin = new Vector2(texture.Width / 2, texture.Height / 2);
        }

        public void AddParticles(Vector2 where)
        {
            int numParticles = ZombiesMain.Random.Next(minNumParticles, maxNumParticles + 1);
            for (int i = 0; i < numParticles && freeParticles.Count > 0; i++)
            {
                InitializeParticle(freeParticles.Dequeue(), where);
            }
        }

        /// <summary>
        /// A random direction on the unit circle.
        /// </summary>
        protected virtual Vector2 PickRandomDirection()
        {
            float angle = ZombiesMain.RandomBetween(0, MathHelper.TwoPi);
            return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }

        protected virtual void InitializeParticle(Particle p, Vector2 where)
        {
            Vector2 direction = PickRandomDirection();
            float velocity = ZombiesMain.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = ZombiesMain.RandomBetween(minAcceleration, maxAcceleration);
            p.Initialize(where, velocity * direction, acceleration * direction,
                ZombiesMain.RandomBetween(minLifetime, maxLifetime),
                ZombiesMain.RandomBetween(minScale, maxScale),
                ZombiesMain.RandomBetween(minRotationSpeed, maxRotationSpeed));
        }

        public void Update(float dt)
        {
            foreach (Particle p in particles)
            {
                if (p.isActive())
                {
                    p.Update(dt);
                    if (!p.isActive())
                        freeParticles.Enqueue(p);
                }
            }
        }

        public void Draw(float dt)
        {
            SpriteBatch spriteBatch = game.SpriteBatch;
            spriteBatch.Begin(SpriteSortMode.Deferred, spriteBlendMode);
            foreach (Particle p in particles)
            {
                if (!p.isActive())
                    continue;
                float alpha = 1 - p.TimeSinceStart / p.Lifetime;
                spriteBatch.Draw(texture, p.Position, null, Color.White * alpha, p.Rotation, origin, p.Scale, SpriteEffects.None, 0);
            }
            spriteBatch.End();
        }
    }
}
