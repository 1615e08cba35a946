/*
 * Draws one world-space line segment with a BasicEffect that is created on first use and shared
 * through static fields, reusing a two-vertex array; each call sets the colour and camera
 * matrices, then draws one line per effect pass.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies.Game.Graphics {
    /// <summary>
    /// Draws a ray from <paramref name="ray.Position"/> to <paramref name="ray.Position"/> + <paramref name="ray.Direction"/> * length.
    /// </summary>
    class RenderRay 
    {
        private static VertexDeclaration vertDecl;
        private static BasicEffect effect;

        private static VertexPositionColor[] verts = new VertexPositionColor[2];

        public static void Render(Ray ray, float length, GraphicsDevice graphicsDevice, Matrix view, Matrix projection, Color color)
        {
            // Built once with the first call's device; later calls reuse it whatever device they
            // pass.
            if (effect == null)
            {
                effect = new BasicEffect(graphicsDevice);
                // With vertex colours off, the White vertex colour is ignored, and DiffuseColor
                // and Alpha set the line colour instead.
                effect.VertexColorEnabled = false;
                effect.LightingEnabled = false;
                vertDecl = VertexPositionColor.VertexDeclaration;
            }

            verts[0] = new VertexPositionColor(ray.Position, Color.White);
            verts[1] = new VertexPositionColor(ray.Position + ray.Direction * length, Color.White);

            effect.DiffuseColor = color.ToVector3();
            // Maps the byte alpha to 0..1, so A = 128 gives 128 / 255 ≈ 0.502.
            effect.Alpha = (float)color.A / 255;

            effect.World = Matrix.Identity;
            effect.View = view;
            effect.Projection = projection;

            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();

                graphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, verts, 0, 1);
                effect.World = Matrix.Invert(Matrix.CreateLookAt(verts[1].Position, verts[0].Position, ray.Direction == Vector3.Up ? Vector3.Left : Vector3.Up));
            }
        }
    }
}
