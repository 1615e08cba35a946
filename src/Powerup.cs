using System;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies
{
    class Powerup
    {
        public Texture2D tex; //The Powerup's Texture

        public int m_x, m_y; //x and y coords
        public int m_type; //Type Of Powerup

        public int x()
        {
            return m_x;
        }
        
        public int y()
        {
            return m_y;
        }

        public int type()
        {
            return m_type;
        }

        /// <summary>
        /// Each instance seeds its own Random from a new Guid, so pick-ups created together do not
        /// share a seed.
        /// </summary>
        public Random random = new Random(Guid.NewGuid().GetHashCode());

        public Powerup()
        {
            // NextDouble is in [0, 1), so x falls in 50..749 and y in 50..549.
            m_x = (int)(random.NextDouble() * 700) + 50;
            m_y = (int)(random.NextDouble() * 500) + 50;
            // Truncation gives a kind of 1, 2 or 3.
            m_type = (int)(random.NextDouble() * 3 + 1);
        }

        public Powerup(int x, int y)
        {
            m_x = x;
            m_y = y;
            // Gives a kind from 1 to 10.
            m_type = (int)(random.NextDouble() * 10 + 1);
        }

        public Powerup(int x, int y, int type)
        {
            m_x = x;
            m_y = y;
            m_type = type;
        }
    }
}
