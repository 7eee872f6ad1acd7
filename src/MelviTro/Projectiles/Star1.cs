namespace MelviTro.Projectiles
{
    /// <summary>
    /// the Christmas Tree Sword's star, as the garlands: 4 frames, turned along its flight.
    /// </summary>
    public class Star1 : Garlands0
    {
		public override void SetStaticDefaults()
		{
			base.SetStaticDefaults();
			base.DisplayName.SetDefault("Star1");
		}

		public override void SetDefaults()
		{
			base.SetDefaults();
			base.projectile.width = 40;
			base.projectile.height = 40;
		}
    }
}
