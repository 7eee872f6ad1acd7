/*
 * A MetalBeam whose SetDefaults runs the shared setup first, then gives it light 0.5 and Platinum
 * dust.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

namespace MelviTro.Projectiles
{
    public class PlatiBeam : MetalBeam
    {
        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("PlatiBeam");
        }

        public override void SetDefaults()
        {
			base.SetDefaults();
			base.projectile.light = 0.5f;
			dustType = DustID.Platinum;
        }
    }
}
