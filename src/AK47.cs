/*
 * Sets up one concrete weapon. The constructor fills the inherited ammo, timing and damage fields,
 * and each override raises one stat by a fixed step per call until the shared cap of four upgrades
 * in Weapons. Total ammo is kept equal to magazine plus reserve: 64 + 64 = 128 at start.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Zombies
{
    class AK47 : Weapons
    {
        public static int weaponsID = 1;
        public AK47()
        {
            name = "AK47";
            maxAmmo = 64;
            ammo = maxAmmo;
            maxTotalAmmo = 128;
            totalAmmo = maxTotalAmmo;
            // The reserve starts at 128 - 64 = 64 rounds.
            maxRechargeAmmo = maxTotalAmmo - maxAmmo;
            rechargeAmmo = maxRechargeAmmo;
            firingTimer = 0;
            // firingTimer must exceed rate between shots, so a lower rate means faster fire.
            rate = 10;
            reloadTimer = 0;
            reloadTime = 180;
            reloading = false;
            damage = 200;
            unlocked = true;
            ammoCost = 50;
        }

        public override void upgradeMaxAmmo()
        {
            if (maxAmmoUpgrade >= maxAmmoMaxUpgrade)
                return;
            maxAmmoUpgrade++;
            maxAmmo += 16;
            maxRechargeAmmo += 32;
            // After one upgrade the total becomes 80 + 96 = 176.
            maxTotalAmmo = maxAmmo + maxRechargeAmmo;
        }
        public override void upgradeDamage()
        {
            if (damageUpgrade >= damageMaxUpgrade)
                return;
            damageUpgrade++;

            damage += 50;
        }
        public override void upgradeReload()
        {
            if (reloadUpgrade >= reloadMaxUpgrade)
                return;
            reloadUpgrade++;

            // After four upgrades the reload takes 180 - 96 = 84 frames.
            reloadTime -= 24;
        }
        public override void upgradeRate()
        {
            if (rateUpgrade >= rateMaxUpgrade)
                return;
            rateUpgrade++;

            // After four upgrades rate drops from 10 to 6.
            rate--;
        }
    }
}
