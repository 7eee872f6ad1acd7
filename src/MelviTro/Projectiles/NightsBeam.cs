using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class NightsBeam : MetalBeam
    {

		public override void SetStaticDefaults()
		{
			base.DisplayName.SetDefault("NightsBeam");
		}

		public override void SetDefaults()
		{
			base.SetDefaults();
			base.projectile.light = 0.5f;
			// The Night's Edge's dust, as its ready cue in HoldItem.
			dustType = 173;
			drawOffsetX = -19;
		}

		/// <summary>
		/// Spins 0.4 radians a tick the way it flies, instead of the metal beams' pulse.
		/// </summary>
		public override void AI()
		{
			base.projectile.rotation += base.projectile.velocity.X < 0f ? -0.4f : 0.4f;

			Dust.NewDust(base.projectile.position, base.projectile.width, base.projectile.height, dustType, base.projectile.velocity.X * 0.1f, base.projectile.velocity.Y * 0.1f, 0, default(Color), 0.7f);
		}
    }
}
