/*
 * A pickup that heals the player when the player comes near. Update compares the player's X and Z
 * offsets with 3 units. Within range, it raises Health by 50, capped at 100, and sets Visible to
 * false.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies.Game.Item
{
    class Item: BaseGameEntity
    {
        bool visible = true;

        public Item(int ID, Vector3 position, float scale, float rotation, float radius)
            : base(ID, position, scale, rotation)
        {
            BoundingSphere = new BoundingSphere(position, radius);
        }

        public void Update(GameManager game)
        {
            float xDistance = Math.Abs(game.Player.Position.X - this.Position.X);
            float zDistance = Math.Abs(game.Player.Position.Z - this.Position.Z);
            // This tests a square rather than a circle: offsets of 2.9 on both axes, about 4.1
            // units apart, still count.
            if (xDistance < 3.0f && zDistance < 3.0f)
            {
                // For example, health 40 becomes 90, while health 70 would reach 120 and is set to
                // 100 instead.
                if (game.Player.Health + 50 <= 100)
                {
                    game.Player.Health += 50;
                }
                else
                {
                    game.Player.Health = 100;
                }

                visible = false;
            }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
    }
}
