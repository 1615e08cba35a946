/*
 * Extends Zombie with hit points, range, damage, size and an attack cooldown that callers read and
 * set. It keeps the zombie's movement and color fields but replaces the rolled speed, score, color
 * and spawn point.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Zombies
{
    public class Boss : Zombie
    {
        public int m_hp = 5;
        public float m_range = 10;
        public int m_damage = 1;
        public int m_size = 7;
        public int m_cooldownMax = 25;
        public int m_cooldown;
        public Boss(int hp, int range, int damage, int size, Rectangle vp)
            : base()
        {
            this.m_hp = hp;
            this.m_range = range;
            this.m_damage = damage;
            this.m_size = size;
            // Score grows with hit points, so hp 5 scores 7, and speed is fixed at 2.5, above any
            // speed a normal zombie can roll.
            this.m_score = hp + 2;
            this.m_speed = 2.5f;
            this.m_cooldownMax = 25;
            this.m_cooldown = 0;
            this.color = new Color(150, 0, 255);
            // Edge choice mirrors Zombie's spawn but with fixed coordinates: x is 0 or 800 with y
            // from 0 to 599, or y is 0 or 600 with x from 0 to 799.
            int rand = random.Next(4);
            if (rand == 0)
            {
                this.m_x = 0;
                this.m_y = random.Next(600);
            }

            if (rand == 1)
            {
                this.m_x = 800;
                this.m_y = random.Next(600);
            }

            if (rand == 2)
            {
                this.m_x = random.Next(800);
                this.m_y = 0;
            }

            if (rand == 3)
            {
                this.m_x = random.Next(800);
                this.m_y = 600;
            }
        }

        public float range()
        {
            return this.m_range;
        }

        public int damage()
        {
            return this.m_damage;
        }

        public int size()
        {
            return this.m_size;
        }

        public int hp()
        {
            return this.m_hp;
        }

        public int cooldown()
        {
            return this.m_cooldown;
        }
        public int cooldownMax()
        {
            return this.m_cooldownMax;
        }

        public void setCooldown(int c)
        {
            this.m_cooldown = c;
        }

        public void setHealth(int h)
        {
            this.m_hp = h;
        }
    }
}
