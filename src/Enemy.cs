/*
 * Chasing mob that steers toward Items.man. Within one tile of the player on both axes, it aims
 * straight at the player. Otherwise, each time it enters a new cell it asks AStar for the next
 * cell and aims at that. Mob.Update moves it along rotation through the overridden pushTo, which
 * also recomputes the current cell. Attacks are timed by attackTimer in collisionMan, which runs
 * before movement every frame.
 */
using System;
using Microsoft.Xna.Framework;

namespace Zombies
{
    class Enemy : Mob
    {
        const int attackTime = 60;
        Point tile;
        Point prevTile;
        /// <summary>
        /// Starting at -240 delays the first possible attack until the timer passes 60, which takes
        /// 301 frames.
        /// </summary>
        int attackTimer = -attackTime*4;

        public Enemy(Vector2 pos)
        {
            position = pos;
            // tile is the cell under the top-left corner. prevTile starts equal to it, so no path
            // is requested until the enemy crosses into another cell, and rotation keeps its value
            // (0, moving along +X) until then.
            tile = new Point((int)(position.X / Map.tileWidth), (int)(position.Y / Map.tileHeight));
            prevTile = tile;
            spriteName = "enemy";
            speed = 2;
            life = 100;
            damage = 20;
        }
        public override void Update()
        {
            // Dead enemies neither attack nor move.
            if (!alive)
                return;
            collisionMan();

            base.Update();
        }

        private void direction()
        {
            AStar ast = new AStar();
            // The player's cell is taken from the centre of its sprite: position plus origin,
            // divided by the tile size.
            Point pos = new Point((int)((Items.man.position.X + Items.man.origin.X) / Map.tileWidth), (int)((Items.man.position.Y + Items.man.origin.Y) / Map.tileHeight));
            Point pt = ast.usedAStar(tile, pos);
            // (-1, -1) is treated as no path, and the enemy then heads straight at the player's
            // position.
            if (pt == new Point(-1, -1))
            {
                rotation = point_direction(position.X, position.Y, Items.man.position.X, Items.man.position.Y);
            }
            else
            {
                // nextPos is the top-left pixel of the next cell, matching the enemy's own
                // top-left reference point.
                Vector2 nextPos = new Vector2(pt.X * Map.tileWidth, pt.Y * Map.tileHeight);
                rotation = point_direction(position.X, position.Y, nextPos.X, nextPos.Y);
            }
        }
        private float point_direction(float x, float y, float x2, float y2)
        {
            // Atan2 returns radians in (-π, π]. A target straight above gives -90°, which the
            // lines below turn into 270°.
            float rotation = MathHelper.ToDegrees((float)Math.Atan2((y2 - y), (x2 - x)));
            // normalize rotation to be within 360
            rotation %= 360.0f;
            if (rotation < 0) { rotation += 360.0f; }

            return rotation;
        }
 
        public override void pushTo(float vel, float dir)
        {
            int diferenceY = (int)(Items.man.position.Y - position.Y),
                diferenceX = (int)(Items.man.position.X - position.X);
            // Taking the square root of the square yields the absolute distance on each axis.
            diferenceY = (int)Math.Sqrt(Math.Pow(diferenceY, 2));
            diferenceX = (int)Math.Sqrt(Math.Pow(diferenceX, 2));
            if (diferenceY <= Map.tileHeight && diferenceX <= Map.tileWidth)
            {
                rotation = point_direction(position.X, position.Y, Items.man.position.X, Items.man.position.Y);
            }
            else
            {
                // The path is recomputed only when the cell changes, because prevTile is synced
                // right after.
                if (prevTile != tile)
                {
                    direction();
                    prevTile = tile;
                }
            }
            // Mob.Update read rotation before this method changed it, so a new heading takes
            // effect on the next frame.
            base.pushTo(vel, dir);
              tile = new Point((int)(position.X / Map.tileWidth), (int)(position.Y / Map.tileHeight));//aggiorna il Tile su cui si trova il nemico
        }

        /// <summary>
        /// Moves only along the X component of dir and keeps area.X in step.
        /// </summary>
        public void pushToX(float vel, float dir)
        {
            float _x = (float)Math.Cos(MathHelper.ToRadians(dir));
            position.X += vel * _x;
            area.X = (int)position.X;
        }
        /// <summary>
        /// Moves only along the Y component of dir and keeps area.Y in step.
        /// </summary>
        public void pushToY(float vel, float dir)
        {
            float _y = (float)Math.Sin(MathHelper.ToRadians(dir));
            position.Y += vel * _y;
            area.Y = (int)position.Y;
        }

        private void collisionWall()    //corregge il movimento se incontra un muro in diagonale
        {
            if (collision(Vector2.Zero, new Wall()))
            {
                // Pushing by -speed along the same heading undoes one frame of movement.
                base.pushTo(-speed, rotation);
            }
        }

        private bool collisionMan()     //fa attaccare il nemico e controlla se il nemico è troppo vicino al giocatore
        {
            // The timer counts every frame. A hit needs the timer above 60 while the player is
            // alive and overlapping, and then resets it to 0, so hits come at least 61 frames
            // apart.
            attackTimer++;
            if (attackTimer > attackTime)
            {
                if (Items.man.alive)
                {
                    if (Items.man.area.Intersects(area))
                    {
                        attackTimer = 0;
                        Items.man.life -= damage;
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
