/*
 * A projectile fired from the player or a zombie toward a target point, moving a fixed distance
 * per move call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Zombies
{
    class Bullet
    {
        public Vector2 position = new Vector2(0, 0);
        public float m_speed = 5;
        public float m_dir;

        public Bullet(Player p, float targX, float targY)
        {
            this.position.X = p.x();
            this.position.Y = p.y();
            m_speed = 5;
            float diffX = targX - p.x();
            float diffY = targY - p.y();
            // Direction uses sin for x and cos for y, so 0 points toward +y and π/2 toward +x;
            // negating Atan and adding 90 degrees converts the target offset to that convention,
            // with π added for targets on the left.
            m_dir = -(float)Math.Atan(diffY / diffX);

            if (targX < p.x())
            {
                this.m_dir += (float)Math.PI;
            }

            this.m_dir += MathHelper.ToRadians(90);
        }

        /// <summary>
        /// Keeps the default speed 5 and direction 0, so this bullet travels toward +y.
        /// </summary>
        public Bullet(float x, float y)
        {
            this.position.X = x;
            this.position.Y = y;
        }

        public Bullet(Zombie z, float targX, float targY)
        {
            this.position.X = z.x();
            this.position.Y = z.y();
            m_speed = 5;
            float diffX = targX - z.x();
            float diffY = targY - z.y();
            m_dir = -(float)Math.Atan(diffY / diffX);

            if (targX < z.x())
            {
                this.m_dir += (float)Math.PI;
            }

            this.m_dir += MathHelper.ToRadians(90);
        }

        public float x()
        {
            return this.position.X;
        }

        public float y()
        {
            return this.position.Y;
        }

        public float dir()
        {
            return this.m_dir;
        }


        public float speed()
        {
            return this.m_speed;
        }

        /// <summary>
        /// A target offset of (3, 4) gives sin 0.6 and cos 0.8, so each call moves exactly (3, 4)
        /// at speed 5.
        /// </summary>
        public void move()
        {
            this.position.X = (float)(this.position.X + Math.Sin(m_dir) * m_speed);
            this.position.Y = (float)(this.position.Y + Math.Cos(m_dir) * m_speed);
        }
    }
}
