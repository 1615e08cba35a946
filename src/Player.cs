/*
 * Holds the player's position, velocity, health, tint, ammo and weapon timers. Input sets velocity
 * one axis at a time, updatePosition applies it and derives facing, and cooldown counts the timers
 * down. Health changes go through setHealth or damHealth, which also refresh the tint. The
 * two-float constructor builds a stationary decoy.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies
{
    public class Player
    {
        public string name = "NAME";
        public int m_health = 255;
        /// <summary>
        /// Starts at (400, 300); lastPosition is only updated by an updatePosition call with
        /// nonzero velocity.
        /// </summary>
        public Vector2 position = new Vector2(400, 300);
        public Vector2 velocity = new Vector2(0, 0);
        private Vector2 lastPosition = new Vector2(400, 300);

        private float rotation;


        private float m_range = 25;
        private float m_speed = 3;

        private Color m_color = new Color(255, 255, 255);

        public int score = 0;

        //Ammo counts
        public int bulletCount = 50;
        public int gunCooldown = 0;

        public int shottyCount = 0;

        public int gatCount = 0;

        public bool hasNapalm = true;
        public bool hasDecoy = false;

        public int powerupSelect = 1;

        public int meleeCool = 0;
        public int gatCool = 0;
        public int shottyCool = 0;

        public Player()
        {
        }

        /// <summary>
        /// A decoy has zero speed and range, so the move methods give it zero velocity and it stays
        /// put.
        /// </summary>
        public Player(float x, float y)
        {
            position = new Vector2(x, y);
            m_speed = 0;
            m_range = 0;
            name = "Decoy";
            m_health = 255;
        }


        public void setName(string n)
        {
            this.name = n;
        }

        /// <summary>
        /// Clamping to 0..255 keeps setColor's channel ratios between 0 and 1.
        /// </summary>
        public void setHealth(int n)
        {
            this.m_health = n;
            if(this.m_health > 255){
                this.m_health = 255;
            }
            if (this.m_health < 0)
            {
                this.m_health = 0;
            }
            this.setColor();
        }

        public float x()
        {
            return this.position.X;
        }
        public float y()
        {
            return this.position.Y;
        }
        public void damHealth(int n)
        {
            this.m_health -= n;
            if (this.m_health <= 0)
            {
                this.m_health = 0;
            }
            this.setColor();
        }

        public int hp()
        {
            return this.m_health;
        }

        public float range()
        {
            return this.m_range;
        }

        public float speed()
        {
            return this.m_speed;
        }

        public Color color()
        {
            return this.m_color;
        }

        /// <summary>
        /// Each move method sets one velocity axis and keeps the other, so diagonal motion takes
        /// one horizontal and one vertical call; velocity persists until set again.
        /// </summary>
        public void moveLeft()
        {
            this.velocity = new Vector2(-this.m_speed, this.velocity.Y);
        }
        public void moveHor(float n)
        {
            this.velocity = new Vector2(n, this.velocity.Y);
        }
        public void moveRight()
        {
            this.velocity = new Vector2(this.m_speed, this.velocity.Y);
        }
        public void moveUp()
        {
            this.velocity = new Vector2(this.velocity.X, -this.m_speed);
        }
        public void moveVert(float n)
        {
            this.velocity = new Vector2(this.velocity.X, n);
        }
        public void moveDown()
        {
            this.velocity = new Vector2(this.velocity.X, this.m_speed);
        }

        public void setPosition(int x, int y)
        {
            this.position = new Vector2(x, y);
        }

        public void setColor(Color c)
        {
            this.m_color = c;
        }

        /// <summary>
        /// Red stays full while green and blue scale with health, so 255 is white, 0 is pure red
        /// and 128 gives about (1, 0.5, 0.5).
        /// </summary>
        public void setColor()
        {
            this.setColor(new Color((float)1, (float)((float)(this.m_health) / (float)255), (float)((float)(this.m_health) / (float)255)));
        }

        public Vector2 Position()
        {
            return this.position;
        }

        public Vector2 Velocity()
        {
            return this.velocity;
        }

        public float Rotation()
        {
            return this.rotation;
        }

        /// <summary>
        /// Zero velocity returns early, keeping the last rotation. Otherwise facing is Atan of the
        /// velocity plus π when moving left, wrapped into [0, 2π): (3, -3) gives -π/4, then 7π/4,
        /// and (-3, 0) gives π. A purely vertical velocity divides by zero into an infinity, giving
        /// π/2 or 3π/2.
        /// </summary>
        public void updatePosition()
        {
            this.position += this.velocity;

            if (velocity.X == 0)
            {
                if (velocity.Y == 0)
                    return;
                else if (velocity.Y < 0)
                    this.rotation = MathHelper.ToRadians(-90);
                else if (velocity.Y > 0)
                    this.rotation = MathHelper.ToRadians(90);
            }

            if (velocity.Y == 0)
            {
                if (velocity.X > 0)
                    this.rotation = MathHelper.ToRadians(0);
                else if (velocity.X < 0)
                    this.rotation = MathHelper.ToRadians(180);
            }

            this.rotation = (float)Math.Atan(velocity.Y / velocity.X);
            if (velocity.X < 0)
                this.rotation += (float)Math.PI;
            if (this.rotation < 0)
                this.rotation += (float)(2 * Math.PI);
            this.lastPosition = this.position;
        }

        /// <summary>
        /// Moves each weapon timer one step toward zero per call and resets negatives to zero, so a
        /// timer set to 10 reaches 0 after ten calls.
        /// </summary>
        public void cooldown()
        {
            if (this.gunCooldown <= 0)
            {
                this.gunCooldown = 0;
            }
            else
            {
                gunCooldown--;
            }
            if (this.meleeCool <= 0)
            {
                this.meleeCool = 0;
            }
            else
            {
                meleeCool--;
            }
            if (this.gatCool <= 0)
            {
                this.gatCool = 0;
            }
            else
            {
                gatCool--;
            }
            if (this.shottyCool <= 0)
            {
                this.shottyCool = 0;
            }
            else
            {
                shottyCool--;
            }
        }
    }
}
