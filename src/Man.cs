/*
 * Runs the player each frame. It moves with WASD, testing each axis for a wall collision before
 * stepping, then centres the camera and turns toward the cursor. Shooting, reloading and weapon
 * switching go to the selected weapon. After moving, it updates every map tile the body overlaps.
 * It also advances the shared Game1.frame counter, which paces both the four-frame sprite cycle
 * and health regeneration. LoadContent must run before Update or Draw, because it builds area,
 * origin and the textures.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace Zombies
{
    class Man:Mob
    {
        public int maxLife = 100;

        private const int WeaponsNumber = 2;
        private const int maxTexture = 4;

        public Weapons[] weapons = new Weapons[WeaponsNumber];
        /// <summary>
        /// Index into weapons; it starts on slot 1, which the constructor fills with the AK47.
        /// </summary>
        public int currentWeapon = 1;
        public int score = 0;


        Texture2D[] newSpriteIndex = new Texture2D[maxTexture];
        int textureNumber = 0;
        /// <summary>
        /// Number of frames each texture stays on screen before the next one is shown.
        /// </summary>
        int textureTime = 30;
        public Man(Vector2 pos)
        {
            life = 100;
            position = pos;
            spriteName = "man";
            speed = 4;
            weapons[0] = new M1911();
            weapons[1] = new AK47();
            

        }
        public override void LoadContent(ContentManager content)
        {
            //加载图片
            for (int i = 0; i < maxTexture; i++)
            {
                newSpriteIndex[i] = content.Load<Texture2D>("sprites\\Mob\\Man\\" + spriteName + i);
            }
            // The body is exactly one tile in size, and wasd keeps its X and Y in step with
            // position as truncated integers.
            area = new Rectangle((int)position.X, (int)position.Y,Map.tileWidth,Map.tileHeight);
            origin = new Vector2(area.Width / 2, area.Height / 2);//图片中心
            
        }
        public override void Update()
        {
            // Death is only flagged inside recoverLife, so this branch fires on the Update after
            // life reaches zero.
            if (!alive) { Choose.gameState = 3; return; }
            wasd();
            Camera2d.moveCamera(position);
            // This runs after wasd, so the angle uses this frame's new position, measured between
            // the centres of the man and the cursor.
            rotation = point_direction(position.X + origin.X, position.Y + origin.Y, Items.cursor.position.X + Items.cursor.origin.X, Items.cursor.position.Y + Items.cursor.origin.Y);//方向和点鼠标一致
            selectWeapons();
            pressShoot();
            pressReload();
            // Tiles are checked after movement, so the tiles touched are the ones at the new
            // position.
            tilesCollision();
            changeTexture();
            recoverLife();
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (!alive) return;
            spriteBatch.Draw(newSpriteIndex[textureNumber], area, null, Color.White, MathHelper.ToRadians(rotation), origin, SpriteEffects.None, 0f);
        }
        void wasd()
        {
            int j = 0;//检测按了几个方向键
            if (Choose.keyboard.IsKeyDown(Keys.W)) j++;
            if (Choose.keyboard.IsKeyDown(Keys.A)) j++;
            if (Choose.keyboard.IsKeyDown(Keys.S)) j++;
            if (Choose.keyboard.IsKeyDown(Keys.D)) j++;

            // Two or more keys scale speed by cos45, about 0.707, so a speed of 4 gives about 2.83
            // per axis and about 4 along the diagonal; the scaling is undone at the end of wasd.
            if (j >= 2) speed *= (float)Math.Cos(MathHelper.ToRadians(45));//如果方向键超过一个,速度乘以cos45
            // Each direction is tested and applied on its own, so a wall blocking one axis still
            // lets the man slide along the other.
            if (Choose.keyboard.IsKeyDown(Keys.W)        
            &&  !collision(new Vector2(0, -speed), new Wall(new Vector2(0, 0)))
                )
            {
                position.Y -= speed;//碰撞
                area.Y = (int)position.Y;
            }
            if (Choose.keyboard.IsKeyDown(Keys.S)
            && !collision(new Vector2(0, speed),new Wall(new Vector2(0,0)))
                )
            {
                position.Y += speed;//碰
                area.Y = (int)position.Y;
            }
            if (Choose.keyboard.IsKeyDown(Keys.A)
            && !collision(new Vector2(-speed, 0), new Wall(new Vector2(0, 0)))
                )
            {
                position.X -= speed;
                area.X = (int)position.X;
            }
            if (Choose.keyboard.IsKeyDown(Keys.D)
            && !collision(new Vector2(speed, 0), new Wall(new Vector2(0, 0)))
                )
            {
                position.X += speed;
                area.X = (int)position.X;
            }
            if (j >= 2) speed /= (float)Math.Cos(MathHelper.ToRadians(45));//方向键超过1个速度恢复
            
        }

        
        /// <summary>
        /// returns the direction from x,y to x2,y2
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="x2"></param>
        /// <param name="y2"></param>
        float point_direction(float x, float y, float x2, float y2)
        {
            // Atan2 gives -180..180 degrees; for a target straight up on screen (dy = -10, dx = 0)
            // it gives -90, which the next lines turn into 270, so the result is always in [0,
            // 360).
            float a = MathHelper.ToDegrees((float)Math.Atan2(y2 - y, x2 - x)); //计算x2,y2关于x,y原点的夹角
            a %= 360;
            if (a < 0)
            {
                a += 360;
            }
            return a;
        }
        void selectWeapons()
        {
            // Comparing with prevKeyboard makes each switch fire only on the frame the key goes
            // down, and no switch happens while the current weapon is reloading.
            if (Choose.keyboard.IsKeyDown(Keys.D1) && Choose.prevKeyboard.IsKeyUp(Keys.D1)&& !weapons[currentWeapon].reloading) 
                currentWeapon=(int)M1911.weaponsID ;
            if (Choose.keyboard.IsKeyDown(Keys.D2) && Choose.prevKeyboard.IsKeyUp(Keys.D2) && !weapons[currentWeapon].reloading) 
                currentWeapon =(int)AK47.weaponsID ;
            if (Choose.keyboard.IsKeyDown(Keys.Tab) && Choose.prevKeyboard.IsKeyUp(Keys.Tab) && !weapons[currentWeapon].reloading)
            {
                currentWeapon++;
                // Tab cycles 0 to 1 to 0.
                currentWeapon %= 2;
            }
        }
        void pressShoot()
        {
            weapons[currentWeapon].pressShoot();
        }
        void pressReload()
        {
            weapons[currentWeapon].pressReload();
        }
        void changeTexture()
        {
            Game1.frame++;
            // At 30 frames per texture across 4 textures, one full cycle takes 120 frames.
            if (Game1.frame % textureTime == 0)
            {
                textureNumber++;
                if (textureNumber == maxTexture)
                    textureNumber %= maxTexture;
            }

        }
        void recoverLife()
        {
            if (life <= 0)
            {
                alive = false;
            }
            // One point every 60 frames, so going from 40 to 100 life takes 3600 frames.
            if (Game1.frame % 60 == 0)
                if (life < maxLife)
                    life++;
        }
        void tilesKill()
        {
            // Marks every tile the body overlaps as not alive, using the same tile range as
            // tilesCollision.
            int tilesX,tilesY;                          //计算瓷砖数　
            int bShowX, bShowY;                         //人的区域坐标xy和大小widthheight
            bShowX = area.X / Map.tileWidth;                             
            bShowY = area.Y / Map.tileHeight;                                   
            tilesX = (int)
            Math.Ceiling(
            (double)(area.Width+area.X)
            /Map.tileWidth);            //向上求整
            tilesY = (int)
            Math.Ceiling(
            (double)(area.Height+area.Y)
            / Map.tileHeight);
            //先弄清楚区域转化为前包后不包形式!!!
            for (int x = bShowX; x < tilesX; x++)             //tilesx为向上取整，其实取不到
            {
                for (int y = bShowY; y < tilesY; y++)
                {
                    Items.map[y,x].alive=false;
                }
            }
        }
        void tilesCollision()
        {
            int tilesX, tilesY;                          //计算瓷砖数　
            int bShowX, bShowY;                         //人的区域坐标xy和大小widthheight
            bShowX = area.X / Map.tileWidth;
            bShowY = area.Y / Map.tileHeight;
            // Start is floored and end is rounded up, giving a half-open range; with 32-wide
            // tiles, X = 50 covers tiles 1 and 2, but an aligned X = 64 covers only tile 2.
            tilesX = (int)Math.Ceiling((double)(area.Width + area.X) / Map.tileWidth);//取人在几个tile
            tilesY = (int)Math.Ceiling((double)(area.Height + area.Y) / Map.tileHeight);
            //先弄清楚区域转化为前包后不包形式!!!
            for (int x = bShowX; x < tilesX; x++)             //tilesx为向上取整，其实取不到
            {
                for (int y = bShowY; y < tilesY; y++)
                {
                    // Each overlapped tile gets the man passed into its own Update.
                    Items.map[y,x].Update(this);
                }
            }
        }
    }
}
