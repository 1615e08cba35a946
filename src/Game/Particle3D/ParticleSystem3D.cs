/*
 * A 3D particle system, simulated on the CPU: each particle is a ParticleVertex holding where
 * and when it was born, its velocity and four random bytes that pick its life, sizes, spin and
 * colour within the settings' ranges. Its place at any time follows from those and gravity, so
 * Update only advances the clock and retires particles at the end of their life. Draw turns
 * each one into a quad facing the camera, drawn with BasicEffect.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies.Game.Particle3D
{
    public abstract class ParticleSystem3D
    {
        ZombiesMain game;
        ContentManager content;
        ParticleSettings settings = new ParticleSettings();

        List<ParticleVertex> particles;
        /// <summary>
        /// Seconds since the system started; particles are born at its current value.
        /// </summary>
        float currentTime;

        BasicEffect effect;
        BlendState blendState;
        VertexPositionColorTexture[] vertices;
        short[] indices;
        Matrix view = Matrix.Identity;
        Matrix projection = Matrix.Identity;

        protected ParticleSystem3D(ZombiesMain game, ContentManager content)
        {
            this.game = game;
            this.content = content;
        }

        /// <summary>
        /// Each custom system sets its texture, capacity and ranges here.
        /// </summary>
        protected abstract void InitializeSettings(ParticleSettings settings);

        public void Initialize()
        {
            InitializeSettings(settings);
            particles = new List<ParticleVertex>(settings.MaxParticles);
            vertices = new VertexPositionColorTexture[settings.MaxParticles * 4];
            indices = new short[settings.MaxParticles * 6];
            for (int i = 0; i < settings.MaxParticles; i++)
            {
                indices[i * 6] = (short)(i * 4);
                indices[i * 6 + 1] = (short)(i * 4 + 1);
                indices[i * 6 + 2] = (short)(i * 4 + 2);
                indices[i * 6 + 3] = (short)(i * 4);
                indices[i * 6 + 4] = (short)(i * 4 + 2);
                indices[i * 6 + 5] = (short)(i * 4 + 3);
            }
        }

        public void LoadContent()
        {
            effect = new BasicEffect(game.GraphicsDevice);
            effect.TextureEnabled = true;
            effect.VertexColorEnabled = true;
            effect.Texture = content.Load<Texture2D>(settings.TextureName);
            blendState = new BlendState();
            blendState.ColorSourceBlend = settings.SourceBlend;
            blendState.AlphaSourceBlend = settings.SourceBlend;
            blendState.ColorDestinationBlend = settings.DestinationBlend;
            blendState.AlphaDestinationBlend = settings.DestinationBlend;
        }

        public void Update(GameTime gameTime)
        {
            currentTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
            particles.RemoveAll(particle => NormalizedAge(particle) >= 1);
        }

        /// <summary>
        /// Adds one particle at position; it keeps the settings' share of velocity, plus the
        /// settings' random horizontal and vertical speeds. Nothing is added at capacity.
        /// </summary>
        public void AddParticle(Vector3 position, Vector3 velocity)
        {
            if (particles.Count >= settings.MaxParticles)
                return;

            velocity *= settings.EmitterVelocitySensitivity;
            float horizontal = MathHelper.Lerp(settings.MinHorizontalVelocity, settings.MaxHorizontalVelocity, (float)ZombiesMain.Random.NextDouble());
            double angle = ZombiesMain.Random.NextDouble() * Math.PI * 2;
            velocity.X += horizontal * (float)Math.Cos(angle);
            velocity.Z += horizontal * (float)Math.Sin(angle);
            velocity.Y += MathHelper.Lerp(settings.MinVerticalVelocity, settings.MaxVerticalVelocity, (float)ZombiesMain.Random.NextDouble());

            ParticleVertex particle = new ParticleVertex();
            particle.Position = position;
            particle.Velocity = velocity;
            particle.Random = new Color((byte)ZombiesMain.Random.Next(256), (byte)ZombiesMain.Random.Next(256),
                (byte)ZombiesMain.Random.Next(256), (byte)ZombiesMain.Random.Next(256));
            particle.Time = currentTime;
            particles.Add(particle);
        }

        public void SetCamera(Matrix view, Matrix projection)
        {
            this.view = view;
            this.projection = projection;
        }

        public void Draw()
        {
            if (particles.Count == 0)
                return;

            Matrix cameraWorld = Matrix.Invert(view);
            for (int i = 0; i < particles.Count; i++)
            {
                ParticleVertex particle = particles[i];
                float age = currentTime - particle.Time;
                float normalizedAge = NormalizedAge(particle);
                Vector4 random = particle.Random.ToVector4();

                Vector3 center = particle.Position + particle.Velocity * age + settings.Gravity * (age * age / 2);
                float size = MathHelper.Lerp(MathHelper.Lerp(settings.MinStartSize, settings.MaxStartSize, random.Y),
                    MathHelper.Lerp(settings.MinEndSize, settings.MaxEndSize, random.Z), normalizedAge);
                float rotation = MathHelper.Lerp(settings.MinRotateSpeed, settings.MaxRotateSpeed, random.W) * age;
                Color color = Color.Lerp(settings.MinColor, settings.MaxColor, random.W) * (1 - normalizedAge);

                float cos = (float)Math.Cos(rotation) * size / 2;
                float sin = (float)Math.Sin(rotation) * size / 2;
                Vector3 right = cameraWorld.Right * cos + cameraWorld.Up * sin;
                Vector3 up = cameraWorld.Up * cos - cameraWorld.Right * sin;
                vertices[i * 4] = new VertexPositionColorTexture(center - right + up, color, new Vector2(0, 0));
                vertices[i * 4 + 1] = new VertexPositionColorTexture(center + right + up, color, new Vector2(1, 0));
                vertices[i * 4 + 2] = new VertexPositionColorTexture(center + right - up, color, new Vector2(1, 1));
                vertices[i * 4 + 3] = new VertexPositionColorTexture(center - right - up, color, new Vector2(0, 1));
            }

            GraphicsDevice device = game.GraphicsDevice;
            device.BlendState = blendState;
            device.DepthStencilState = DepthStencilState.DepthRead;
            effect.World = Matrix.Identity;
            effect.View = view;
            effect.Projection = projection;
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();
                device.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, vertices, 0, particles.Count * 4, indices, 0, particles.Count * 2);
            }
        }

        /// <summary>
        /// 0 at birth, 1 at the end of the particle's life.
        /// </summary>
        float NormalizedAge(ParticleVertex particle)
        {
            float duration = (float)settings.Duration.TotalSeconds * (1 + settings.DurationRandomness * particle.Random.R / 255f);
            return (currentTime - particle.Time) / duration;
        }

        internal int ParticleCount { get { return particles.Count; } }
    }
}
