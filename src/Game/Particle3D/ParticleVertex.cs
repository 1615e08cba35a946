/*
 * Defines the per-vertex layout for 3D particles: position, velocity, a random colour and a time
 * value, packed into 32 bytes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies.Game.Particle3D
{
    internal struct ParticleVertex
    {
        public Vector3 Position;
        public Vector3 Velocity;

        public Color Random;

        public float Time;

        /// <summary>
        /// Offsets follow field order: 12 bytes per Vector3, a 4-byte Color, then a 4-byte float,
        /// totalling SizeInBytes. Velocity travels in the Normal slot and time in TextureCoordinate
        /// 0.
        /// </summary>
        public static readonly VertexElement[] VertexElements =
        {
            new VertexElement( 0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),
            new VertexElement( 12, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0),
            new VertexElement( 24, VertexElementFormat.Color, VertexElementUsage.Color, 0),
            new VertexElement( 28, VertexElementFormat.Single, VertexElementUsage.TextureCoordinate, 0)
        };

        public const int SizeInBytes = 32;
    }

}
