/*
 * Names a debuff built on DamageOverTime and sets its lifeLoss and Shadowflame dust. The
 * Main.debuff flag marks this type as a debuff, not a buff.
 */
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;

namespace MelviTro.Buffs
{
    public class Decay : DamageOverTime
    {
        public override void SetDefaults()
        {
            DisplayName.SetDefault("Decay");
            Description.SetDefault("Rotting away");
            Main.debuff[Type] = true;
            // 6 life a second, from the flails.
            lifeLoss = 12;
            dustType = DustID.Shadowflame;
        }
    }
}
