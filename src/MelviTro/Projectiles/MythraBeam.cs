/*
 * A MetalBeam whose SetDefaults runs the shared setup first, then gives it light 0.4 and dust type
 * 49.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

namespace MelviTro.Projectiles
{
    public class MythraBeam : MetalBeam
    {
        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("MythraBeam");
        }

        public override void SetDefaults()
        {
			base.SetDefaults();
			base.projectile.light = 0.4f;
			dustType = 49;
        }
    }
}
