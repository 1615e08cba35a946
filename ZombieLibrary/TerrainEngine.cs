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

        Game game;
        internal float[,] heights;
        VertexBuffer[] bands;
        IndexBuffer[] bandIndices;
        int[] bandRows;
        int width;

        public TerrainEngine(Game game)
        {
            this.game = game;
        }

        public void BuildTerrain(Texture2D heightMap)
        {
            width = heightMap.Width;
            int height = heightMap.Height;
            Color[] pixels = new Color[width * height];
            heightMap.GetData(pixels);
            heights = new float[width, height];
            for (int z = 0; z < height; z++)
                for (int x = 0; x < width; x++)
                    heights[x, z] = pixels[x + z * width].R / 255f * HeightScale;

            // 16-bit indices and at most 65535 triangles a draw, so the grid goes in bands of rows
            // that share their edge row.
            int rowsPerBand = Math.Min(Math.Min(ushort.MaxValue / width, ushort.MaxValue / (2 * (width - 1)) + 1), height);
            int bandCount = (height - 2) / (rowsPerBand - 1) + 1;
            bands = new VertexBuffer[bandCount];
            bandIndices = new IndexBuffer[bandCount];
            bandRows = new int[bandCount];
            for (int b = 0; b < bandCount; b++)
            {
                int firstRow = b * (rowsPerBand - 1);
                int rows = Math.Min(rowsPerBand, height - firstRow);
                VertexPositionTexture[] vertices = new VertexPositionTexture[width * rows];
                for (int z = 0; z < rows; z++)
                    for (int x = 0; x < width; x++)
                        vertices[x + z * width] = new VertexPositionTexture(
                            new Vector3(x, heights[x, firstRow + z], -(firstRow + z)),
                            new Vector2(x / TextureCells, (firstRow + z) / TextureCells));

                ushort[] indices = new ushort[(width - 1) * (rows - 1) * 6];
                int i = 0;
                for (int z = 0; z < rows - 1; z++)
                    for (int x = 0; x < width - 1; x++)
                    {
                        ushort corner = (ushort)(x + z * width);
                        indices[i++] = corner;
                        indices[i++] = (ushort)(corner + 1);
                        indices[i++] = (ushort)(corner + width);
                        indices[i++] = (ushort)(corner + 1);
                        indices[i++] = (ushort)(corner + width + 1);
                        indices[i++] = (ushort)(corner + width);
                    }

                bands[b] = new VertexBuffer(game.GraphicsDevice, VertexPositionTexture.VertexDeclaration, vertices.Length, BufferUsage.WriteOnly);
                bands[b].SetData(vertices);
                bandIndices[b] = new IndexBuffer(game.GraphicsDevice, IndexElementSize.SixteenBits, indices.Length, BufferUsage.WriteOnly);
                bandIndices[b].SetData(indices);
                bandRows[b] = rows;
            }
        }

        public void DrawTerrain(ref BasicEffect effect, ref Camera camera, GraphicsDevice device, ref Texture2D ground, ref VertexDeclaration vertexDeclaration)
        {
            device.BlendState = BlendState.Opaque;
            device.DepthStencilState = DepthStencilState.Default;
            device.RasterizerState = RasterizerState.CullNone;
            device.SamplerStates[0] = SamplerState.LinearWrap;

            effect.World = Matrix.Identity;
            effect.View = camera.View;
            effect.Projection = camera.Projection;
            effect.TextureEnabled = true;
            effect.Texture = ground;

            for (int b = 0; b < bands.Length; b++)
            {
                device.SetVertexBuffer(bands[b]);
                device.Indices = bandIndices[b];
                foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                {
                    pass.Apply();
                    device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, (width - 1) * (bandRows[b] - 1) * 2);
                }
            }
        }
    }
}
