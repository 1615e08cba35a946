/*
 * A player bullet that, after the base update, damages the first live enemy it overlaps and then
 * dies.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;

namespace Zombies
{
    class ManBullet : Bullets
    {
        public ManBullet(Vector2 pos)
        {
            position = pos;
            spriteName = "Immagine";
            damage = 50;
        }

        public override void Update()
        {
            base.Update();
            if (!alive)
                return;
            hitEnemy();
        }

        /// <summary>
        /// Each hit gives 30 points and a kill another 100; the loop returns on the first hit, so
        /// one enemy at most is struck. An enemy at 80 life hit for 50 drops to 30.
        /// </summary>
        bool hitEnemy()
        {
            foreach (Enemy enemy in Items.enemyList)
            {
                if (enemy.alive && enemy.area.Intersects(area))
                {
                    Items.man.score += 30;
                    enemy.life -= damage;
                    if (enemy.life <= 0)
                    {
                        Items.man.score += 100;
                        enemy.alive = false;
                    }
                    alive = false;
                    return true;
                }
            }
            return false;
        }
    }
}
