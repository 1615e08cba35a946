/*
 * Models a chasing enemy. Each instance rolls a random speed that also fixes its color and score,
 * then spawns on a random edge of the given viewport. On each move call it steps along its current
 * heading, re-aims at the player and is pushed back out of any wall it overlaps. The four
 * single-axis move methods are a separate path with their own, simpler wall test.
 */
using System;

namespace Zombies
{
    public class Zombie
    {
        /// <summary>
        /// Position in pixels and heading in radians; move uses cos for x and sin for y, so 0
        /// points toward +x and π/2 toward +y.
        /// </summary>
        public float m_x, m_y, m_dir;

        /// <summary>
        /// Every random draw in this class and in Boss and Shooter comes from the instance's own
        /// generator.
        /// </summary>
        public Random random = new Random(Guid.NewGuid().GetHashCode());

        public float m_speed = 1;
        public int m_score = 1;

        public Microsoft.Xna.Framework.Graphics.Color color;

        public Zombie()
        {
            // Speed falls in [0, 2.5) and the non-overlapping bands below pick exactly one color
            // and score; for example 1.7 lands in (1.5, 2], giving DarkBlue and score 2.
            m_speed = (float)(this.random.NextDouble() * 2.5);
            if (this.m_speed <= 1)
            {
                this.color = Microsoft.Xna.Framework.Graphics.Color.Green;
                this.m_score = 1;
            }
            if (this.m_speed <= 1.5 && this.m_speed > 1)
            {
                this.color = Microsoft.Xna.Framework.Graphics.Color.Blue;
                this.m_score = 1;
            }
            if (this.m_speed <= 2 && this.m_speed > 1.5)
            {
                this.color = Microsoft.Xna.Framework.Graphics.Color.DarkBlue;
                this.m_score = 2;
            }
            if (this.m_speed > 2)
            {
                this.color = Microsoft.Xna.Framework.Graphics.Color.Red;
                this.m_score = 2;
            }
            // This form spawns at the origin; Boss calls it and then sets its own spawn point.
            this.m_x = 0;
            this.m_y = 0;
        }

        public Zombie(Microsoft.Xna.Framework.Rectangle vp)
        {
            m_speed = (float)(this.random.NextDouble() * 2.5);
            if (this.m_speed <= 1)
            {
                this.color = Microsoft.Xna.Framework.Graphics.Color.Green;
                this.m_score = 1;
            }
            if (this.m_speed <= 1.5 && this.m_speed > 1)
            {
                this.color = Microsoft.Xna.Framework.Graphics.Color.Blue;
                this.m_score = 1;
            }
            if (this.m_speed <= 2 && this.m_speed > 1.5)
            {
                this.color = Microsoft.Xna.Framework.Graphics.Color.DarkBlue;
                this.m_score = 2;
            }
            if (this.m_speed > 2)
            {
                this.color = Microsoft.Xna.Framework.Graphics.Color.Red;
                this.m_score = 2;
            }
            // Picks edge 0 to 3 (left, right, top, bottom) and a truncated random coordinate along
            // it, so the zombie starts on the viewport border.
            int rand = (int)(this.random.NextDouble() * 4);
            if (rand == 0)
            {
                this.m_x = vp.Left;
                this.m_y = (int)(this.random.NextDouble() * vp.Height);
            }

            if (rand == 1)
            {
                this.m_x = vp.Right;
                this.m_y = (int)(this.random.NextDouble() * vp.Height);
            }

            if (rand == 2)
            {
                this.m_x = (int)(this.random.NextDouble() * vp.Width);
                this.m_y = vp.Top;
            }

            if (rand == 3)
            {
                this.m_x = (int)(this.random.NextDouble() * vp.Width);
                this.m_y = vp.Bottom;
            }
        }

        public float speed()
        {
            return this.m_speed;
        }

        public float dir()
        {
            return this.m_dir;
        }

        public float x()
        {
            return this.m_x;
        }

        public float y()
        {
            return this.m_y;
        }

        public int score()
        {
            return this.m_score;
        }

