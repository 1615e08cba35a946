using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace Zombies
{
    public static class PlayerIndexExtensions
    {
      
        public static bool CanBuyGame(this PlayerIndex player)
        {
            // Fetch the SignedInGamer associated with this player index.
            SignedInGamer gamer = Gamer.SignedInGamers[player];

            // Check for issues.
            if (gamer == null)
                return false;

            // Local-only profiles cannot buy, so they are refused here before privileges are
            // checked.
            if (!gamer.IsSignedInToLive)
                return false;

            // Check for parental controls.
            return gamer.Privileges.AllowPurchaseContent;
        }
    }
}
