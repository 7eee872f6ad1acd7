using Terraria;
using Terraria.ID;
using Terraria.ModLoader;

namespace ChangesProjectiles
{
    /// <summary>
    /// A chest spans two tiles across and two down, so step from the clicked tile back to its
    /// top-left tile, which Chest.isLocked and Chest.Unlock both take.
    /// </summary>
    public class ChangesTiles : GlobalTile
    {
        public override void RightClick(int i, int j, int type)
        {
            Player player = Main.LocalPlayer;
            Tile tile = Main.tile[i, j];
            int chestX = i;
            int chestY = j;
            if (tile.frameX % 36 != 0)
            {
                chestX--;
            }

            if (tile.frameY != 0)
            {
                chestY--;
            }

            // Unlocks only while the Keybrand is the held item and the top-left frameX is 72 or
            // 144. A client tells the server, which unlocks the chest for the other players.
            if (player.HeldItem.type == ItemID.Keybrand && (Main.tile[chestX, chestY].frameX == 72 || Main.tile[chestX, chestY].frameX == 144) && Chest.isLocked(chestX, chestY))
            {
                if (Chest.Unlock(chestX, chestY) && Main.netMode == NetmodeID.MultiplayerClient)
                {
                    NetMessage.SendData(MessageID.Unlock, -1, -1, null, player.whoAmI, 1f, chestX, chestY);
                }
            }
        }
    }
}
