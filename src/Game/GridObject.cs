using Microsoft.Xna.Framework;

namespace Zombies.Game
{
    public class GridObject
    {
        /// <summary>
        /// Stores the current chunk of terrain xyReference location
        /// </summary>
        public Vector3 TerrainToGridReference;
        public byte occupancy;

        public GridObject(Vector3 terrainRef, byte occupancy)
        {
            TerrainToGridReference = terrainRef;
            this.occupancy = occupancy;
        }
    }
}
