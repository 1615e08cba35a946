/*
 * A ranged zombie that approaches the player while farther than 150 pixels and backs off when
 * closer. It uses the same heading and wall pushback as Zombie, and holds a gunCool counter that
 * callers set through setGunCool.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Zombies
{
    public class Shooter : Zombie
    {
        /// <summary>
        /// Starts at 101; this class only stores it.
        /// </summary>
        public int gunCool = 101;
        public Shooter(Rectangle vp):base(vp)
        {
            // Replaces the rolled speed and score but keeps the color the base constructor rolled,
            // so the color no longer matches the speed band.
            this.m_speed = 2;
            this.m_score = 3;
        }

        public void setGunCool(int i)
        {
            this.gunCool = i;
        }

        /// <summary>
        /// Zombie.move isn't virtual, so this method hides it rather than overriding it, and a call
        /// through a Zombie-typed reference runs the chasing version.
        /// </summary>
        public void move(Player p, System.Collections.ArrayList w)
        {
            float diffX = p.x() - m_x;
            float diffY = p.y() - m_y;

            float dist = (float)Math.Sqrt(Math.Pow(diffX,2) + (float)Math.Pow(diffY,2));

            // Distance is measured before stepping, and exactly 150 takes neither branch; both
            // steps use the heading from the previous call, so a retreat runs away from where the
            // player was.
            if (dist > 150)
            {
                this.m_x += (float)Math.Cos(m_dir) * ((float)this.random.NextDouble() * m_speed);
                this.m_y += (float)Math.Sin(m_dir) * ((float)this.random.NextDouble() * m_speed + .5f);
            }

            if (dist < 150)
            {
                this.m_x -= (float)Math.Cos(m_dir) * ((float)this.random.NextDouble() * m_speed);
                this.m_y -= (float)Math.Sin(m_dir) * ((float)this.random.NextDouble() * m_speed + .5f);
            }

            diffX = p.x() - m_x;
            diffY = p.y() - m_y;

            dist = (float)Math.Sqrt(Math.Pow(diffX, 2) + (float)Math.Pow(diffY, 2));


            // Re-aiming and wall handling match Zombie.move: Atan plus π for a player on the left,
            // then an x pass and a y pass against walls widened by 8.
            this.m_dir = (float)Math.Atan(diffY / diffX);

            if (p.x() < m_x)
            {
                this.m_dir += (float)Math.PI;
            }

            Microsoft.Xna.Framework.Rectangle r = new Microsoft.Xna.Framework.Rectangle((int)m_x, (int)m_y, 8, 8);

            if (w.Count > 0)
            {
                for (int i = 0; i < w.Count; i++)
                {
                    Microsoft.Xna.Framework.Rectangle rect = new Microsoft.Xna.Framework.Rectangle(((Wall)w[i]).left(), ((Wall)w[i]).top(), ((Wall)w[i]).right() - ((Wall)w[i]).left() + 8, ((Wall)w[i]).bottom() - ((Wall)w[i]).top() + 8);

                    if (rect.Intersects(r))
                    {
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
    }
}
