/*
 * Shared weapon state and per-frame logic. A shot takes one round from both the magazine and the
 * total and reuses the first dead ManBullet in Items.bulletList. A reload runs a frame timer, then
 * moves rounds from the reserve into the magazine. addAmmo buys reserve rounds with the player's
 * score. The total stays equal to magazine plus reserve, and the upgrade methods are empty here,
 * for each weapon to override.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Zombies
{
    class Weapons
    {
        public const int maxAmmoMaxUpgrade = 4;
        public const int damageMaxUpgrade = 4;
        public const int reloadMaxUpgrade = 4;
        public const int rateMaxUpgrade = 4;

        public string name;
        public int maxAmmo;
        public int ammo;
        public int totalAmmo;
        public int maxTotalAmmo;
        public int rechargeAmmo;
        public int maxRechargeAmmo;
        public int firingTimer, rate;
        public int reloadTimer, reloadTime;
        public bool reloading;
        public bool unlocked;
        public int damage;
        public int ammoCost;

        public int maxAmmoUpgrade = 0, damageUpgrade = 0, reloadUpgrade = 0, rateUpgrade = 0;
        public Weapons()
        {

        }

        public virtual void pressShoot()
        {
            // The timer counts on every call, so after a pause the first shot fires at once.
            firingTimer++;
            if (Choose.mouse.LeftButton == ButtonState.Pressed || Choose.keyboard.IsKeyDown(Keys.Space))
            {
                if (CheckShooting())
                {
                    Shoot();
                }
            }
        }
        protected bool CheckShooting()
        {
            // With rate 10, the reset to 0 and the > test allow at most one shot every 11 frames.
            if (firingTimer > rate && ammo > 0 && !reloading) return true;
            else return false;
        }
        protected void Shoot()
        {
            firingTimer = 0;
            ammo--;
            totalAmmo--;
            // The pooled bullet starts at the player's position and heading and carries this
            // weapon's damage.
            foreach (ManBullet bullet in Items.bulletList)
            {
                if (bullet.GetType() == typeof(ManBullet) && bullet.alive == false)
                {
                    bullet.position = Items.man.position;
                    bullet.area.X = (int)Items.man.position.X;
                    bullet.area.Y = (int)Items.man.position.Y;
                    bullet.rotation = Items.man.rotation;
                    bullet.damage = damage;
                    bullet.alive = true;
                    break;
                }
            }
        }

        public void pressReload()
        {
            // A reload starts only on a fresh R press with a magazine that is not full and a
            // reserve that is not empty. Once started, it runs to the end without the key.
            if (Choose.keyboard.IsKeyDown(Keys.R) && Choose.prevKeyboard.IsKeyUp(Keys.R) && ammo != maxAmmo && rechargeAmmo != 0)
                reloading = true;

            if (reloading)
                reloadTimer++;

            if (CheckReloading())
            {
                Reload();
            }
        }
        private bool CheckReloading()
        {
            if (reloadTimer > reloadTime) return true;      //ricaricamento completato
            else return false;
        }
        private void Reload()
        {
            // For example, maxAmmo 64, ammo 10 and reserve 30 give a difference of 54 > 30, so the
            // magazine becomes 40 and the reserve 0.
            int diference = maxAmmo - ammo;
            if (rechargeAmmo >= diference)
            {
                rechargeAmmo -= diference;
                ammo = maxAmmo;
            }
            else 
            {
                ammo += rechargeAmmo;
                rechargeAmmo = 0;
            }

            reloadTimer = 0;
            reloading = false;
        }
        public void addAmmo()
        {
            // At most 50 rounds per call. With ammoCost 50 and score 420, the 50-round cost of
            // 2500 is too high, so cost becomes 400 and 8 rounds are bought.
            int diference = maxTotalAmmo - totalAmmo;
            int reach = Items.man.score;
            if(diference > 50)
                diference = 50;
            int cost = diference * ammoCost;
            if (cost > reach)
            {
                cost = reach - reach % ammoCost;
                diference = cost / ammoCost;
            }
            Items.man.score -= cost;
            totalAmmo += diference;
            rechargeAmmo += diference;
            // Rounds beyond the reserve cap go into the magazine. Because the total never exceeds
            // maxTotalAmmo, the magazine stays within maxAmmo.
            if (rechargeAmmo > maxRechargeAmmo)
            {
                ammo += rechargeAmmo - maxRechargeAmmo;
                rechargeAmmo = maxRechargeAmmo;
            }
        }

        /// <summary>
        /// Weapons without an override ignore upgrades.
        /// </summary>
        public virtual void upgradeMaxAmmo()
        {
        }
        public virtual void upgradeDamage()
        {
        }
        public virtual void upgradeReload()
        {
        }
        public virtual void upgradeRate()
        {
        }
    }
}
