/*
 * Adjusts two vanilla buffs for every player. While Archery is active, its update lowers the arrow
 * damage multiplier, and while Panic is active it raises all damage. The tooltip hook rewrites
 * both buff descriptions to match.
 */
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;

namespace ChangesBuffs
{
    public class ChangesBuffs : GlobalBuff
    {
        public override void Update(int type, Player player, ref int buffIndex)
        {
            switch (type)
            {
                case BuffID.Archery:
                    // The change is applied on each update while the buff is active, so it is tied
                    // to the buff's presence.
                    player.arrowDamage -= 0.08f;
                    break;
                case BuffID.Panic:
                    player.allDamage += 0.25f;
                    break;
            }
        }

        public override void ModifyBuffTip(int type, ref string tip, ref int rare)
        {
            switch (type)
            {
                case BuffID.Archery:
                    tip = "10% increased arrow damage, 20% increased arrow speed";
                    break;
                case BuffID.Panic:
                    tip = "Movement speed and damage increased";
                    break;
            }
        }
    }
}
