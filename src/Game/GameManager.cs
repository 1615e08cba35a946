using System;
using Microsoft.Xna.Framework;
using Zombies.Game.Particle3D.Custom;
using Microsoft.Xna.Framework.Graphics;
using Zombies.Game.AI;
using Zombies.Game.Particle3D;
using Microsoft.Xna.Framework.Input;
using ZombieLibrary;
using Zombies.Game.PlayerEntity;
using Zombies.Game.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Zombies.Game.Item;
using Zombies.Engine;

namespace Zombies.Game
{
    class GameManager
    {
        ZombiesMain game;
        Player player;
        private const float UP_FOLLOW_DISTANCE = 40.0f;
        private const float DOWN_FOLLOW_DISTANCE = -40.0f;
        private const float LEFT_FOLLOW_DISTANCE = 0.0f;
        private const float RIGHT_FOLLOW_DISTANCE = 0.0f;

        /// //////////////////  General Game Attributes  ///////////////////
        
        // A level grid holds all of the things that the AI needs to 
        // know so that they can get to the player without hitting
        // things.  Since this is a top down game, this is broken up 
        // into a simple 2D grid.
        LevelGrid grid;
        public Agent[] zombies;
        BaseGameEntity skybox;

        
        /// //////////////////  Particle Systems  ///////////////////
        ParticleSystem3D fireSystem;
        ParticleSystem3D smokeSystem;
        ParticleSystem3D bulletTrailSystem;
        ParticleSystem3D bloodSystem;
        ParticleSystem3D flameThrowerSystem;

        int kills;
        int hits;
        float timeAlive;
        int zombieCount;
        int tauntCounter;

        Portal portal = null;

        /// //////////////////  Sound Effects  ///////////////////
        SoundEffect rifleSound;
        SoundEffect machineGunSound;
        SoundEffect shotgunSound;

        SoundEffect groan1;
        SoundEffect groan2;
        SoundEffect evilLaugh;
        SoundEffect flamethrowerSound;
        SoundEffect reloadSound;

        SoundEffect splat;
        SoundEffect squish;
        SoundEffect spiderSquish;
        int groanCount;

        SoundEffect heartBeat;
        SoundEffectInstance instanceOfHeartBeat;
        bool heartPlay;

        SoundEffect[] taunts;

        TownLevel townLevel;

        // Menu Background items
        // We'll need2 background images to create a scrolling effect, we will also need
        // a rectangle for each image
        Texture2D menuBackground1;
        Texture2D menuBackground2;
        private Rectangle bg1Rect, bg2Rect;

        // Helps to smoothly rotate player towards aim.
        float maxAimSpeed = .3f;

        public string debug = "GameManager Debug: \n";

        HUD hud = new HUD();
        string hudText = "";

        WeaponManager weaponManager = new WeaponManager();

        // float variable for vibrate settings, time is how long the vibration
        // lasts for.
        float vibrate;

        public LevelGrid LevelGrid { get { return grid; } }
        private static Random random = new Random();

        QuadManager quadManager = new QuadManager();

        // Manages the item generation and collection process for the game
        private Game.Item.ItemManager itemManager;

        public Player Player { get { return player; } }
        public int Kills { get { return kills; } set { kills = value; } }

        public GameManager(ZombiesMain game)
        {
            this.game = game;
            player = new Player(new Vector3(81, 1.8f, -95f));
            this.player.Health = 100;

            // Room for the taunt sound effects.
            taunts = new SoundEffect[10];

            zombies = new Agent[150];
            portal = new Portal(this);
            skybox = new BaseGameEntity(-1, new Vector3(128, -56f, -270), 10, 30);
            skybox.Heading = 0;

            // Create all of our games particle systems.
            this.fireSystem = new GutsExplosionSystem(game, game.Content);
            this.smokeSystem = new BloodExplosionParticleSystem(game, game.Content);
            this.bulletTrailSystem = new BulletTrailParticleSystem(game, game.Content);
            this.bloodSystem = new BloodParticleSystem(game, game.Content);
            this.flameThrowerSystem = new FlamethrowerSystem(game, game.Content);

            weaponManager.SetCurrentWeapon(WeaponState.Machinegun);
        }

