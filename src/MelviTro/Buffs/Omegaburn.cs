using Terraria;
using Terraria.ID;
using Terraria.ModLoader;

namespace MelviTro.Buffs
{
    public class Omegaburn : DamageOverTime
    {
        public override void SetDefaults()
        {
            DisplayName.SetDefault("Omegaburn");
            Description.SetDefault("Burning to ashes");
            Main.debuff[Type] = true;
            // The strongest of the three: 50 life a second, for Daybreak's short proc.
            lifeLoss = 100;
            dustType = DustID.Fire;
        }
    }
}
