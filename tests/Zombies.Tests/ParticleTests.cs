/*
 * Drives the blood particle system by hand, with chosen elapsed times, to check its capacity and
 * when its particles expire.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;
using Zombies.Game.Particle3D;
using Zombies.Game.Particle3D.Custom;

namespace Zombies.Tests
{
    [Collection("Game")]
    public class ParticleTests
    {
        ZombiesMain game;

        public ParticleTests(GameFixture fixture)
        {
            game = fixture.Game;
        }

        [Fact]
        public void ParticlesStopAtCapacityAndRetireAtTheEndOfTheirLife()
        {
            // Blood lives 1 to 1.5 seconds, at most 200 at once.
            ParticleSystem3D blood = new BloodParticleSystem(game, game.Content);
            blood.Initialize();
            blood.LoadContent();

            for (int i = 0; i < 250; i++)
                blood.AddParticle(Vector3.Zero, Vector3.UnitX);
            // The 50 adds past capacity are dropped, not queued.
            Assert.Equal(200, blood.ParticleCount);

            blood.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(.9)));
            // At 0.9 seconds no particle has reached even the shortest life, so all 200 remain.
            Assert.Equal(200, blood.ParticleCount);
            blood.SetCamera(Matrix.CreateLookAt(new Vector3(0, 10, 10), Vector3.Zero, Vector3.Up), Matrix.CreatePerspectiveFieldOfView(1, 1.6f, 1, 100));
            blood.Draw();

            blood.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(.65)));
            // A further 0.65 seconds brings the total to 1.55, past the longest life, so every
            // particle is gone.
            Assert.Equal(0, blood.ParticleCount);
        }
    }
}
