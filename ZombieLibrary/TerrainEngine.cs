/*
 * Turns a height-map texture into chunked ground meshes and draws the chunks in view. BuildTerrain
 * must run first: it fills heights from each pixel's red channel, then splits the grid into chunks
 * of up to 33 by 33 vertices. Each chunk gets a vertex buffer, a 16-bit index buffer, a triangle
 * count and a bounding box, all kept at the same index of four arrays. DrawTerrain sets device and
 * effect state, then draws only the chunks whose box meets the camera's frustum.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ZombieLibrary
{
    /// <summary>
    /// A height-mapped ground grid: one vertex a height-map pixel, over X 0..width and
    /// Z 0..-height, the cells the level grid uses. It is the first 3D draw of every frame, so
    /// it sets the device states that sprite batches change.
    /// </summary>
    public class TerrainEngine
    {
        /// <summary>
        /// Height of a white height-map pixel; black is 0.
        /// </summary>
        public const float HeightScale = 2f;
        /// <summary>
        /// Cells that one repeat of the ground texture covers.
        /// </summary>
        const float TextureCells = 8f;

        /// <summary>
        /// Cells along each side of one chunk; chunks outside the camera's view are not drawn.
        /// </summary>
        const int ChunkCells = 32;

        Game game;
        /// <summary>
        /// Indexed [pixel column, pixel row]; values run 0..HeightScale, and row z sits at world Z
        /// = -z. It is internal so the Zombies.Tests assembly can read it.
        /// </summary>
        internal float[,] heights;
        VertexBuffer[] chunks;
        IndexBuffer[] chunkIndices;
        int[] chunkTriangles;
        BoundingBox[] chunkBounds;

        public TerrainEngine(Game game)
        {
            this.game = game;
        }

        public void BuildTerrain(Texture2D heightMap)
        {
            int width = heightMap.Width;
            int height = heightMap.Height;
            // GetData fills pixels row by row, so pixel (x, z) is at x + z * width.
            Color[] pixels = new Color[width * height];
            heightMap.GetData(pixels);
            heights = new float[width, height];
            for (int z = 0; z < height; z++)
                for (int x = 0; x < width; x++)
                    heights[x, z] = pixels[x + z * width].R / 255f * HeightScale;

            // Chunks share their edge vertices with the next chunk.
            int across = (width - 2) / ChunkCells + 1;
            // Subtracting 2 keeps a last chunk from having a single vertex column. For example, a
            // 230-wide map gives 228 / 32 + 1 = 8 chunks across, and the last one starts at X 224
            // with 230 − 224 = 6 columns.
            int down = (height - 2) / ChunkCells + 1;
            chunks = new VertexBuffer[across * down];
            chunkIndices = new IndexBuffer[chunks.Length];
            chunkTriangles = new int[chunks.Length];
            chunkBounds = new BoundingBox[chunks.Length];
            for (int c = 0; c < chunks.Length; c++)
            {
                int firstX = c % across * ChunkCells;
                int firstZ = c / across * ChunkCells;
                int columns = Math.Min(ChunkCells + 1, width - firstX);
                int rows = Math.Min(ChunkCells + 1, height - firstZ);

                // Texture coordinates pass 1 every eight cells; the LinearWrap sampler set in
                // DrawTerrain makes the ground texture repeat.
                VertexPositionTexture[] vertices = new VertexPositionTexture[columns * rows];
                for (int z = 0; z < rows; z++)
                    for (int x = 0; x < columns; x++)
                        vertices[x + z * columns] = new VertexPositionTexture(
                            new Vector3(firstX + x, heights[firstX + x, firstZ + z], -(firstZ + z)),
                            new Vector2((firstX + x) / TextureCells, (firstZ + z) / TextureCells));

                // Each cell takes six indices for its two triangles. A chunk has at most 33 × 33 =
                // 1,089 vertices, so each index fits a short, which a whole 230 × 230 map of
                // 52,900 vertices would not.
                short[] indices = new short[(columns - 1) * (rows - 1) * 6];
                int i = 0;
                for (int z = 0; z < rows - 1; z++)
                    for (int x = 0; x < columns - 1; x++)
                    {
                        short corner = (short)(x + z * columns);
                        indices[i++] = corner;
                        indices[i++] = (short)(corner + 1);
                        indices[i++] = (short)(corner + columns);
                        indices[i++] = (short)(corner + 1);
                        indices[i++] = (short)(corner + columns + 1);
                        indices[i++] = (short)(corner + columns);
                    }

                chunks[c] = new VertexBuffer(game.GraphicsDevice, VertexPositionTexture.VertexDeclaration, vertices.Length, BufferUsage.WriteOnly);
                chunks[c].SetData(vertices);
                chunkIndices[c] = new IndexBuffer(game.GraphicsDevice, IndexElementSize.SixteenBits, indices.Length, BufferUsage.WriteOnly);
                chunkIndices[c].SetData(indices);
                chunkTriangles[c] = indices.Length / 3;
                // Y runs from 0 to HeightScale, the whole height range, so no raised vertex lies
                // outside the box; Z is negated, so the far row gives the minimum.
                chunkBounds[c] = new BoundingBox(new Vector3(firstX, 0, -(firstZ + rows - 1)), new Vector3(firstX + columns - 1, HeightScale, -firstZ));
            }
        }

        public void DrawTerrain(ref BasicEffect effect, ref Camera camera, GraphicsDevice device, ref Texture2D ground, ref VertexDeclaration vertexDeclaration)
        {
            // CullNone draws both faces of every triangle, so the index order within each cell
            // never hides it.
            device.BlendState = BlendState.Opaque;
            device.DepthStencilState = DepthStencilState.Default;
            device.RasterizerState = RasterizerState.CullNone;
            device.SamplerStates[0] = SamplerState.LinearWrap;

            effect.World = Matrix.Identity;
            effect.View = camera.View;
            effect.Projection = camera.Projection;
            effect.TextureEnabled = true;
            effect.Texture = ground;

            for (int c = 0; c < chunks.Length; c++)
            {
                // The frustum is view × projection, refreshed on every UpdateView; chunks lying
                // wholly outside it are skipped.
                if (!camera.CameraFrustrum.Intersects(chunkBounds[c]))
                    continue;
                device.SetVertexBuffer(chunks[c]);
                device.Indices = chunkIndices[c];
                foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                {
                    pass.Apply();
                    device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, chunkTriangles[c]);
                }
            }
        }
    }
}
