/*
 * Base for moving creatures. It adds life, speed and damage to Obj, sizes every mob to one map
 * tile whatever its texture, and each Update moves it speed pixels along rotation, given in
 * degrees.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies
{
    class Mob : Obj
    {
        public int life = 100;
        public float percLife = 1;
        public float speed = 0;
        public int damage = 0;

        public Mob(Vector2 pos)
        {
            position = pos;
        }
        public Mob()
        {

        }
        public override void LoadContent(ContentManager content)
        {
            spriteIndex = content.Load<Texture2D>(@"sprites\Mob\" + spriteName);
            // The area is one tile, not the texture size.
            area = new Rectangle((int)position.X, (int)position.Y, Map.tileWidth, Map.tileHeight);
            origin = new Vector2(area.Width / 2, area.Height / 2);
        }
        public override void Update()
        {
            if (!alive)
                return;
            pushTo(speed, rotation);
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (!alive)
                return;
            // With a centered origin, offsetting the destination by half its size puts the
            // sprite's centre at the area's centre, so rotation turns it in place.
            spriteBatch.Draw(spriteIndex, new Rectangle(area.X + area.Width / 2, area.Y + area.Height / 2, area.Width, area.Height), null, Color.White, MathHelper.ToRadians(rotation), origin, SpriteEffects.None, 0);
        }

        public virtual void pushTo(float vel, float dir)
        {
            // 0° moves toward +X and 90° toward +Y (down on screen). Speed 2 at 90° adds 2 to Y.
            float _x = (float)Math.Cos(MathHelper.ToRadians(dir));
            float _y = (float)Math.Sin(MathHelper.ToRadians(dir));
            position.X += vel * _x;
            position.Y += vel * _y;

            // area is truncated to int while position keeps fractions, so small steps still
            // accumulate.
            area.X = (int)position.X;
            area.Y = (int)position.Y;
        }
    }
}
