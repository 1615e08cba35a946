/*
 * Holds a rectangular wall as four edge values, set once in the constructor and read through
 * accessors, plus a public color that defaults to gray.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies
{
    public class Wall
    {
        private int m_top;
        private int m_bot;
        private int m_right;
        private int m_left;

        public Color m_color = Color.Gray;

        public int top()
        {
            return m_top;
        }
        public int bottom()
        {
            return m_bot;
        }
        public int left()
        {
            return m_left;
        }
        public int right()
        {
            return m_right;
        }
        /// <summary>
        /// Arguments come in the order top, bottom, left, right, which differs from the field
        /// order; the edges are stored unchecked.
        /// </summary>
        public Wall(int top, int bot, int left, int right)
        {
            this.m_top = top;
            this.m_bot = bot;
            this.m_left = left;
            this.m_right = right;
        }
    }
}
