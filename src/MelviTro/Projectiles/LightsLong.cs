namespace MelviTro.Projectiles
{
    /// <summary>
    /// the Christmas Tree Sword's lights, as the garlands: 4 frames, turned along its flight.
    /// </summary>
    public class LightsLong : Garlands0
    {
		public override void SetStaticDefaults()
		{
			base.SetStaticDefaults();
			base.DisplayName.SetDefault("LightsLong");
		}

		public override void SetDefaults()
		{
			base.SetDefaults();
			base.projectile.width = 100;
			base.projectile.height = 30;
		}
    }
}
