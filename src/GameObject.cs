/*
 * Holds a game object's position, texture, speed and alive flag, with a bounding rectangle that
 * follows the position. The rectangle changes only when Update runs, so call it after moving
 * Position directly. Call LoadContent before Update, because Update reads the texture size.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace Zombies
{
    class GameObject
    {

        public Vector2 Position;
        public Rectangle SpriteRect;
        public Texture2D SpriteTexture;
        public float Speed;
        public bool isAlive;



        /// <summary>
        /// The base Game Object 
        /// </summary>
        public GameObject()
        {
            isAlive = false;
        }


      

        public void LoadContent(ContentManager theContentManager, string theAssetName)
        {
           
            SpriteTexture = theContentManager.Load<Texture2D>(theAssetName);
            SpriteRect = new Rectangle(0, 0, SpriteTexture.Width, SpriteTexture.Height);
        }


        public void Update()
        {
            // Truncates the float position to whole pixels, so X=10.9 gives a rectangle at 10.
            SpriteRect = new Rectangle((int)Position.X, (int)Position.Y, SpriteTexture.Width, SpriteTexture.Height);
           
        }


        public void setPosition(int x, int y)
        {

            Position.X = x;
            Position.Y = y;

            Update();

        }

    }

}