        /// <summary>
        /// Steps along the heading from the previous call before re-aiming, so the direction lags
        /// the player by one call; the y step gets an extra 0.5 before being scaled by sin.
        /// </summary>
        public void move(Player p, System.Collections.ArrayList w)
        {
            this.m_x += (float)Math.Cos(m_dir) * ((float)this.random.NextDouble() * m_speed);
            this.m_y += (float)Math.Sin(m_dir) * ((float)this.random.NextDouble() * m_speed + .5f);

            float diffX = p.x() - m_x;
            float diffY = p.y() - m_y;

            // Atan only spans (-π/2, π/2), so π is added for a player on the left; player
            // (100,100) and zombie (200,100) give Atan(0) plus π, so cos is -1 and the next step
            // goes left.
            this.m_dir = (float)Math.Atan(diffY / diffX);

            if (p.x() < m_x)
            {
                this.m_dir += (float)Math.PI;
            }

            // The 8x8 box is built once, so both wall passes test the position from before either
            // snap.
            Microsoft.Xna.Framework.Rectangle r = new Microsoft.Xna.Framework.Rectangle((int)m_x, (int)m_y, 8, 8);

            if (w.Count > 0)
            {
                for (int i = 0; i < w.Count; i++)
                {
                    // Each wall grows by 8 in width and height to match the box; a wall from
                    // (100,100) to (150,150) gets Right and Bottom of 158.
                    Microsoft.Xna.Framework.Rectangle rect = new Microsoft.Xna.Framework.Rectangle(((Wall)w[i]).left(), ((Wall)w[i]).top(), ((Wall)w[i]).right() - ((Wall)w[i]).left() + 8, ((Wall)w[i]).bottom() - ((Wall)w[i]).top() + 8);

                    if (rect.Intersects(r))
                    {
                        // First pass resolves only x, for the first overlapping wall: a zombie at
                        // (155,120) has r.Right 163, past 158, so x snaps to 158; a box starting
                        // before the left side snaps 8 pixels left of it.
                        if (r.Right > rect.Right)
                        {
                            this.setPosition(rect.Right, (int)(m_y));
                            break;
                        }
                        else if (r.Left < rect.Left)
                        {
                            this.setPosition(rect.Left - 8, (int)(m_y));
                            break;
                        }
                    }
                }
                for (int i = 0; i < w.Count; i++)
                {
                    Microsoft.Xna.Framework.Rectangle rect = new Microsoft.Xna.Framework.Rectangle(((Wall)w[i]).left(), ((Wall)w[i]).top(), ((Wall)w[i]).right() - ((Wall)w[i]).left() + 8, ((Wall)w[i]).bottom() - ((Wall)w[i]).top() + 8);

                    if (rect.Intersects(r))
                    {
                        // The y pass can snap again after an x snap, and setPosition truncates the
                        // other coordinate to a whole pixel.
                        if (r.Top < rect.Top)
                        {
                            this.setPosition((int)(m_x), rect.Top - 8);
                            break;
                        }
                        else if (r.Bottom > rect.Bottom)
                        {
                            this.setPosition((int)(m_x), rect.Bottom);
                            break;
                        }
                    }
                }
            }
        }

        public void setPosition(int x, int y)
        {
            this.m_x = x;
            this.m_y = y;
        }

        /// <summary>
        /// Single-axis moves step a random amount in [0, speed), then snap to the wall edge the
        /// zombie came from when strictly inside it; the loop doesn't break, so a later overlapping
        /// wall overrides an earlier snap.
        /// </summary>
        public void moveRight(System.Collections.ArrayList w)
        {
            this.m_x = (float)(this.x() + (this.random.NextDouble() * m_speed));
            for (int i = 0; i < w.Count; i++)
            {
                if (this.m_x < ((Wall)w[i]).right() && this.m_x > ((Wall)w[i]).left() && this.m_y > ((Wall)w[i]).top() && this.m_y < ((Wall)w[i]).bottom())
                {
                    this.setPosition(((Wall)w[i]).left(), (int)(m_y));
                }
            }
        }

        public void moveLeft(System.Collections.ArrayList w)
        {
            this.m_x = (float)(this.x() - (this.random.NextDouble() * m_speed));
            for (int i = 0; i < w.Count; i++)
            {
                if (this.m_x < ((Wall)w[i]).right() && this.m_x > ((Wall)w[i]).left() && this.m_y > ((Wall)w[i]).top() && this.m_y < ((Wall)w[i]).bottom())
                {
                    this.setPosition(((Wall)w[i]).right(), (int)(m_y));
                }
            }
        }

        public void moveDown(System.Collections.ArrayList w)
        {
            this.m_y = (float)(this.y() + (this.random.NextDouble() * m_speed));
            for (int i = 0; i < w.Count; i++)
            {
                if (this.m_x < ((Wall)w[i]).right() && this.m_x > ((Wall)w[i]).left() && this.m_y > ((Wall)w[i]).top() && this.m_y < ((Wall)w[i]).bottom())
                {
                    this.setPosition((int)(m_x), ((Wall)w[i]).top());
                }
            }
        }

        public void moveUp(System.Collections.ArrayList w)
        {
            this.m_y = (float)(this.y() - (this.random.NextDouble() * m_speed));
            for (int i = 0; i < w.Count; i++)
            {
                if (this.m_x < ((Wall)w[i]).right() && this.m_x > ((Wall)w[i]).left() && this.m_y > ((Wall)w[i]).top() && this.m_y < ((Wall)w[i]).bottom())
                {
                    this.setPosition((int)(m_x), ((Wall)w[i]).bottom());
                }
            }
        }

        public Microsoft.Xna.Framework.Graphics.Color mColor()
        {
            return this.color;
        }
    }
}
