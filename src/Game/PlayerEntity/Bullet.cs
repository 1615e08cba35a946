/*
 * One shot in flight. Each Update moves it by its velocity, leaves a trail when it has a trail
 * system, and tests the stretch it crossed against every living zombie's bounding sphere. The
 * first zombie hit loses the bullet's damage, sprays blood, catches fire when the shot came from
 * the flamethrower, and dies at 0 health; the bullet is then spent, as it is when its lifespan
 * runs out.
 */
using Microsoft.Xna.Framework;

using Zombies.Game.Particle3D;

namespace Zombies.Game.PlayerEntity
{
    internal class Bullet
    {
        private const float TRAIL_PARTICLES_PER_SECOND = 60;
        private const int BLOOD_PARTICLES = 5;

        private ParticleEmitter trailEmitter;
        private ParticleSystem3D bloodSystem;
        private Vector3 currPosition;
        private Vector3 prevPosition;
        private Vector3 velocity;
        private int damage;
        /// <summary>
        /// Seconds left before the bullet is spent.
        /// </summary>
        private float lifespan;

        public Bullet(ParticleSystem3D trailSystem, ParticleSystem3D bloodSystem, Vector3 start, Vector3 velocity, int damage, float lifespan)
        {
            if (trailSystem != null)
                trailEmitter = new ParticleEmitter(trailSystem, TRAIL_PARTICLES_PER_SECOND, start);
            this.bloodSystem = bloodSystem;
            currPosition = start;
            prevPosition = start;
            this.velocity = velocity;
            this.damage = damage;
            this.lifespan = lifespan;
        }

        /// <summary>
        /// Returns false once the bullet is spent. Counts a hit in hits; the kill is counted by
        /// the zombie's Die.
        /// </summary>
        public bool Update(GameTime gameTime, Agent[] zombies, ref int kills, ref int hits, WeaponState weapon)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            lifespan -= elapsed;
            if (lifespan <= 0)
                return false;

            prevPosition = currPosition;
            currPosition += velocity * elapsed;
            if (trailEmitter != null)
                trailEmitter.Update(gameTime, currPosition);

            Ray path = new Ray(prevPosition, Vector3.Normalize(velocity));
            float length = velocity.Length() * elapsed;
            foreach (Agent zombie in zombies)
            {
                if (zombie == null || !zombie.Alive)
                    continue;
                float? distance = path.Intersects(zombie.BoundingSphere);
                if (distance == null || distance > length)
                    continue;

                hits++;
                zombie.Health -= damage;
                for (int i = 0; i < BLOOD_PARTICLES; i++)
                    bloodSystem.AddParticle(currPosition, velocity);
                if (weapon == WeaponState.Flamethrower)
                    zombie.OnFire = true;
                if (zombie.Health <= 0)
                    zombie.Die();
                return false;
            }
            return true;
        }

        public Vector3 GetCurrPosistion()
        {
            return currPosition;
        }

        public Vector3 GetPrevPosistion()
        {
            return prevPosition;
        }
    }
}
