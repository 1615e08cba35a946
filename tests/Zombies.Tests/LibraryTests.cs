/*
 * Exercises library parts one at a time against the shared, already loaded game: the first-person
 * camera's start and movement, the input handler's hand-over of states, terrain heights taken from
 * a tiny height map, and the frame counter. Each test builds its own object, so only the game and
 * its device are shared.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;
using ZombieLibrary;

namespace Zombies.Tests
{
    /// <summary>
    /// Joining the Game collection hands in the fixture's one running game and keeps these tests
    /// from running alongside the others.
    /// </summary>
    [Collection("Game")]
    public class LibraryTests
    {
        ZombiesMain game;

        public LibraryTests(GameFixture fixture)
        {
            game = fixture.Game;
        }

        [Fact]
        public void CameraStartsOnThePlayerAndFollowsMovementAtThePlayersPace()
        {
            Camera camera = new FirstPersonCamera(game);
            camera.Initialize();
            Viewport viewport = game.GraphicsDevice.Viewport;
            Vector3 start = new Vector3(81, 1.8f, -95);

            // The start point projects to the viewport's centre, so the camera looks straight at
            // it; the next assert puts the camera above it and on its +Z side.
            Vector3 onScreen = viewport.Project(start, camera.Projection, camera.View, Matrix.Identity);
            Assert.Equal(viewport.Width / 2f, onScreen.X, 1);
            Assert.Equal(viewport.Height / 2f, onScreen.Y, 1);
            Assert.True(camera.Position.Z > start.Z && camera.Position.Y > start.Y);

            Vector3 before = camera.Position;
            camera.Movement = new Vector3(1, 0, -1);
            // A new GameTime has zero elapsed time, yet the camera still moves, so the step of
            // 0.18 along the normalised movement is taken per update, not scaled by seconds.
            camera.Update(new GameTime());
            Vector3 step = Vector3.Normalize(new Vector3(1, 0, -1)) * .18f;
            Assert.Equal(before + step, camera.Position);
            onScreen = viewport.Project(start + step, camera.Projection, camera.View, Matrix.Identity);
            Assert.Equal(viewport.Width / 2f, onScreen.X, 1);
            Assert.Equal(viewport.Height / 2f, onScreen.Y, 1);
            // Moved by the same step as the camera, the target stays centred and inside the view
            // frustum.
            Assert.True(camera.CameraFrustrum.Contains(start + step) == ContainmentType.Contains);

            camera.Movement = Vector3.Zero;
            camera.Update(new GameTime());
            // With zero movement an update leaves the position where it was.
            Assert.Equal(before + step, camera.Position);
        }

        [Fact]
        public void InputKeepsTheStatesOfTheUpdateBefore()
        {
            InputHandler input = new InputHandler(game);
            input.KeyboardState = new KeyboardState(Keys.Tab);
            input.GamePads[0] = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.B);

            // The hand-set Tab and B states become the previous states; the current keyboard is
            // read afresh, so the last assert holds only while Tab is not held on the real
            // keyboard.
            input.Update(new GameTime());

            Assert.True(input.PreviousKeyboardState.IsKeyDown(Keys.Tab));
            Assert.True(input.PreviousGamePads[0].IsButtonDown(Buttons.B));
            Assert.False(input.KeyboardState.IsKeyDown(Keys.Tab));
        }

        [Fact]
        public void TerrainHeightsFollowTheHeightMap()
        {
            // A 3 by 2 map whose pixels run row by row, so pixel y * 3 + x gives heights[x, y].
            Texture2D heightMap = new Texture2D(game.GraphicsDevice, 3, 2);
            heightMap.SetData(new[] { new Color(0, 0, 0), new Color(255, 0, 0), new Color(51, 0, 0),
                                      new Color(102, 0, 0), new Color(0, 0, 0), new Color(255, 255, 255) });
            TerrainEngine terrain = new TerrainEngine(game);

            terrain.BuildTerrain(heightMap);

            Assert.Equal(0f, terrain.heights[0, 0]);
            // Red 255 gives the full HeightScale, 51 gives 51 / 255 = 0.2 of it and 102 gives 0.4;
            // white at (2, 1) gives the same as pure red.
            Assert.Equal(TerrainEngine.HeightScale, terrain.heights[1, 0]);
            Assert.Equal(.2f * TerrainEngine.HeightScale, terrain.heights[2, 0], 4);
            Assert.Equal(.4f * TerrainEngine.HeightScale, terrain.heights[0, 1], 4);
            Assert.Equal(TerrainEngine.HeightScale, terrain.heights[2, 1]);
        }

        [Fact]
        public void FpsCountsTheFramesOfTheLastSecond()
        {
            FPS fps = new FPS(game, true, false);
            for (int i = 0; i < 25; i++)
            {
                fps.Draw(new GameTime());
                // 25 updates of 0.04 seconds add up to one second, after which the 25 draws become
                // the frame rate.
                fps.Update(new GameTime(System.TimeSpan.Zero, System.TimeSpan.FromSeconds(.04)));
            }

            Assert.Equal(25, fps.FrameRate);
            // Building the counter with these arguments leaves the game off fixed time steps.
            Assert.False(game.IsFixedTimeStep);
        }
    }
}
