/*
 * Tracks which cells of a width by height grid are blocked, using 0 for free and 1 for occupied.
 * Entities mark or clear the square of cells under their bounding sphere, with world X as the
 * column and the absolute value of Z as the row. IsOccupied answers lookups and treats cells
 * outside the grid as blocked.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies.Game
{
    public class LevelGrid
    {
        private byte[,] grid;
        private int width;
        private int height;

        public LevelGrid(int width, int height)
        {
            grid = new byte[width, height];
            this.width = width;
            this.height = height;

            Initialize();
        }

        public void Initialize()
        {
            for (int i = 0; i < grid.GetLength(0); i++)
            {
                for (int j = 0; j < grid.GetLength(1); j++)
                {
                    grid[i, j] = 0;
                }
            }
        }

        public void RegisterGameObject(BaseGameEntity obj)
        {
            int x = (int)(obj.BoundingSphere.Center.X - obj.BoundingSphere.Radius);
            int y = (int)(System.Math.Abs(obj.BoundingSphere.Center.Z) - obj.BoundingSphere.Radius);

            // The cast binds before the multiply, so the radius is truncated first. A centre of
            // (10.7, -20.3) with radius 1.5 gives x = 9, y = 18, w = 11 and h = 20, which marks
            // columns 9..10 and rows 18..19.
            int w = x + (int)obj.BoundingSphere.Radius * 2;
            int h = y + (int)obj.BoundingSphere.Radius * 2;

            for (int i = System.Math.Max(x, 0); i < System.Math.Min(w, width); i++)
            {
                for (int j = System.Math.Max(y, 0); j < System.Math.Min(h, height); j++)
                {
                    grid[i, j] = 1;
                }
            }
        }

        /// <summary>
        /// Cells hold a flag, not a count, so clearing this footprint also frees cells that another
        /// registered object still covers.
        /// </summary>
        public void UnregisterGameObject(BaseGameEntity obj)
        {
            int x = (int)(obj.BoundingSphere.Center.X - obj.BoundingSphere.Radius);
            int y = (int)(System.Math.Abs(obj.BoundingSphere.Center.Z) - obj.BoundingSphere.Radius);

            int w = x + (int)obj.BoundingSphere.Radius * 2;
            int h = y + (int)obj.BoundingSphere.Radius * 2;

            for (int i = System.Math.Max(x, 0); i < System.Math.Min(w, width); i++)
            {
                for (int j = System.Math.Max(y, 0); j < System.Math.Min(h, height); j++)
                {
                    grid[i, j] = 0;
                }
            }
        }

        public bool IsOccupied(int x, int y)
        {
            if (x < 0 || x >= width || y < 0 || y >= height)
            {
                return true;
            }

            return grid[x, y] != 0;
        }
    }
}
