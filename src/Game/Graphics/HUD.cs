/*
 * Draws the in-game overlay: kill count, a status message, a health bar, the current weapon's
 * picture, one icon per remaining round, and a minimap showing the player and items. LoadContent
 * must run first; it loads textures, builds the three 2D particle systems and lays out positions
 * from the viewport size. Update then copies state from the weapon manager, player and item
 * manager each frame and starts shell and claw effects. Draw renders everything in one sprite
 * batch and draws the particle systems afterwards, on top.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Text;
using Zombies.Game.PlayerEntity;
using System;
using Microsoft.Xna.Framework.Input;
using Zombies.Game.Item;

namespace Zombies.Game.Graphics
{
    class HUD
    {

        /// <summary>
        /// Holds the health seen on the previous Update. A drop below it starts the claw-slash
        /// effect. The starting value of 100 matches the 100 used as full health for the bar width.
        /// </summary>
        int prevHealth = 100;

       
        Vector2 ammoPosistion, scorePosistion, hudTextPosistion;
        
        /// <summary>
        /// All three health rectangles share one screen position, so the gray back, the red fill
        /// and the frame are stacked on top of each other.
        /// </summary>
        Rectangle healthDestRect, healthSourceRect, healthChangeDestRect;
        Rectangle healthBoxDestRect, healthBoxSourceRect;

        Texture2D bullet_rifle, shotgun_shell, flamethrower_shell, health_bar;
        /// <summary>
        /// Holds screen rectangles for the ammo icons, where index i is round i. They stack upward
        /// from the bottom right and are rebuilt when the weapon changes.
        /// </summary>
        Rectangle[] bulletPos;

        /// <summary>
        /// The text set here lasts only until the next Update, which replaces it with its own
        /// hudText argument.
        /// </summary>
        public void SetHudText(String text)
        {
            hudText = new StringBuilder(text);
        }

        StringBuilder scoreString = new StringBuilder("Kills: 0");
        StringBuilder hudText = new StringBuilder("");

        /// <summary>
        /// ammoLeft is the number of icons Draw shows. currentAmmo is the count from the previous
        /// Update, used to spot a single shot.
        /// </summary>
        int ammoLeft;
        int currentAmmo;

        Particle2D.ParticleSystem2D rifleShells;
        Particle2D.ParticleSystem2D shotGunShells;
        Particle2D.ParticleSystem2D clawSlash;

        WeaponState currentWeapon;
        SpriteFont hudFont;
        int height, width;

        Texture2D shotgunImage, rifleImage, machinegunImage,flamethrowerImage;
        Vector2 weaponImagePosistion;

        Texture2D minimapTex;
        Color minimapColor;
        Rectangle minimapRectangle;
        Rectangle playerMinimapItem, itemMinimapItem;
        Zombies.Game.Item.Item[] items;
        Vector2 minimapPosition;

        public void LoadContent(ContentManager content, GraphicsDevice graphics, int maxAmmo, ZombiesMain game, WeaponState currentWeapon)
        {
            this.currentWeapon = currentWeapon;
            height = graphics.Viewport.Height;
            width = graphics.Viewport.Width;
            ammoLeft = maxAmmo;
            currentAmmo = maxAmmo;

            // These are the capacities of each effect: 100 shells at once for each gun type, and
            // one claw slash.
            shotGunShells = new Particle2D.ShotgunShellParticleSystem(game, 100);
            shotGunShells.Initialize();
            shotGunShells.LoadContent();
            rifleShells = new Particle2D.BulletShellParticleSystem(game, 100);
            rifleShells.Initialize();
            rifleShells.LoadContent();

            clawSlash = new Particle2D.ClawSlashSystem(game, 1);
            clawSlash.Initialize();
            clawSlash.LoadContent();


            hudFont = content.Load<SpriteFont>(@"Fonts\Menu_Font");

            bullet_rifle = content.Load<Texture2D>(@"Sprites\bullet_side");

            shotgun_shell = content.Load<Texture2D>(@"Sprites\shotgun_shell");

            flamethrower_shell = content.Load<Texture2D>(@"Sprites\flamethrower_shell");
            
            health_bar = content.Load<Texture2D>(@"Sprites\health_bar");

            shotgunImage = content.Load<Texture2D>(@"Sprites\shotgun_image");
            rifleImage = content.Load<Texture2D>(@"Sprites\rifle_image");
            machinegunImage = content.Load<Texture2D>(@"Sprites\machinegun_image");
            flamethrowerImage = content.Load<Texture2D>(@"Sprites\flamethrower_image");

            // Positions are offsets from the viewport edges. On the 1280x800 window the weapon
            // picture sits at (830, 660).
            weaponImagePosistion = new Vector2(width - 450, height - 140);

            minimapPosition = new Vector2(width-230, 10);
            minimapColor = new Color(150, 150, 150, 150);
            // When drawn with this as its source rectangle, the 220 by 224 size sets how large the
            // minimap backdrop appears, even though the texture is only 1 pixel.
            minimapRectangle = new Rectangle(1200, 10, 220, 224);
            playerMinimapItem = new Rectangle(0, 0, 4, 4);
            itemMinimapItem = new Rectangle(0, 0, 4, 4);
            items = new Zombies.Game.Item.Item[0];

            // A 1x1 white texture serves every minimap shape. The tint passed to Draw gives each
            // its colour: gray backdrop, blue player, red items.
            minimapTex = new Texture2D(graphics, 1, 1);
            Color[] colorArray = new Color[1];
            minimapTex.GetData<Color>(colorArray);
            colorArray[0] = Color.White;
            minimapTex.SetData<Color>(colorArray);

            // The array has room for 300 rounds, so maxAmmo must not exceed 300 or the loop below
            // throws.
            bulletPos = new Rectangle[300];
            for (int i = 0; i < maxAmmo; i++)
            {
                // Rifle icons sit 10 pixels apart. On an 800-high viewport, round 0 is at y 720
                // and round 1 at y 710.
                bulletPos[i] = new Rectangle(width - 100, height - 80 - 10 * i, (bullet_rifle.Width / 4), (bullet_rifle.Height / 4));
            }
            ammoPosistion = new Vector2(width-200, height-50);
            scorePosistion = new Vector2(20, 10);
            hudTextPosistion = new Vector2(width / 2 - 70,height/2 + 80);

            healthDestRect = new Rectangle(40, height - 80, (health_bar.Width / 2), 22);
            healthChangeDestRect = new Rectangle(40, height - 80, (health_bar.Width / 2), 22);
            healthBoxDestRect = new Rectangle(40, height - 80, (health_bar.Width / 2), 22);

            healthSourceRect = new Rectangle(0, 60, health_bar.Width, 60);
            healthBoxSourceRect = new Rectangle(0, 0, health_bar.Width, 60);
        }

        public void Update(int health, int score, string hudText, float elapsedSeconds, WeaponManager weaponManager, Player player, ItemManager itemManager)
        {

            ammoLeft = weaponManager.Ammo;

            // The icon layout is rebuilt only when the weapon changes. Shotgun shells are spaced
            // 30 pixels apart and flamethrower units 2 pixels apart. Any other weapon keeps the
            // previous layout.
            if (currentWeapon != weaponManager.GetCurrentWeapon())
            {
                currentWeapon = weaponManager.GetCurrentWeapon();
                // IS RIFLE
                if (currentWeapon == WeaponState.Machinegun || currentWeapon == WeaponState.Rifle)
                {
                     bulletPos = new Rectangle[weaponManager.MaxAmmo];
                     for (int i = 0; i < weaponManager.MaxAmmo; i++)
                     {
                         bulletPos[i] = new Rectangle(width - 100, height - 80 - 10 * i, (bullet_rifle.Width / 4), (bullet_rifle.Height / 4));
                     }

                }
                else if (currentWeapon == WeaponState.Shotgun)
                {
                    bulletPos = new Rectangle[weaponManager.MaxAmmo];
                    for (int i = 0; i < weaponManager.MaxAmmo; i++)
                    {
                        bulletPos[i] = new Rectangle(width - 140, height - 80 - 30 * i, (shotgun_shell.Width / 2), (shotgun_shell.Height / 2));
                    }
                }
                else if (currentWeapon == WeaponState.Flamethrower)
                {
                    bulletPos = new Rectangle[weaponManager.MaxAmmo];
                    for (int i = 0; i < weaponManager.MaxAmmo; i++)
                    {
                        bulletPos[i] = new Rectangle(width - 140, height - 80 - 2 * i, (flamethrower_shell.Width / 2), (flamethrower_shell.Height / 2));
                    }
                }
            }
            rifleShells.Update(elapsedSeconds);
            shotGunShells.Update(elapsedSeconds);
            clawSlash.Update(elapsedSeconds);
           // This detects exactly one round spent since the last Update. For example, with
           // currentAmmo 5 and Ammo 4, a shell is ejected from bulletPos[4], the icon of the round
           // just fired. The length test keeps that index inside the layout.
           if (currentAmmo - 1 == weaponManager.Ammo && currentAmmo <= bulletPos.Length)
            {
                
                // IS RIFLE
                if (currentWeapon == WeaponState.Machinegun || currentWeapon == WeaponState.Rifle)
                {
                    rifleShells.AddParticles(new Vector2(bulletPos[currentAmmo - 1].X, bulletPos[currentAmmo - 1].Y));
                }
                if (currentWeapon == WeaponState.Shotgun)
                {
                    shotGunShells.AddParticles(new Vector2(bulletPos[currentAmmo - 1].X, bulletPos[currentAmmo - 1].Y));
                }
                currentAmmo = weaponManager.Ammo;
                // When the shot empties the weapon, the stored count becomes MaxAmmo instead of 0.
                // The else branch overwrites it with Ammo on the next Update, unless that Update
                // sees exactly MaxAmmo - 1 rounds.
                if (currentAmmo == 0)
                {
                    currentAmmo = weaponManager.MaxAmmo;
                }
            }
           else
           {
               currentAmmo = weaponManager.Ammo;
           }

           if (health < prevHealth)
           {
               // The slash is placed at (640, 400), the centre of the 1280x800 window set in
               // ZombiesMain.
               clawSlash.AddParticles(new Vector2(640f, 400f));
           }
           prevHealth = health;
            // The red fill scales with health out of 100. For example, with a 400-pixel texture,
            // 50 health gives 200 * 0.5 = 100 pixels.
            healthChangeDestRect.Width = (int)((health_bar.Width / 2) * (health / 100.0));
            scoreString = new StringBuilder("Kills: ").Append(score);
            this.hudText = new StringBuilder(hudText);

            // Maps world X and Z onto the minimap. Play-area Z is negative, so a player at (100,
            // -100) lands at (1050 + 100 - 5, 10 - 100 + 223) = (1145, 133) on a 1280-wide screen.
            playerMinimapItem.X = (int)minimapPosition.X + (int)player.Position.X - 5;
            playerMinimapItem.Y = (int)minimapPosition.Y + (int)player.Position.Z + 223;

            items = itemManager.Items;
        }

        public void Draw(SpriteBatch spriteBatch, float elapsedSeconds)
        {
            
            // Draw order inside the batch sets what covers what: the gray back first, then the red
            // fill, then the frame over both.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            spriteBatch.DrawString(hudFont, scoreString, scorePosistion, Color.White);
            spriteBatch.DrawString(hudFont, hudText, hudTextPosistion, Color.White);
            spriteBatch.Draw(health_bar, healthDestRect, healthSourceRect, Color.Gray);
            spriteBatch.Draw(health_bar, healthChangeDestRect, healthSourceRect, Color.Red);
            spriteBatch.Draw(health_bar, healthBoxDestRect, healthBoxSourceRect, Color.White);

            if (currentWeapon == WeaponState.Shotgun)
            {
                spriteBatch.Draw(shotgunImage, weaponImagePosistion, Color.White);
            }
            else if (currentWeapon == WeaponState.Rifle)
            {
                spriteBatch.Draw(rifleImage, weaponImagePosistion, Color.White);
            }
            else if (currentWeapon == WeaponState.Machinegun)
            {
                spriteBatch.Draw(machinegunImage, weaponImagePosistion, Color.White);
            }
            else if (currentWeapon == WeaponState.Flamethrower)
            {
                spriteBatch.Draw(flamethrowerImage, weaponImagePosistion, Color.White);
            }

            // Draws one icon per round left, starting from the bottom. Ammo must not exceed the
            // length of bulletPos.
            for (int i = 0; i < ammoLeft; i++)
            {
                if (currentWeapon == WeaponState.Rifle || currentWeapon == WeaponState.Machinegun)
                {
                    spriteBatch.Draw(bullet_rifle, bulletPos[i], Color.White);
                }
                if (currentWeapon == WeaponState.Shotgun)
                {
                    spriteBatch.Draw(shotgun_shell, bulletPos[i], Color.White);
                }
                if (currentWeapon == WeaponState.Flamethrower)
                {
                    spriteBatch.Draw(flamethrower_shell, bulletPos[i], Color.White);
                }
            }

            // The backdrop goes down before the markers. Items use offsets of -6 and +225 instead
            // of the player's -5 and +223.
            spriteBatch.Draw(minimapTex, minimapPosition, minimapRectangle, minimapColor);
            spriteBatch.Draw(minimapTex, playerMinimapItem, Color.Blue);
            foreach (Zombies.Game.Item.Item item in items)
            {
                itemMinimapItem.X = (int)minimapPosition.X + (int)item.Position.X - 6;
                itemMinimapItem.Y = (int)minimapPosition.Y + (int)item.Position.Z + 225;
                spriteBatch.Draw(minimapTex, itemMinimapItem, Color.Red);
            }
            spriteBatch.End();

            // The particle systems are drawn after End, so they appear above the whole overlay.
            rifleShells.Draw(elapsedSeconds);
            shotGunShells.Draw(elapsedSeconds);
            clawSlash.Draw(elapsedSeconds);

            
        }
    }
}
