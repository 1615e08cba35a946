/*
 * Keeps three items at random free cells of the game's level grid. During UpdateItems, any item
 * that has become invisible is moved to a new free cell and shown again. The constructor already
 * queries game.LevelGrid, so the grid must exist before this manager is built. LoadContent gives
 * each item the Medkit model.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Zombies.Game.Item
{
    class ItemManager
    {
        private const int ITEM_COUNT = 3;
        private Item[] items;
        private GameManager game;

        private static Random random = new Random();

        public ItemManager(GameManager game)
        {
            this.game = game;
            InitializeItemSystem();
        }

        private void InitializeItemSystem()
        {
            items = new Item[ITEM_COUNT];
            items[0] = new Item(1, NewPosition(), 0.01f, 0f, 1.2f);
            items[1] = new Item(1, NewPosition(), 0.01f, 0f, 1.2f);
            items[2] = new Item(1, NewPosition(), 0.01f, 0f, 1.2f);
        }

        private Vector3 NewPosition()
        {
            float x, z;
            do
            {
                // x is in 5..199 and z in -199..-5, and the grid is indexed with -z, so z = -37
                // checks row 37. Cells outside the grid count as occupied and are retried, and the
                // loop never ends if every cell in range is occupied.
                x = random.Next(5, 200);
                z = -random.Next(5, 200);
            } while (game.LevelGrid.IsOccupied((int)x, (int)(-z)));

            return new Vector3(x, 1.8f, z);
        }

        public void UpdateItems()
        {
            foreach (Item item in items)
            {
                if (item.Visible)
                {
                    item.Update(game);
                }

                if (!item.Visible)
                {
                    item.Position = NewPosition();
                    item.BoundingSphere = new BoundingSphere(item.Position, 1.2f);
                    item.Visible = true;
                    item.Update(game);
                }
            }
        }

        public void LoadContent(ContentManager content)
        {
            items[0].Model = content.Load<Model>("Models\\Medkit");
            items[1].Model = content.Load<Model>("Models\\Medkit");
            items[2].Model = content.Load<Model>("Models\\Medkit");
        }

        public Item[] Items
        {
            get { return items; }
        }
    }
}
