using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace Zombies
{
    class ShopChoose
    {
        /*
         * 0 main shop
         * 1 M1911
         * 2 AK47
         * 3 life
         * 4 invincibility
         * 5 luck!
         * if we need to add other items, we have to do all the following things:
         * add & gestione in ShopChoose [Initialize, LoadContent, Draw, Update (let
         * add the value of the new button in ButtonState in ShopMenu.cs], creation 
         * pic + nameClass (add it to the projcet Game1/Game1/sprites/ShopHUD/*your
         * pic*, change the path in Shopmenu)
        */
        public static int shopState = 0;
        static int prevShopState = shopState;


        //initialize every shop
        public static void Initialize()
        {
            ShopMenu.Initialize();
            M1911shop.Initialize();
            AK47shop.Initialize();
        }

        //load content for every shop
        public static void LoadContent(ContentManager Content)
        {
            ShopMenu.LoadContent(Content);
            M1911shop.LoadContent(Content);
            AK47shop.LoadContent(Content);
        }

        //update for SH -> refresh the parameter for the man and that the change is done
        public static void Update()
        {
            switch (shopState)
            {
                case 0:
                    ShopMenu.Update();
                    break;
                case 1:
                    M1911shop.Update();
                    break;
                case 2:
                    AK47shop.Update();
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
            }
            if (prevShopState != shopState)
            {
                prevShopState = shopState;
                Choose.changedGameState = true;
            }
        }

        //draw SH for every shop
        public static void Draw(SpriteBatch spriteBatch)
        {
            switch (shopState)
            {
                case 0:
                    ShopMenu.Draw(spriteBatch);
                    break;
                case 1:
                    M1911shop.Draw(spriteBatch);
                    break;
                case 2:
                    AK47shop.Draw(spriteBatch);
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
            }
        }
    }
}
