/*
 * Holds the active weapon profile and every bullet in flight. SetCurrentWeapon loads ammo, reload
 * time, damage, lifespan and speed. The Shoot methods spawn Bullets from the player along the
 * heading and decrement ammo, and RemoveOldBullets advances them each frame, dropping those whose
 * Update returns false. Reloading is split: Reload empties the magazine, and Reloaded is polled
 * each frame to count down and refill. The machine gun and flamethrower share one fire-rate timer
 * and one sound timer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

using System;
using System.Collections.Generic;

using Zombies.Game.AI;
using Zombies.Game.Particle3D;


namespace Zombies.Game.PlayerEntity
{
    internal class WeaponManager
    {
        List<Bullet> bullets = new List<Bullet>();
        /// <summary>
        /// Seconds between automatic shots, so 0.05 allows up to 20 bullets per second. The Shoot
        /// methods never check ammo, so callers must.
        /// </summary>
        float shotDelay = .05f;
        /// <summary>
        /// These defaults hold only until SetCurrentWeapon, which overwrites all of them except
        /// shotDelay.
        /// </summary>
        int ammo = 20;
        int maxAmmo = 20;
        float reloadTimeLeft = 2f;
        float maxReloadTime = 2f;
        int bulletDamage = 50;
        float bulletLifespan = 2.0f;
        int bulletSpeed = 30;
        WeaponState currentWeapon;

        /// <summary>
        /// Shared by the machine gun and flamethrower, so switching between them carries over
        /// partial progress.
        /// </summary>
        float soundCounter = 0;
        float timeTillShot = 0;
        /// <summary>
        /// Counts bullets spawned, so a shotgun blast adds 10 while ammo drops by 1.
        /// </summary>
        int shots = 0;
        /// <summary>
        /// Fires one bullet per call with no delay timer, and it is the only shot that gets a trail
        /// system. The direction is (sin Heading, 0, cos Heading), built as the difference of two
        /// points at height 3.8. For example, Heading 0 gives (0, 0, 1), which becomes (0, 0,
        /// bulletSpeed) after scaling.
        /// </summary>
        public void ShootRifle(Player player, ParticleSystem3D bulletTrailSystem, ParticleSystem3D bloodSystem)
        {
            shots++;
            Vector3 bulletDirection = new Vector3((float)(Math.Sin(player.Heading) + player.Position.X), 3.8f,
                (float)(Math.Cos(player.Heading) + player.Position.Z))
                - new Vector3(player.Position.X, 3.8f, player.Position.Z);
            Vector3 startPos = player.Position;
            startPos.Y = 3.8f;
            bulletDirection.X = bulletDirection.X * bulletSpeed;
            bulletDirection.Z = bulletDirection.Z * bulletSpeed;
            bullets.Add(new Bullet(bulletTrailSystem, bloodSystem, startPos,
                bulletDirection ,bulletDamage, bulletLifespan));
            ammo--;
        }

        public void ShootMachinegun(GameTime gameTime, Player player , ParticleSystem3D bulletTrailSystem, ParticleSystem3D bloodSystem, SoundEffect machinegunSound)
        {
            // At most one bullet is spawned per call, so below 20 frames per second the fire rate
            // falls to one bullet per frame.
            timeTillShot -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (timeTillShot <= 0)
            {
                timeTillShot = shotDelay;
                shots++;
                Vector3 bulletDirection = new Vector3((float)(Math.Sin(player.Heading) + player.Position.X),
                    3.8f, (float)(Math.Cos(player.Heading) + player.Position.Z)) -
                    new Vector3(player.Position.X, 3.8f, player.Position.Z);
                Vector3 startPos = player.Position;
                // Spread is added before scaling, so at speed 30 the sideways jitter reaches ±3.
                bulletDirection.X += ZombiesMain.RandomBetween(-.1f, .1f);
                bulletDirection.Z += ZombiesMain.RandomBetween(-.1f, .1f);
                startPos.Y = 3.8f;
                bulletDirection.X = bulletDirection.X * bulletSpeed;
                bulletDirection.Z = bulletDirection.Z * bulletSpeed;
                bullets.Add(new Bullet(null, bloodSystem, startPos,
                    bulletDirection, bulletDamage, bulletLifespan));
                ammo--;
            }
            soundCounter += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // The sound repeats every 0.2 seconds of firing, independent of how many bullets
            // spawn.
            if (soundCounter > .2f)
            {
                soundCounter = 0;
                machinegunSound.Play(.1f, 0f, 0f);
            }
        }

        public void ShootFlamethrower(GameTime gameTime, Player player, ParticleSystem3D bulletTrailSystem, ParticleSystem3D bloodSystem, SoundEffect flamethrowerSound, ref ParticleSystem3D flameThrowerSystem)
        {
            timeTillShot -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (timeTillShot <= 0)
            {
                timeTillShot = shotDelay;
                shots++;
                Vector3 bulletDirection = new Vector3((float)(Math.Sin(player.Heading) + player.Position.X),
                    3.8f, (float)(Math.Cos(player.Heading) + player.Position.Z)) -
                    new Vector3(player.Position.X, 3.8f, player.Position.Z);
                Vector3 startPos = player.Position;
                // The ±0.3 spread becomes ±6 after scaling by this weapon's speed of 20.
                bulletDirection.X += ZombiesMain.RandomBetween(-.3f, .3f);
                bulletDirection.Z += ZombiesMain.RandomBetween(-.3f, .3f);
                startPos.Y = 3.8f;
                bulletDirection.X = bulletDirection.X * bulletSpeed;
                bulletDirection.Z = bulletDirection.Z * bulletSpeed;
                bullets.Add(new Bullet(null, bloodSystem, startPos,
                    bulletDirection, bulletDamage, bulletLifespan));
                // The flame particle is given the same start point and velocity as the invisible
                // bullet, so the visible flame follows the hit path.
                flameThrowerSystem.AddParticle(startPos,
                    bulletDirection);
                ammo--;
            }
            soundCounter += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (soundCounter > .5f)
            {
                soundCounter = 0;
                flamethrowerSound.Play(.6f, 0f, 0f);
            }
        }

        /// <summary>
        /// Fires ten pellets, each with its own spread. pelletDirection is reset to the unscaled
        /// heading after each pellet. Without the reset, each pellet would scale the previous
        /// pellet's already scaled vector by bulletSpeed again.
        /// </summary>
        public void ShootShotgun(Player player, ParticleSystem3D bulletTrailSystem, ParticleSystem3D bloodSystem)
        {
            Vector3 bulletDirection = new Vector3((float)(Math.Sin(player.Heading) + player.Position.X), 3.8f,
                (float)(Math.Cos(player.Heading) + player.Position.Z))
                - new Vector3(player.Position.X, 3.8f, player.Position.Z);
            Vector3 startPos = player.Position;
            startPos.Y = 3.8f;
            Vector3 pelletDirection = bulletDirection;
            for (int i = 0; i < 10; i++)
            {
                shots++;
                pelletDirection.X += ZombiesMain.RandomBetween(-.3f, .3f);
                pelletDirection.Z += ZombiesMain.RandomBetween(-.3f, .3f);
                pelletDirection.X = pelletDirection.X * bulletSpeed;
                pelletDirection.Z = pelletDirection.Z * bulletSpeed;
                bullets.Add(new Bullet(null, bloodSystem, startPos,
                pelletDirection, bulletDamage, bulletLifespan));
                pelletDirection = bulletDirection;
            }
            ammo--;
        }

        /// <summary>
        /// Only zeroes ammo. The refill happens in Reloaded once its timer runs out.
        /// </summary>
        public void Reload()
        {
            ammo = 0;
        }

        /// <summary>
        /// Counts reloadTimeLeft down by frame time. Once it goes below zero, ammo is refilled and
        /// the timer is rearmed for the next reload. A 2-second reload at 60 frames per second
        /// returns true just after 120 calls. If polling stops partway, the partial countdown is
        /// kept.
        /// </summary>
        public bool Reloaded(GameTime gameTime)
        {
            reloadTimeLeft -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (reloadTimeLeft < 0)
            {
                ammo = maxAmmo;
                reloadTimeLeft = maxReloadTime;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The index advances only when a bullet is kept, because RemoveAt shifts the next bullet
        /// into the current slot. kills and hits are passed through so each bullet can add to them.
        /// </summary>
        public void RemoveOldBullets(GameTime gameTime, Agent[] zombies, ref int kills, ref int hits)
        {
            int x = 0;
            while (x < bullets.Count)
            {
                if (!bullets[x].Update(gameTime, zombies, ref kills, ref hits, currentWeapon))
                    bullets.RemoveAt(x);
                else
                    x++;
            }
        }

        /// <summary>
        /// Every call refills ammo and resets the reload timer, even when the same weapon is chosen
        /// again. A value matching none of the branches keeps the previous profile but still
        /// becomes currentWeapon.
        /// </summary>
        public void SetCurrentWeapon(WeaponState weapon)
        {
            if (weapon == WeaponState.Pistol)
            {
                maxAmmo = 10;
                ammo = 10;
                reloadTimeLeft = 2f;
                maxReloadTime = 2f;
                bulletDamage = 50;
                bulletLifespan = 2.0f;
                bulletSpeed = 40;
            }
            if (weapon == WeaponState.Machinegun)
            {
                maxAmmo = 40;
                ammo = 40;
                reloadTimeLeft = 2.5f;
                maxReloadTime = 2.5f;
                bulletDamage = 20;
                bulletLifespan = 1.5f;
                bulletSpeed = 30;
            }

            if (weapon == WeaponState.Shotgun)
            {
                // Two blasts of ten pellets before a reload.
                maxAmmo = 2;
                ammo = 2;
                reloadTimeLeft = 1f;
                maxReloadTime = 1f;
                bulletDamage = 20;
                bulletLifespan = .5f;
                bulletSpeed = 30;
            }

            if (weapon == WeaponState.Flamethrower)
            {
                maxAmmo = 80;
                ammo = 80;
                reloadTimeLeft = 2.5f;
                maxReloadTime = 2.5f;
                // Direct damage is zero here. The weapon type still reaches each bullet through
                // RemoveOldBullets.
                bulletDamage = 0;
                bulletLifespan = .5f;
                bulletSpeed = 20;
            }
            currentWeapon = weapon;
        }

        public WeaponState GetCurrentWeapon()
        {
            return currentWeapon;
        }

        public int MaxAmmo { get { return maxAmmo; } set { maxAmmo = value; } }
        public List<Bullet> Bullets { get { return bullets; } set { bullets = value; } }
        public int Ammo { get { return ammo; } set { ammo = value; } }

        public int Shots { get { return shots; } set { shots = value; } }
    }
}