        /// <summary>
        /// Generates a new agent whenever an agent is needed after initialization.
        /// </summary>
        /// <returns>A new agent of a random type.</returns>
        private Agent GenerateZombie()
        {
            int type = random.Next(0, 4);

            if (type == 0)
            {
                // Increment the counter.
                return new SuicideZombie(zombieCount++, portal.GeneratePosition(player, grid), player, this, "suicide");
            }
            else if (type == 1)
            {
                return new BasicZombie(zombieCount++, portal.GeneratePosition(player, grid), player, this, "basic");
            }
            else if (type == 2)
            {
                return new SprinterZombie(zombieCount++, portal.GeneratePosition(player, grid), player, this, "sprinter");
            }
            else
            {
                return new Spider(zombieCount++, portal.GeneratePosition(player, grid), player, this, "spider");
            }
        }

        /// <summary>
        /// Called when the game runs for the first time.  This is
        /// a good time for stuff that doesn't require a content manager.
        /// </summary>
        public void Initialize()
        {
            this.fireSystem.Initialize();
            this.smokeSystem.Initialize();
            this.bulletTrailSystem.Initialize();
            this.bloodSystem.Initialize();
            this.flameThrowerSystem.Initialize();
            townLevel = TownLevel.GetTownLevel();
        }

        /// <summary>
        /// Loads all of the elements for one game session.  This is a good
        /// place to add items that the player can pick up and use.
        /// </summary>
        /// <param name="camera"></param>
        public void LoadContent(Camera camera)
        {
            rifleSound = game.Content.Load<SoundEffect>(@"Audio\Waves\colt45");
            shotgunSound = game.Content.Load<SoundEffect>(@"Audio\Waves\shotgun2");
            machineGunSound = game.Content.Load<SoundEffect>(@"Audio\Waves\machinegun");
            groan1 = game.Content.Load<SoundEffect>(@"Audio\Waves\zombie groan 1");
            groan2 = game.Content.Load<SoundEffect>(@"Audio\Waves\zombie groan 2");
            evilLaugh = game.Content.Load<SoundEffect>(@"Audio\Waves\evil laugh");
            heartBeat = game.Content.Load<SoundEffect>(@"Audio\Waves\heart beat");
            flamethrowerSound = game.Content.Load<SoundEffect>(@"Audio\Waves\flamethrower");
            reloadSound = game.Content.Load<SoundEffect>(@"Audio\AditionalWaves\Gun_Reload");
            splat = game.Content.Load<SoundEffect>(@"Audio\Waves\zombie pop");
            squish = game.Content.Load<SoundEffect>(@"Audio\AditionalWaves\SQUISH11");
            spiderSquish = game.Content.Load<SoundEffect>(@"Audio\Waves\spiderHic");

            taunts[0] = game.Content.Load<SoundEffect>(@"Audio\AditionalWaves\ScottishBruce\apples");
            taunts[1] = game.Content.Load<SoundEffect>(@"Audio\AditionalWaves\ScottishBruce\boomStick");
            taunts[2] = game.Content.Load<SoundEffect>(@"Audio\AditionalWaves\ScottishBruce\deadEnough");
            taunts[3] = game.Content.Load<SoundEffect>(@"Audio\AditionalWaves\ScottishBruce\goodBad");
            taunts[4] = game.Content.Load<SoundEffect>(@"Audio\AditionalWaves\ScottishBruce\hail");
            taunts[5] = game.Content.Load<SoundEffect>(@"Audio\AditionalWaves\ScottishBruce\knowYou");
            taunts[6] = game.Content.Load<SoundEffect>(@"Audio\AditionalWaves\ScottishBruce\oldAge");
            taunts[7] = game.Content.Load<SoundEffect>(@"Audio\AditionalWaves\ScottishBruce\owe");
            taunts[8] = game.Content.Load<SoundEffect>(@"Audio\AditionalWaves\ScottishBruce\smell");
            taunts[9] = game.Content.Load<SoundEffect>(@"Audio\AditionalWaves\ScottishBruce\talkinAbout");

            this.player.Model = game.Content.Load<Model>("Models\\PlayerMarine");
            // Load the player's animations
            this.player.LoadAnimations();

            // we need to load the all of the entities on this level so that
            // they have a reference to the grid.
            townLevel.LoadContent(game.Content);

            skybox.Model = game.Content.Load<Model>("Models\\skybox");

            grid = new LevelGrid(game.HeightMap.Width, game.HeightMap.Height);
            grid.Initialize();
            townLevel.RegisterLevel(grid);

            // Each zombie starts off with a random type.
            for (int i = 0; i < zombies.Length; i++)
            {
                zombies[i] = GenerateZombie();
            }

            itemManager = new ItemManager(this);
            itemManager.LoadContent(game.Content);
            
            for (int i = 0; i < zombies.Length; i++)
            {
                if (zombies[i].Type.Equals("basic"))
                {
                    zombies[i].Model = game.Content.Load<Model>("Models\\Zombie");
                }
                else if (zombies[i].Type.Equals("sprinter"))
                {
                    zombies[i].Model = game.Content.Load<Model>("Models\\Spindle");
                }
                else if (zombies[i].Type.Equals("suicide"))
                {
                    zombies[i].Model = game.Content.Load<Model>("Models\\BomberZombie");
                }
                else
                {
                    zombies[i].Model = game.Content.Load<Model>("Models\\EnemyBeast");
                }

                zombies[i].LoadAnimations();
            }

            // Load the Game Backgrounds.
            menuBackground1 = game.Content.Load<Texture2D>("Sprites\\game_bg1");
            menuBackground2 = game.Content.Load<Texture2D>("Sprites\\game_bg2");
            bg1Rect = new Rectangle(0, 0, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height);
            bg2Rect = new Rectangle(-bg1Rect.Width, 0, bg1Rect.Width, bg1Rect.Height);

            this.fireSystem.LoadContent();
            this.smokeSystem.LoadContent();
            this.bulletTrailSystem.LoadContent();
            this.bloodSystem.LoadContent();
            this.flameThrowerSystem.LoadContent();

            hud.LoadContent(game.Content, game.GraphicsDevice, weaponManager.MaxAmmo, game, weaponManager.GetCurrentWeapon());
            quadManager.LoadContent(game.Content, game.GraphicsDevice, camera);
        }

