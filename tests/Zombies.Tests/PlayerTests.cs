/*
 * Plays the player through a fresh GameManager session per test, stepping frames at 60 a second
 * with chosen keys, mouse offset and fire button. The tests check movement limits, aim, each
 * weapon's firing, ammunition and reload timing, weapon cycling and medkit pickup. Private
 * managers are read by reflection, and the portal is closed so only a test's own zombies take
 * part.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Zombies.Game;
using Zombies.Game.AI;
using Zombies.Game.Item;
using Zombies.Game.Particle3D;
using Zombies.Game.PlayerEntity;

namespace Zombies.Tests
{
    /// <summary>
    /// The player's moves, aim and weapons, through GameManager's update.
    /// </summary>
    [Collection("Game")]
    public class PlayerTests
    {
        Session session;
        WeaponManager weapons;

        public PlayerTests(GameFixture fixture)
        {
            // xUnit builds a new instance for each test, so each test gets its own session on the
            // shared game.
            session = new Session(fixture.Game);
            session.ClosePortal();
            weapons = Session.Field<WeaponManager>(session.Manager, "weaponManager");
        }

        Player Player { get { return session.Manager.Player; } }

        [Fact]
        public void MovementIsBoundedAndBlockedByOccupiedCells()
        {
            Player.Position = new Vector3(50, 1.8f, -50);
            session.Step(10, new[] { Keys.D });
            // Ten frames of D move X from 50 to 51.8, so the player moves 0.18 a frame; W moves
            // toward -Z at the same rate.
            Assert.Equal(51.8f, Player.Position.X, 3);
            session.Step(10, new[] { Keys.W });
            Assert.Equal(-51.8f, Player.Position.Z, 3);

            Player.Position = new Vector3(221.9f, 1.8f, -50);
            session.Step(5, new[] { Keys.D });
            // Five frames would reach 222.8, but X stops at 222.
            Assert.Equal(222f, Player.Position.X);

            // A tree at (100, -114) fills cells 98 to 101 across.
            Player.Position = new Vector3(96.5f, 1.8f, -113.5f);
            session.Step(30, new[] { Keys.D });
            // Thirty frames would carry X to 101.9; it stops between 97.5 and 98, short of the
            // tree's first cell.
            Assert.InRange(Player.Position.X, 97.5f, 98f);

            // An artifact over the grid's edge fills only the cells inside it.
            LevelGrid grid = session.Manager.LevelGrid;
            int last = session.Game.HeightMap.Width - 1;
            // Centred on the last column, part of this artifact lies past the grid, and
            // registering it must not fail.
            LevelArtifact edge = new LevelArtifact(0, new Vector3(last, 1.8f, -50), 1f, 0f, 2f);
            grid.RegisterGameObject(edge);
            // A Z of -50 maps to row 50 of the grid.
            Assert.True(grid.IsOccupied(last, 50));
            grid.UnregisterGameObject(edge);
            Assert.False(grid.IsOccupied(last, 50));
        }

        [Fact]
        public void TheMouseAimsFromTheScreensCentre()
        {
            session.Step(1, mouse: new Vector2(100, 0));
            // An offset of 100 right of centre gives a heading of π/2, and 50 above centre gives
            // π.
            Assert.Equal(MathHelper.PiOver2, Player.Heading, 4);
            session.Step(1, mouse: new Vector2(0, -50));
            Assert.Equal(MathHelper.Pi, Player.Heading, 4);
        }

        [Fact]
        public void TheRifleFiresOnceAClick()
        {
            session.Manager.SetWeapon(WeaponState.Rifle);
            // Holding the button for five frames fires once and leaves trail particles; only a
            // fresh press after a released frame fires again.
            session.Step(5, fire: true);
            Assert.Equal(1, weapons.Shots);
            Assert.Single(weapons.Bullets);
            Assert.True(Session.Field<ParticleSystem3D>(session.Manager, "bulletTrailSystem").ParticleCount > 0);
            session.Step(1);
            session.Step(1, fire: true);
            Assert.Equal(2, weapons.Shots);
        }

        [Fact]
        public void TheMachineGunFiresWhileHeld()
        {
            session.Manager.SetWeapon(WeaponState.Machinegun);
            session.Step(30, fire: true);
            // One bullet every 0.05 seconds.
            Assert.InRange(weapons.Shots, 7, 10);
            Assert.Equal(40 - weapons.Shots, weapons.Ammo);
        }

        [Fact]
        public void TheShotgunFiresTenPelletsForOneShell()
        {
            session.Manager.SetWeapon(WeaponState.Shotgun);
            session.Step(3, fire: true);
            // Ten pellets cost one shell of a magazine that the next test shows holds 2.
            Assert.Equal(10, weapons.Shots);
            Assert.Equal(10, weapons.Bullets.Count);
            Assert.Equal(1, weapons.Ammo);
        }

        [Fact]
        public void TheFlamethrowerSetsAZombieOnFire()
        {
            Player.Position = new Vector3(50, 1.8f, -50);
            BasicZombie zombie = session.Place(new BasicZombie(0, new Vector3(50, 1.8f, -45), Player, session.Manager, "basic"), "Models\\Zombie");
            session.Manager.SetWeapon(WeaponState.Flamethrower);

            // The zombie stands 5 units from the player; after 20 frames of fire it burns, yet its
            // health still reads 100.
            session.Step(20, fire: true);

            Assert.True(zombie.OnFire);
            Assert.Equal(100, zombie.Health);
        }

        [Fact]
        public void RKeyReloadsAfterTheReloadTime()
        {
            session.Manager.SetWeapon(WeaponState.Machinegun);
            session.Step(10, fire: true);
            Assert.True(weapons.Ammo < 40);

            session.Press(Keys.R);
            // R empties the magazine at once; the refill comes between 142 and 152 frames after
            // the press began, about 2.4 to 2.5 seconds.
            Assert.Equal(0, weapons.Ammo);
            session.Step(140);
            Assert.Equal(0, weapons.Ammo);
            session.Step(10);
            Assert.Equal(40, weapons.Ammo);
        }

        [Fact]
        public void AnEmptyMagazineReloadsByItself()
        {
            session.Manager.SetWeapon(WeaponState.Shotgun);
            session.Step(1, fire: true);
            // A released frame is needed between the two shots, since the shotgun fires once a
            // press.
            session.Step(1);
            session.Step(1, fire: true);
            Assert.Equal(0, weapons.Ammo);

            session.Step(50);
            Assert.Equal(0, weapons.Ammo);
            session.Step(20);
            // The empty magazine refills by itself between 50 and 70 frames after the second shot,
            // about 0.8 to 1.2 seconds, back to 2 shells.
            Assert.Equal(2, weapons.Ammo);
        }

        [Fact]
        public void TabSwitchesWeaponsInTurn()
        {
            session.Manager.SetWeapon(WeaponState.Rifle);
            // From the rifle, Tab goes to shotgun, machine gun, flamethrower and back to rifle.
            WeaponState[] order = { WeaponState.Shotgun, WeaponState.Machinegun, WeaponState.Flamethrower, WeaponState.Rifle };
            foreach (WeaponState weapon in order)
            {
                session.Press(Keys.Tab);
                Assert.Equal(weapon, weapons.GetCurrentWeapon());
            }
        }

        [Fact]
        public void AMedkitHealsUpToAHundredAndMoves()
        {
            Item medkit = Session.Field<ItemManager>(session.Manager, "itemManager").Items[0];

            Player.Health = 40;
            Vector3 spot = medkit.Position;
            // About 3.5 units from the medkit is close enough to take it: health rises by 50 from
            // 40 to 90, and the medkit moves elsewhere while staying visible.
            Player.Position = spot + new Vector3(2.5f, 0, -2.5f);
            session.Step(1);
            Assert.Equal(90, Player.Health);
            Assert.NotEqual(spot, medkit.Position);
            Assert.True(medkit.Visible);

            Player.Health = 70;
            Player.Position = medkit.Position;
            session.Step(1);
            // 70 plus 50 is capped at 100.
            Assert.Equal(100, Player.Health);
        }
    }
}
