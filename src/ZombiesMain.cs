/*
 * Hosts the game. It opens a 1280x800 window, registers the input, frame-rate and first-person
 * camera components, and owns the terrain, the game manager and three menu screens. Four flags
 * select the mode. Update advances only the first active mode, checked in the order running, menu,
 * paused, game over. Draw always draws the terrain, adds the game scene when running, paused or
 * over, and then overlays the matching menu. The flags have public setters, so other objects can
 * switch the mode.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ZombieLibrary;
using Zombies.Game;
using Zombies.Game.Graphics;
using Zombies.Screens;

namespace Zombies
{
    public class ZombiesMain : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        BasicEffect effect;
        VertexDeclaration vertexDeclaration;
        /// <summary>
        /// A single static generator serves RandomBetween and the Random property, giving the whole
        /// game one shared sequence.
        /// </summary>
        static Random random = new Random();
        bool isMenu;
        bool isGameRunning;
        bool isPaused;
        bool isGameOver;

        Texture2D heightMap, ground;
        SpriteFont font;

        ZombieLibrary.Camera camera;
        FPS fps;
        InputHandler input;
        TerrainEngine terrainEngine;
        GameManager gameManager;
        MainMenu mainMenu;
        Pause pausedMenu;
        GameOver gameOverMenu;
        Song menuTheme;
        Song background;

        public ZombiesMain()
        {
            /// Graphics
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 800;
            graphics.IsFullScreen = false;

            /// Helper Components
            input = new InputHandler(this);
            // Registered components are updated and drawn by base.Update and base.Draw in every
            // mode, not only while the game runs.
            Components.Add(input);

            fps = new FPS(this, true, false);
            Components.Add(fps);

            camera = new FirstPersonCamera(this);
            Components.Add(camera);
            
            /// Game Objects
            terrainEngine = new TerrainEngine(this);
            mainMenu = new MainMenu(this);
            pausedMenu = new Pause(this);
            gameManager = new GameManager(this);
            gameOverMenu = new GameOver(this);
            
            // The game starts in menu mode with the other three flags off.
            isMenu = true;
            isGameRunning = false;
            isGameOver = false;
            isPaused = false;
        }

        public static float RandomBetween(float min, float max)
        {
            // Returns a value from min up to, but not including, max. For example, min 2, max 6
            // and NextDouble 0.25 give 2 + 0.25 * 4 = 3.
            return min + (float)random.NextDouble() * (max - min);
        }

        protected override void Initialize()
        {
            // The game manager is initialized before base.Initialize, because base.Initialize goes
            // on to call LoadContent, which loads the game manager's content.
            gameManager.Initialize();
            base.Initialize();
        }

        protected override void LoadContent()
        {
            //  Graphics
            spriteBatch = new SpriteBatch(GraphicsDevice);
            effect = new BasicEffect(graphics.GraphicsDevice);
            vertexDeclaration = VertexPositionTexture.VertexDeclaration;
            heightMap = Content.Load<Texture2D>(@"Textures\map03");
            ground = Content.Load<Texture2D>(@"Textures\ground");
            // The terrain is built from the height-map texture as soon as it loads, before any
            // drawing happens.
            terrainEngine.BuildTerrain(heightMap);

            // Scene
            gameManager.LoadContent(camera);
            font = Content.Load<SpriteFont>(@"Fonts\Courier New");
            mainMenu.LoadMenuContent();
            pausedMenu.LoadPauseContent();
            gameOverMenu.LoadContent();

            // Audio
            menuTheme = Content.Load<Song>(@"Audio\Waves\ZombiesOnYourLawn");
            background = Content.Load<Song>(@"Audio\Waves\ClintMansell2");
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            // Calculate our time and press states.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back ==
                ButtonState.Pressed)
                this.Exit();

            if (isGameRunning)
            {
                gameManager.Update(gameTime, input, ref camera);
                // The music is stopped once, on the first running frame. Neither theme flag is
                // cleared anywhere here, so the menu theme starts only the first time the menu is
                // shown.
                if (!themeStopped)
                {
                    MediaPlayer.Stop();
                    themeStopped = true;
                }
            }
            else if (isMenu)
            {
                // The menu's weapon choice is pushed every menu frame, so the selection in place
                // when the menu closes is the one the game uses.
                gameManager.SetWeapon(mainMenu.GetSelectedWeapon());
                mainMenu.UpdateMenu(gameTime, input);
                if (!themeStarted)
                {
                    MediaPlayer.Play(menuTheme);
                    themeStarted = true;
                }
            }
            else if (isPaused)
            {
                pausedMenu.UpdatePause(gameTime, input);
                // Stops the music on every paused frame.
                MediaPlayer.Stop();
            }
            else if(isGameOver)
            {
                gameOverMenu.Update(gameTime, input);
            }
            base.Update(gameTime);
        }

        bool themeStarted;
        bool themeStopped;
        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.CornflowerBlue);
            float elapsedSeconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // The terrain is drawn in every mode, so the menus appear over the landscape.
            terrainEngine.DrawTerrain(ref effect, ref camera, graphics.GraphicsDevice, ref ground, ref vertexDeclaration);
            if (isGameRunning || isPaused || isGameOver)
            {
                // The scene is also drawn while paused or game over, so those menus overlay a
                // frozen game view.
                gameManager.DrawGame(ref camera, elapsedSeconds, spriteBatch);
            }
            if (isMenu)
            {
                mainMenu.DrawMenu(spriteBatch);
            }
            else if (isPaused)
            {
                // The camera's movement is zeroed each frame while paused or game over, because
                // the camera component keeps updating in those modes.
                camera.Movement = Vector3.Zero;
                pausedMenu.DrawPause(spriteBatch);
            }
            else if(isGameOver)
            {
                camera.Movement = Vector3.Zero;
                gameOverMenu.Draw(spriteBatch);
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws a text dump of camera and player state. It opens its own sprite batch, so it must
        /// be called outside any other Begin/End pair. It also reads gamepad 0 from the input
        /// handler.
        /// </summary>
        public void DrawCameraDebug()
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            string cameraDebug = "Camera Position: \n";
            cameraDebug += camera.Position.ToString() + "\n";
            cameraDebug += "Camera Target: \n";
            cameraDebug += camera.Target.ToString() + "\n";
            cameraDebug += "Camera Pitch: ";
            cameraDebug += camera.CameraPitch + "\n";
            cameraDebug += "Camera Yaw: ";
            cameraDebug += camera.CameraYaw + "\n";
            cameraDebug += "Player Position: ";
            cameraDebug += gameManager.Player.Position.ToString() + "\n";
            Vector2 origin = Vector2.Zero;
            cameraDebug += input.GamePads[0].Triggers.Right + " ";
            cameraDebug += input.GamePads[0].ThumbSticks.Left + "\n";

         

            // Draws the text at 0.8 scale and layer depth 0.5, with a zero origin.
            spriteBatch.DrawString(font, cameraDebug, new Vector2(50, 50), Color.White, 0, origin, 0.8f, SpriteEffects.None, .5f);
            spriteBatch.End();
        }


        public static System.Random Random
        {
            get
            {
                return random;
            }
        }

        public SpriteBatch SpriteBatch
        {
            get
            {
                return spriteBatch;
            }
        }

        public bool IsMenu
        {
            get
            {
                return isMenu;
            }
            set
            {
                isMenu = value;
            }
        }

        public bool IsGameRunning
        {
            get
            {
                return isGameRunning;
            }
            set
            {
                isGameRunning = value;
            }
        }

        public bool IsPaused
        {
            get
            {
                return isPaused;
            }
            set
            {
                isPaused = value;
            }
        }

        public bool IsGameOver
        {
            get
            {
                return isGameOver;
            }
            set
            {
                isGameOver = value;
            }
        }

        public Texture2D HeightMap
        {
            get
            {
                return heightMap;
            }
        }
        public GameOver GameOverMenu
        {
            get
            {
                return gameOverMenu;
            }
        }
    }
}
