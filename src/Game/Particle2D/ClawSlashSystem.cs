/*
 * Shows one slash sprite per effect at six times texture size that drifts at 120–250 units per
 * second with no acceleration for only 0.3–0.4 seconds; direction and particle setup are inherited
 * unchanged.
 */
using Microsoft.Xna.Framework.Graphics;

namespace Zombies.Game.Particle2D
{
    public class ClawSlashSystem : ParticleSystem2D
    {
        public ClawSlashSystem(ZombiesMain game, int howManyEffects) : base(game, howManyEffects) { }
        protected override void InitializeConstants()
        {
            textureFilename = "Sprites\\claws_slash";
            minInitialSpeed = 120.0f;
            maxInitialSpeed = 250.0f;

            minAcceleration = 0.0f;
            maxAcceleration = 0.0f;

            minLifetime = 0.30f;
            maxLifetime = 0.40f;

            minScale = 6.0f;
            maxScale = 6.0f;

            minNumParticles = 1;
            maxNumParticles = 1;

            spriteBlendMode = BlendState.AlphaBlend;
        }
    }
}