        /// <summary>
        /// Game Update function.  Called so that we can update the game attributes before we try to draw.
        /// </summary>
        /// <param name="gameTime">Tells us how much time has passed since the last iteration.</param>
        /// <param name="input">Gives us input for all the controllers and such.</param>
        /// <param name="camera">The camera for the position manipulation.</param>
        public void Update(GameTime gameTime, InputHandler input, ref Camera camera)
        {
            Vector3 playerVelocity = Vector3.Zero;
            Vector3 cameraMove = Vector3.Zero;


            float elapsedSeconds = (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (player.Health <= 0)
            {
                this.game.GameOverMenu.SetData(kills, weaponManager.Shots, hits, timeAlive);
                game.IsGameRunning = false;
                game.IsGameOver = true;
                GamePad.SetVibration(PlayerIndex.One, 0, 0);
            }
            else
            {
                timeAlive += (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
            // Update Movement
            UpdatePlayerMovement(ref playerVelocity, input);

            // Update Aiming
            UpdateAiming(input, gameTime);

            // Update Shooting
            UpdateShooting(gameTime, input);

            // Update background.
            UpdateBackground(gameTime, playerVelocity);


            // Update each of the Entities
            UpdateEntities(ref playerVelocity, camera, ref cameraMove, gameTime);

            // Update the HUD.
            hud.Update(player.Health, kills, hudText, elapsedSeconds, weaponManager, player, itemManager);

            // Update our particle systems.
            this.fireSystem.Update(gameTime);
                this.smokeSystem.Update(gameTime);
                this.bulletTrailSystem.Update(gameTime);
                this.bloodSystem.Update(gameTime);
                this.flameThrowerSystem.Update(gameTime);
            weaponManager.RemoveOldBullets(gameTime, zombies, ref kills, ref hits);

            UpdateVibration(gameTime);
            UpdateItemSystem();

            // Changes the weapon. B button or tab key

            // if tab has been hit and was not previously down OR if gamepadbutton has been hit and was previously up
            if (input.GamePads[0].Buttons.B == ButtonState.Pressed &&
                input.PreviousGamePads[0].Buttons.B == ButtonState.Released ||
                input.KeyboardState.IsKeyDown(Keys.Tab) &&
                !input.PreviousKeyboardState.IsKeyDown(Keys.Tab))
            {
                // Its most readable this way :)
                if(weaponManager.GetCurrentWeapon() == WeaponState.Rifle)
                {
                    weaponManager.SetCurrentWeapon(WeaponState.Shotgun);
                }
                else if(weaponManager.GetCurrentWeapon() == WeaponState.Shotgun)
                {
                    weaponManager.SetCurrentWeapon(WeaponState.Machinegun);
                }
                else if (weaponManager.GetCurrentWeapon() == WeaponState.Machinegun)
                {
                    weaponManager.SetCurrentWeapon(WeaponState.Flamethrower);
                }
                else if(weaponManager.GetCurrentWeapon() == WeaponState.Flamethrower)
                {
                    weaponManager.SetCurrentWeapon(WeaponState.Rifle);
                }
            }

            if (input.KeyboardState.IsKeyDown(Keys.P) &&
                !input.PreviousKeyboardState.IsKeyDown(Keys.P) ||
                input.GamePads[0].Buttons.Start == ButtonState.Pressed &&
                input.PreviousGamePads[0].Buttons.Start == ButtonState.Released)
            {
                game.IsGameRunning = false;
                game.IsPaused = true;
            }
        }

        /// <summary>
        /// Updates the player's movement based on input.
        /// </summary>
        /// <param name="velocity"></param>
        /// <param name="input"></param>
        private void UpdatePlayerMovement(ref Vector3 velocity, InputHandler input)
        {
            if (!input.GamePads[0].IsConnected)
            {
                if (input.KeyboardState.IsKeyDown(Keys.A) || input.GamePads[0].ThumbSticks.Left.X < 0)
                {
                    velocity.X = -1;
                }
                if (input.KeyboardState.IsKeyDown(Keys.D) || input.GamePads[0].ThumbSticks.Left.X > 0)
                {
                    velocity.X = velocity.X + 1;
                }
                if (input.KeyboardState.IsKeyDown(Keys.S) || input.GamePads[0].ThumbSticks.Left.Y < 0)
                {
                    velocity.Z = velocity.Z + 1;
                }
                if (input.KeyboardState.IsKeyDown(Keys.W) || input.GamePads[0].ThumbSticks.Left.Y > 0)
                {
                    velocity.Z = -1;
                }
            }
            else
            {
                Vector2 start = new Vector2(velocity.X, velocity.Y);

                // Invert the y value because the thumbstick returns y in the opposite direction
                // that we want it to go in.
                Vector2 target = input.GamePads[0].ThumbSticks.Left;
                target.Y = -target.Y;

                Vector2 result = Vector2.SmoothStep(start, target, .5f);
                if (result.X != 0 && result.Y != 0)
                    result.Normalize();

                velocity.X = result.X;
                velocity.Z = result.Y;
            }
        }

        /// <summary>
        /// Update the player's aim direction using either mouse or gamepad based on input.
        /// </summary>
        /// <param name="input"></param>
        private void UpdateAiming(InputHandler input, GameTime gameTime)
        {
            // Mouse Movement
            if (!input.GamePads[0].IsConnected)
            {
                Vector2 mouseVector = new Vector2(input.MouseState.X, input.MouseState.Y)
                    - new Vector2(this.game.GraphicsDevice.Viewport.Width / 2, this.game.GraphicsDevice.Viewport.Height / 2);

                player.Heading = (float)Math.Atan2(mouseVector.X, mouseVector.Y);
            }
            // Gamepad Movement
            else
            {
                Vector2 target = input.GamePads[0].ThumbSticks.Right;

                // Invert the y value because the thumbstick returns y in the opposite direction
                // that we want it to go in.
                target.Y = -target.Y;

                Vector2 start = new Vector2((float)Math.Sin(player.Heading), (float)Math.Cos(player.Heading));

                Vector2 result = Vector2.SmoothStep(start, target, maxAimSpeed);
              
                // Only normalize when we need to so that we don't slow 
                // down too much when attempting to slow down.
                if (target != Vector2.Zero)
                {
                    target.Normalize();
                    player.Heading = (float)Math.Atan2(result.X, result.Y);
                }
            }
        }

        /// <summary>
        /// Updates the player's shooting using input.
        /// </summary>
        /// <param name="gameTime"></param>
        private void UpdateShooting(GameTime gameTime, InputHandler input)
        {
            if (input.GamePads[0].Buttons.X == ButtonState.Pressed && input.PreviousGamePads[0].Buttons.X == ButtonState.Released ||
                input.KeyboardState.IsKeyDown(Keys.R) && !input.PreviousKeyboardState.IsKeyDown(Keys.R))
            {
                weaponManager.Reload();
                reloadSound.Play();
                return;
            }
            bool LeftDown = input.MouseState.LeftButton == ButtonState.Pressed;
            bool LeftPrev = input.PreviousMouseState.LeftButton == ButtonState.Released;

            bool RightDown = input.GamePads[0].Triggers.Right > 0.0f;
            bool RightPrev = input.PreviousGamePads[0].Triggers.Right <= 0.0f;

            if (LeftDown || RightDown)
            {
                if (weaponManager.Ammo > 0)
                {
                    player.AnimationPlayer.StartClip(player.attackClip);
                    player.Attacking = true;
                    if (weaponManager.GetCurrentWeapon() == WeaponState.Rifle && (LeftDown && LeftPrev || RightDown && RightPrev))
                    {
                        weaponManager.ShootRifle(player, bulletTrailSystem, bloodSystem);
                        rifleSound.Play(.2f, 0, 0);
                        vibrate = .15f;
                    }
                    // Continuous Fire
                    else if (weaponManager.GetCurrentWeapon() == WeaponState.Machinegun)
                    {
                        weaponManager.ShootMachinegun(gameTime, player, bulletTrailSystem, bloodSystem, machineGunSound);
                        this.vibrate = .3f;
                    }
                    else if (weaponManager.GetCurrentWeapon() == WeaponState.Flamethrower)
                    {
                        weaponManager.ShootFlamethrower(gameTime, player, bulletTrailSystem, bloodSystem, flamethrowerSound, ref flameThrowerSystem);
                        this.vibrate = .3f;
                    }
                    else if (weaponManager.GetCurrentWeapon() == WeaponState.Shotgun && (LeftDown && LeftPrev || RightDown && RightPrev))
                    {
                        weaponManager.ShootShotgun(player, bulletTrailSystem, bloodSystem);
                        shotgunSound.Play(.2f, 0, 0);
                        vibrate = .2f;
                    }
                }
            }
            else
            {
                player.Attacking = false;
            }
            // Reload automatically once the ammo runs out.
            if (weaponManager.Ammo <= 0)
            {
                if(hudText != "Reloading!")
                    reloadSound.Play();
                hudText = "Reloading!";
                if (weaponManager.Reloaded(gameTime))
                    hudText = "";
            }
        }

        /// <summary>
        /// Update our background.
        /// </summary>
        /// <param name="elapsedTime"></param>
        /// <param name="velocity"></param>
        private void UpdateBackground(GameTime elapsedTime, Vector3 velocity)
        {
            if (bg1Rect.X > bg1Rect.Width)
            {
                bg1Rect.X -= bg1Rect.Width * 2;
            }
            if (bg2Rect.X > bg2Rect.Width)
            {
                bg2Rect.X -= bg2Rect.Width * 2;
            }

            // Background will always scroll at a constant rate.
            bg1Rect.X += (int)(120 * (float)elapsedTime.ElapsedGameTime.TotalSeconds);
            bg2Rect.X += (int)(120 * (float)elapsedTime.ElapsedGameTime.TotalSeconds);
        }

        /// <summary>
        /// Updates each entity in the game
        /// </summary>
        private void UpdateEntities(ref Vector3 velocity, Camera camera, ref Vector3 camMove,
                        GameTime gameTime)
        {
            // Update Each Entity
            if (velocity != Vector3.Zero)
            {
                player.Velocity = velocity;
                if (!player.Running)
                {
                    player.AnimationPlayer.StartClip(player.runClip);
                    player.Running = true;
                    player.Idle = false;
                }
                player.Update(grid);
            }
            else if (!player.Idle)
            {
                player.AnimationPlayer.StartClip(player.idleClip);
                player.Running = false;
                player.Idle = true;
            }
            
            player.Update(gameTime, flameThrowerSystem);

            // Play heart beat when the player is below 25% of his hp
            if(player.Health <= 25 && player.Health > 0 && !heartPlay)
            {
                instanceOfHeartBeat = heartBeat.CreateInstance();
                instanceOfHeartBeat.Volume = 1f;
                instanceOfHeartBeat.Pitch = .5f;
                instanceOfHeartBeat.IsLooped = true;
                instanceOfHeartBeat.Play();
                heartPlay = true;
            }
            // This if statement turns off the heart beat!
            if ((player.Health > 25 || player.Health <= 0) && heartPlay)
            {
                instanceOfHeartBeat.Dispose();
                heartPlay = false;
            }
            // Random groan sounds coming through
            RandomGroan();

            for (int i = 0; i < portal.ActiveZombies; i++)
            {
                if (zombies[i].Alive && zombies[i].State == AgentState.Exploded)
                {
                    for (int a = 0; a < 2; a++)
                    {
                        fireSystem.AddParticle(zombies[i].Position, Vector3.Zero);
                    }
                    for (int a = 0; a < 2; a++)
                    {
                        smokeSystem.AddParticle(zombies[i].Position, Vector3.Zero);
                    }
                }
                if(zombies[i].Alive)
                {
                    zombies[i].Update();
                    zombies[i].Update(gameTime, flameThrowerSystem);
                }
                else if(zombies[i].OnFire)
                {
                    zombies[i].Update(gameTime, flameThrowerSystem);
                }

                if (!zombies[i].Alive)
                {
                    portal.Update(zombies[i], this.player);
                    zombies[i].UpdateDeathAnimations(gameTime);
                }
            }

            portal.CheckKillCount();

            BruceTaunts();

            if (velocity.X < 0 &&
            player.Position.X <= camera.Position.X - LEFT_FOLLOW_DISTANCE)
            {
                camMove.X = velocity.X;
            }
            if (velocity.X > 0 &&
                player.Position.X >= camera.Position.X + RIGHT_FOLLOW_DISTANCE)
            {
                camMove.X = velocity.X;
            }
            if (velocity.Z < 0 &&
            player.Position.Z <= camera.Position.Z - UP_FOLLOW_DISTANCE)
            {
                camMove.Z = velocity.Z;
            }
            if (velocity.Z > 0 &&
            player.Position.Z >= camera.Position.Z + DOWN_FOLLOW_DISTANCE)
            {
                camMove.Z = velocity.Z;
            }

            camera.Movement = camMove;
        }

        /// <summary>
        /// Updates the vibrate feature used when the player is firing
        /// </summary>
        private void UpdateVibration(GameTime gameTime)
        {
            vibrate -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (vibrate <= 0)
                GamePad.SetVibration(PlayerIndex.One, 0, 0); // Vibrate only when the player is firing
            else
                GamePad.SetVibration(PlayerIndex.One, 8, 8); // Vibrate only when the player is firing
        }

        public void UpdateItemSystem()
        {
            this.itemManager.UpdateItems();
        }

        /// <summary>
        /// Draw all of the entities and move the camera around
        /// based on player movement.
        /// </summary>
        /// <param name="camera">Used to arrange our world's coordinates.</param>
        public void DrawGame(ref Camera camera, float elapsedSeconds, SpriteBatch spriteBatch)
        {
            // Draw the skybox.
            this.skybox.DrawGameEntity(ref camera);

            // Draw the quad for the ground.
            this.quadManager.Draw(game.GraphicsDevice);

            // Draws all of the artifacts that the player sees, buildings, benches, trees, etc.
            foreach (LevelArtifact artifact in townLevel.Artifacts)
            {
                if (camera.CameraFrustrum.Intersects(artifact.BoundingSphere))
                    artifact.DrawGameEntity(ref camera);
            }

            foreach (Game.Item.Item item in itemManager.Items)
            {
                if (camera.CameraFrustrum.Intersects(item.BoundingSphere) && item.Visible == true)
                    item.DrawGameEntity(ref camera);
            }

            // Draw the player entity. This should always
            // appear on top of artifacts.
            player.DrawGameEntity(ref camera);
            if (weaponManager.GetCurrentWeapon() != WeaponState.Flamethrower)
            {
                foreach (Bullet bullet in weaponManager.Bullets)
                {
                    Ray debugRay = new Ray(bullet.GetCurrPosistion(), bullet.GetCurrPosistion() - bullet.GetPrevPosistion());
                    RenderRay.Render(debugRay, 2, game.GraphicsDevice, camera.View, camera.Projection, Color.White);
                }
            }
            // Draw each Zombie game entity, this includes all of the 
            // different zombie types (all currently inherit).
            for (int i = 0; i < portal.ActiveZombies; i++)
            {
                if (camera.CameraFrustrum.Intersects(zombies[i].BoundingSphere))
                    zombies[i].DrawGameEntity(ref camera);
            }

            // Draw our particle systems last.
            this.fireSystem.SetCamera(camera.View, camera.Projection);
            this.smokeSystem.SetCamera(camera.View, camera.Projection);
            this.bulletTrailSystem.SetCamera(camera.View, camera.Projection);
            this.bloodSystem.SetCamera(camera.View, camera.Projection);
            this.flameThrowerSystem.SetCamera(camera.View, camera.Projection);
            this.fireSystem.Draw();
            this.smokeSystem.Draw();
            this.bulletTrailSystem.Draw();
            this.bloodSystem.Draw();
            this.flameThrowerSystem.Draw();

            // Draw a 2D sprite image background that moves behind the HUD
            if (!this.game.IsGameOver)
                this.hud.Draw(spriteBatch, elapsedSeconds);

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            spriteBatch.Draw(menuBackground1, bg1Rect, new Color(255, 255, 255, 100));
            spriteBatch.Draw(menuBackground2, bg2Rect, new Color(255, 255, 255, 100));
            spriteBatch.End();
        }

        public void SetWeapon(WeaponState weapon)
        {
            weaponManager.SetCurrentWeapon(weapon);
        }

        // Random groan sound
        public void RandomGroan()
        {
            int randomGroan = random.Next(0, 2);
            int randomTimer = random.Next(0, 5);
            groanCount += randomTimer;
            if (groanCount >= 500)
            {
                groanCount = 0;
                if (randomGroan == 0)
                {
                    groan1.Play(.2f, 0, 0);
                }
                else
                {
                    groan2.Play(.2f, 0, 0);
                }
            }
        }

        public void BruceTaunts()
        {
            int randomTaunts = random.Next(0, 10);
            int timer;
            if (kills <= 100)
            {
                timer = random.Next(15, 20);
            }
            else
            {
                timer = random.Next(80, 100);
            }
            if (tauntCounter + timer <= kills && kills != 0)
            {
                taunts[randomTaunts].Play(.5f, 0, 0);
                tauntCounter = kills;
            }
        }

        public void PlayLaugh()
        {
            evilLaugh.Play(.7f, 0, 0);
        }

        public void PlaySplat()
        {
            splat.Play(.5f, 0, 0);
        }
        public void PlaySquish()
        {
            squish.Play(.5f, 0, 0);
        }
        public void PlaySpiderSquish()
        {
            spiderSquish.Play(.8f, 0, 0);
        }
    }
}
