/*
 * Draws the quad for the ground: one flat square at height 0 over the level's cells, X 0..230
 * and Z 0..-230, textured with the ground texture repeated every eight cells. It keeps the
 * camera it is loaded with and reads its view and projection on each draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using ZombieLibrary;

namespace Zombies.Engine
{
    class QuadManager
    {
        private const float SIZE = 230f;
        private const float TEXTURE_CELLS = 8f;

        private Camera camera;
        private BasicEffect effect;
        private VertexPositionTexture[] vertices;
        private short[] indices = { 0, 1, 2, 0, 2, 3 };

        public void LoadContent(ContentManager content, GraphicsDevice graphics, Camera camera)
        {
            this.camera = camera;
            effect = new BasicEffect(graphics);
            effect.TextureEnabled = true;
            effect.Texture = content.Load<Texture2D>(@"Textures\ground");

            float repeats = SIZE / TEXTURE_CELLS;
            vertices = new VertexPositionTexture[]
            {
                new VertexPositionTexture(new Vector3(0, 0, 0), new Vector2(0, 0)),
                new VertexPositionTexture(new Vector3(SIZE, 0, 0), new Vector2(repeats, 0)),
                new VertexPositionTexture(new Vector3(SIZE, 0, -SIZE), new Vector2(repeats, repeats)),
                new VertexPositionTexture(new Vector3(0, 0, -SIZE), new Vector2(0, repeats))
            };
        }

        public void Draw(GraphicsDevice graphics)
        {
            graphics.SamplerStates[0] = SamplerState.LinearWrap;
            effect.World = Matrix.Identity;
            effect.View = camera.View;
            effect.Projection = camera.Projection;
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();
                graphics.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, vertices, 0, 4, indices, 0, 2);
            }
        }
    }
}
