/*
 * Runs zombies through GameManager's update with a Session over the shared fixture game: tests
 * close the portal and place zombies by hand, or let it spawn a wave, then step frames and check
 * positions, health, kills and particles. Level cells are taken as (int)X across and (int)-Z down,
 * since world Z runs negative; Z -197.5 is row 197. Private counters are read by name through
 * Session.Field.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Zombies.Game;
using Zombies.Game.AI;
using Zombies.Game.Particle3D;
using Zombies.Game.PlayerEntity;
using SkinnedModel;

namespace Zombies.Tests
{
    /// <summary>
    /// Zombies coming through the portal, chasing, biting, burning and dying, through
    /// GameManager's update.
    /// </summary>
    [Collection("Game")]
    public class ZombieTests
    {
        Session session;

        public ZombieTests(GameFixture fixture)
        {
            // xUnit builds a new instance for every test, so each test gets its own Session over
            // the same game.
            session = new Session(fixture.Game);
        }

        Player Player { get { return session.Manager.Player; } }

        [Fact]
        public void ThePortalSendsZombiesInAwayFromThePlayerAndTheyComeToBite()
        {
            Vector3 start = Player.Position;
            // No zombie is alive through frame 199; the 200th frame brings exactly 10 in.
            session.Step(199);
            Assert.DoesNotContain(session.Manager.zombies, zombie => zombie.Alive);

            session.Step(1);
            Agent[] active = Array.FindAll(session.Manager.zombies, zombie => zombie.Alive);
            Assert.Equal(10, active.Length);
            foreach (Agent zombie in active)
            {
                // Each newcomer lies outside the X band start.X-21 to start.X+20, outside the Z
                // band start.Z-18 to start.Z+24, and on a free cell.
                Assert.True(zombie.Position.X < start.X - 21 || zombie.Position.X > start.X + 20);
                Assert.True(zombie.Position.Z < start.Z - 18 || zombie.Position.Z > start.Z + 24);
                Assert.False(session.Manager.LevelGrid.IsOccupied((int)zombie.Position.X, (int)-zombie.Position.Z));
            }

            float nearest = float.MaxValue;
            foreach (Agent zombie in active)
                nearest = Math.Min(nearest, Vector3.Distance(zombie.Position, start));
            session.Step(60);
            float nearestNow = float.MaxValue;
            foreach (Agent zombie in active)
                nearestNow = Math.Min(nearestNow, Vector3.Distance(zombie.Position, start));
            // Sixty frames later the nearest of the ten is closer to where the player stood.
            Assert.True(nearestNow < nearest);

            for (int i = 0; i < 3000 && Player.Health == 100; i++)
                session.Step(1);
            Assert.True(Player.Health < 100);
        }

        [Fact]
        public void AZombieGoesRoundAWallOverFreeCellsAndBites()
        {
            session.ClosePortal();
            // The walls fill cells 116 to 133 across and 201 to 206 down.
            Player.Position = new Vector3(125, 1.8f, -210);
            // Player row 210 and zombie row 197 share column 125 with the wall rows between, so it
            // cannot walk straight down.
            BasicZombie zombie = session.Place(new BasicZombie(0, new Vector3(125, 1.8f, -197), Player, session.Manager, "basic"), "Models\\Zombie");
            LevelGrid grid = session.Manager.LevelGrid;

            int frames = 0;
            // Capped at 1500 frames; every frame the zombie's cell must be free of wall.
            while (Player.Health == 100 && frames++ < 1500)
            {
                session.Step(1);
                Assert.False(grid.IsOccupied((int)zombie.Position.X, (int)-zombie.Position.Z));
            }

            Assert.Equal(AgentState.Attack, zombie.State);
            Assert.True(Player.Health < 100);
            session.Step(10);
            // Ten frames after the first damage health is exactly 89, pinning how much and how
            // often a bite takes.
            Assert.Equal(89, Player.Health);
        }

        [Fact]
        public void PathsGoOverFreeCellsAndFallBackToAStraightStep()
        {
            AgentPathing pathing = new AgentPathing(session.Manager);
            LevelGrid grid = session.Manager.LevelGrid;
            Vector3 target = new Vector3(125.3f, 1.8f, -210.6f);

            // CalculatePath takes the target first and the start second; the last node is the
            // exact target, not a cell centre.
            List<PathNode> path = pathing.CalculatePath(target, new Vector3(125.5f, 1.8f, -197.5f));
            Assert.Equal(new Vector3(125.3f, 1.8f, -210.6f), path[path.Count - 1].Vector);
            // Begins at the start's cell, so each node must be free and touch the one before,
            // diagonals included.
            Point previous = new Point(125, 197);
            foreach (PathNode node in path)
            {
                Point cell = new Point((int)node.Vector.X, (int)-node.Vector.Z);
                Assert.False(grid.IsOccupied(cell.X, cell.Y));
                Assert.True(Math.Abs(cell.X - previous.X) <= 1 && Math.Abs(cell.Y - previous.Y) <= 1);
                previous = cell;
            }

            // Inside the wall: no way in, so the step leads straight at it.
            path = pathing.CalculatePath(new Vector3(125, 5, -203), new Vector3(125.5f, 1.8f, -197.5f));
            Assert.Single(path);
            // The target's height 5 comes back as 1.8, the height used for every position here.
            Assert.Equal(new Vector3(125, 1.8f, -203), path[0].Vector);
        }

        [Fact]
        public void BulletsKillAZombieAndCountTheKillAndTheHits()
        {
            session.ClosePortal();
            Player.Position = new Vector3(50, 1.8f, -50);
            BasicZombie zombie = session.Place(new BasicZombie(0, new Vector3(50, 1.8f, -42), Player, session.Manager, "basic"), "Models\\Zombie");
            session.Manager.SetWeapon(WeaponState.Machinegun);

            // Machinegun fire each frame for up to 120 frames, with the zombie 8 units away along
            // Z.
            for (int i = 0; i < 120 && zombie.Alive; i++)
                session.Step(1, fire: true);

            Assert.False(zombie.Alive);
            Assert.True(zombie.Health <= 0);
            Assert.Equal(1, session.Manager.Kills);
            // Five hits register before it dies, for one kill.
            Assert.Equal(5, Session.Field<int>(session.Manager, "hits"));
            Assert.True(Session.Field<ParticleSystem3D>(session.Manager, "bloodSystem").ParticleCount > 0);
        }

        [Fact]
        public void ASuicideZombieBlowsUpHurtingThePlayerAndZombiesBesideIt()
        {
            session.ClosePortal();
            Player.Position = new Vector3(50, 1.8f, -50);
            // One frame holding D moves the player first; the bomber goes 1.5 to its side, a
            // neighbour 1.5 further along Z.
            session.Step(1, new[] { Keys.D });
            Vector3 spot = Player.Position + new Vector3(1.5f, 0, 0);
            SuicideZombie bomber = session.Place(new SuicideZombie(0, spot, Player, session.Manager, "suicide"), "Models\\BomberZombie");
            BasicZombie neighbour = session.Place(new BasicZombie(1, spot + new Vector3(0, 0, 1.5f), Player, session.Manager, "basic"), "Models\\Zombie", 1);
            BasicZombie farAway = session.Place(new BasicZombie(2, new Vector3(90, 1.8f, -50), Player, session.Manager, "basic"), "Models\\Zombie", 2);

            session.Step(3);

            Assert.False(bomber.Alive);
            Assert.False(neighbour.Alive);
            Assert.True(farAway.Alive);
            // Bomber and neighbour both die within three frames, yet Kills counts one; the player
            // ends between 80 and 85 health.
            Assert.Equal(1, session.Manager.Kills);
            Assert.InRange(Player.Health, 80, 85);
        }

        [Fact]
        public void FireBurnsTenHealthEveryThirtyUpdatesUntilTheZombieDies()
        {
            session.ClosePortal();
            BasicZombie zombie = session.Place(new BasicZombie(0, new Vector3(150, 1.8f, -150), Player, session.Manager, "basic"), "Models\\Zombie");
            zombie.OnFire = true;

            // Sixty frames burn 20 health, 10 every 30 updates, and the fire stays lit.
            session.Step(60);
            Assert.Equal(80, zombie.Health);
            Assert.True(zombie.OnFire);
            // A burning zombie's timed update runs once a frame: one flame a second.
            session.Step(1);
            // That frame leaves exactly one flame particle alive.
            Assert.Equal(1, Session.Field<ParticleSystem3D>(session.Manager, "flameThrowerSystem").ParticleCount);

            zombie.Health = 10;
            // At 10 health the next burn tick within 30 frames kills it, puts the fire out and
            // counts the kill.
            session.Step(30);
            Assert.False(zombie.Alive);
            Assert.False(zombie.OnFire);
            Assert.Equal(1, session.Manager.Kills);
        }

        [Fact]
        public void SkinnedModelsGetThePlayersAndTheZombiesClips()
        {
            // Model.Tag holds the SkinningData, and the player's clips must be the same objects as
            // its Shoot and Run clips.
            SkinningData marine = (SkinningData)Player.Model.Tag;
            Assert.NotNull(Player.AnimationPlayer);
            Assert.Same(marine.AnimationClips["Shoot"], Player.attackClip);
            Assert.Same(marine.AnimationClips["Run"], Player.runClip);

            foreach (Agent zombie in session.Manager.zombies)
            {
                SkinningData clips = (SkinningData)zombie.Model.Tag;
                Assert.NotNull(zombie.AnimationPlayer);
                Assert.Same(clips.AnimationClips["Bite"], zombie.biteClip);
                Assert.Same(clips.AnimationClips["Die"], zombie.dieClip);
                // Zombies take Bite and Die clips and leave attackClip null.
                Assert.Null(zombie.attackClip);
            }
        }
    }
}
