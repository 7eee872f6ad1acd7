/*
 * Has the same shape as Decay, with fire dust and a larger lifeLoss. It names the buff, flags it
 * in Main.debuff and sets the two DamageOverTime fields.
 */
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;

namespace MelviTro.Buffs
{
    public class Heavyburn : DamageOverTime
    {
        public override void SetDefaults()
        {
            DisplayName.SetDefault("Heavyburn");
            Description.SetDefault("Burning heavily");
            Main.debuff[Type] = true;
            // Stronger than On Fire! (8): 10 life a second.
            lifeLoss = 20;
            dustType = DustID.Fire;
        }
    }
}
