/*
 * Changes the stats, firing and hit effects of many vanilla items through a tModLoader GlobalItem.
 * SetDefaults rewrites stats and projectile types when an item is set up, and later hooks reshape
 * each use. For right-click weapons, AltFunctionUse enables the second mode, CanUseItem rewrites
 * the item's stats for the chosen mode, and PickAmmo and Shoot then swap, add or suppress
 * projectiles. Shoot lets the ore swords fire their beam only above a health fraction, which it
 * stores in the per-item field healthCon. HoldItem reads that same field to play a sound and dust,
 * so that effect follows whatever threshold the last shot set. The damage and knockback hooks scan
 * the equipped accessory slots, OnHitNPC adds on-hit effects, and ModifyTooltips edits tooltip
 * text to describe the changes.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;
using Terraria.DataStructures;
using Terraria.GameInput;
using MelviTro;
using MelviTro.Buffs;
using MelviTro.Projectiles;
using Projectiles = MelviTro.Projectiles;

namespace ChangesWeapons
{
	/// <summary>
	/// A GlobalItem sees every item in the game, so each hook filters on item.type and leaves
	/// unmatched items alone. InstancePerEntity is true, so each item holds its own healthCon,
	/// while the two static fields are shared by every item and player in the process.
	/// </summary>
	public class ChangesWeapons : GlobalItem
	{
		/// <summary>
		/// Read only by the Heat Ray case in Shoot, where shootDelay + 6 sets the period: with the
		/// value 1, every seventh shot adds a Heat Sphere.
		/// </summary>
		static int shootDelay = 1;
		/// <summary>
		/// Counts Heat Ray shots and is never reset. Because it is static, shots from every Heat
		/// Ray held by any player in this process advance the same count.
		/// </summary>
		static int swingCount = 0;
		/// <summary>
		/// Health fraction for the sword beams. It starts at 1 on each item instance and is changed
		/// only by the sword cases in Shoot, so before the first shot HoldItem tests against full
		/// health.
		/// </summary>
		double healthCon = 1;

	/// <summary>
	/// Overwrites chosen vanilla stats by item type, and types with no case keep their vanilla
	/// values. Stacked case labels share one block of values. Setting shoot here gives an item the
	/// projectile type that PickAmmo and Shoot can later replace or suppress.
	/// </summary>
	public override void SetDefaults(Item item)
	{
		switch (item.type)
		{
			// The four thrown weapons here swap their projectile for this mod's versions and set
			// useTime equal to useAnimation, so the use interval and the animation last the same
			// number of ticks.
			case ItemID.IceBoomerang:
				item.shoot = ModContent.ProjectileType<Projectiles.IceBoomerang>();
				item.useTime = 22;
				item.useAnimation = 22;
			break;

			case ItemID.Flamarang:
				item.shoot = ModContent.ProjectileType<Projectiles.Flamarang>();
				item.useTime = 16;
				item.useAnimation = 16;
			break;

			case ItemID.EnchantedBoomerang:
				item.shoot = ModContent.ProjectileType<Projectiles.EnchantedBoomerang>();
				item.useTime = 22;
				item.useAnimation = 22;
			break;

			case ItemID.ThornChakram:
				item.shoot = ModContent.ProjectileType<Projectiles.ThornChakram>();
				item.useTime = 22;
				item.useAnimation = 22;
			break;

			case ItemID.FlamingArrow:
				item.shootSpeed = 5f;
				item.knockBack = 6f;
			break;

			case ItemID.LightsBane:
				item.shootSpeed = 5f;
				item.autoReuse = true;
			break;

			case ItemID.UnholyArrow:
				item.damage = 12;
				item.knockBack = 3f;
			break;

			case ItemID.JestersArrow:
				item.knockBack = 0f;
			break;

			// These items only gain autoReuse, so holding the use button keeps attacking, and
			// their other stats stay vanilla.
			case ItemID.Starfury:
			case ItemID.MagicMissile:
			case ItemID.Flamelash:
			case ItemID.BladeofGrass:
			case ItemID.MagicDagger:
			case ItemID.TrueExcalibur:
			case ItemID.BloodButcherer:
			case ItemID.SniperRifle:
			case ItemID.InfernoFork:
				item.autoReuse = true;
			break;

			case ItemID.FieryGreatsword:
				item.useTime = 40;
				item.useAnimation = 40;
				item.autoReuse = true;
			break;

			case ItemID.Muramasa:
				item.damage = 23;
				item.autoReuse = true;
			break;

			case ItemID.BallOHurt:
			case ItemID.DaoofPow:
			case ItemID.FlowerPow:
				item.shootSpeed = 18f;
			break;

			case ItemID.BlueMoon:
				item.shootSpeed = 20f;
				item.damage = 30;
			break;

			case ItemID.WaterBolt:
				item.damage = 17;
			break;

			case ItemID.Sunfury:
				item.shootSpeed = 24f;
			break;

			case ItemID.JungleHat:
				item.defense = 6;
			break;

			case ItemID.JungleShirt:
				item.defense = 7;
			break;

			case ItemID.MeteorShot:
			case ItemID.CrystalBullet:
				item.damage = 7;
			break;

			case ItemID.HellfireArrow:
				item.damage = 16;
			break;

			// Night's Edge gets a NightsBeam projectile. HoldItem plays its sound and dust on each
			// use, and Shoot adds a firing sound, both keyed on this type.
			case ItemID.NightsEdge:
				item.shoot = ModContent.ProjectileType<Projectiles.NightsBeam>();
				item.damage = 40;
				item.useTime = 60;
				item.useAnimation = 30;
				item.autoReuse = true;
				item.shootSpeed = 7f;
			break;

			// Excalibur is marked melee and given an ExcaliburBeam, which fires on every swing
			// because Shoot has no case for it.
			case ItemID.Excalibur:
				item.melee = true;
				item.useTime = 31;
				item.useAnimation = 24;
				item.shoot = ModContent.ProjectileType<Projectiles.ExcaliburBeam>();
				item.shootSpeed = 8.5f;
			break;

			case ItemID.MythrilHood:
				item.defense = 4;
			break;

			case ItemID.MythrilHelmet:
				item.defense = 20;
			break;

			case ItemID.MythrilHat:
				item.defense = 7;
			break;

			case ItemID.MythrilChainmail:
				item.defense = 14;
			break;

			case ItemID.MythrilGreaves:
				item.defense = 10;
			break;

			case ItemID.MythrilHalberd:
			case ItemID.CobaltNaginata:
				item.useTime = 31;
				item.useAnimation = 31;
			break;

			case ItemID.AdamantiteGlaive:
				item.useTime = 30;
				item.useAnimation = 30;
			break;

			case ItemID.BreakerBlade:
				item.scale = 2f;
				item.damage = 80;
				item.useTime = 40;
				item.useAnimation = 40;
				item.height = 90;
				item.width = 80;
				item.autoReuse = true;
				break;
			case ItemID.BeamSword:
				item.damage = 20;
				item.knockBack = 3f;
				item.useTime = 15;
				item.useAnimation = 15;
				item.autoReuse = true;
			break;

			// The ore swords and the gold and platinum broadswords each get their own beam
			// projectile. Shoot fires it only while the player's life is above the fraction set
			// for that sword.
			case ItemID.CobaltSword:
				item.damage = 39;
				item.useTime = 41;
				item.useAnimation = 22;
				item.shoot = ModContent.ProjectileType<Projectiles.CobaBeam>();
				item.shootSpeed = 8f;
			break;

			case ItemID.PalladiumSword:
				item.damage = 46;
				item.useTime = 39;
				item.useAnimation = 26;
				item.UseSound = SoundID.Item1;
				item.shoot = ModContent.ProjectileType<Projectiles.PallaBeam>();
				item.shootSpeed = 8.5f;
			break;

			case ItemID.MythrilSword:
				item.damage = 50;
				item.useTime = 37;
				item.useAnimation = 27;
				item.shoot = ModContent.ProjectileType<Projectiles.MythraBeam>();
				item.shootSpeed = 8f;
			break;

			case ItemID.OrichalcumSword:
				item.damage = 45;
				item.useTime = 35;
				item.useAnimation = 24;
				item.knockBack = 6f;
				item.shoot = ModContent.ProjectileType<Projectiles.OriBeam>();
				item.shootSpeed = 8.5f;
			break;

			case ItemID.AdamantiteSword:
				item.damage = 56;
				item.useTime = 33;
				item.useAnimation = 27;
				item.shoot = ModContent.ProjectileType<Projectiles.AdaBeam>();
				item.shootSpeed = 8f;
			break;

			case ItemID.TitaniumSword:
				item.damage = 50;
				item.useTime = 31;
				item.useAnimation = 24;
				item.shoot = ModContent.ProjectileType<Projectiles.TitaBeam>();
				item.shootSpeed = 8.5f;
			break;

			case ItemID.GoldBroadsword:
				item.shoot = ModContent.ProjectileType<Projectiles.GoldaBeam>();
				item.useTime = 45;
				item.useAnimation = 22;
				item.shootSpeed = 8f;
				item.autoReuse = true;
			break;

			case ItemID.PlatinumBroadsword:
				item.shoot = ModContent.ProjectileType<Projectiles.PlatiBeam>();
				item.useTime = 43;
				item.useAnimation = 21;
				item.shootSpeed = 8.25f;
				item.autoReuse = true;
			break;

			case ItemID.MagicalHarp:
				item.damage = 40;
				item.mana = 8;
				item.knockBack = 5f;
			break;

			case ItemID.RainbowRod:
			case ItemID.TrueNightsEdge:
				item.damage = 81;
				item.autoReuse = true;
			break;

			case ItemID.LaserRifle:
				item.damage = 33;
			break;

			case ItemID.HolyArrow:
				item.damage = 13;
			break;

			case ItemID.CrystalStorm:
				item.damage = 33;
				item.knockBack = 1f;
			break;

			case ItemID.CursedFlames:
				item.damage = 40;
				item.useTime = 11;
				item.useAnimation = 11;
				item.shootSpeed = 7f;
				item.knockBack = 1f;
			break;

			case ItemID.CursedArrow:
				item.damage = 20;
			break;

			case ItemID.CursedBullet:
				item.knockBack = 0.25f;
			break;

			case ItemID.HallowedRepeater:
				item.useTime = 17;
				item.useAnimation = 17;
			break;

			// Keybrand shoots this mod's Blank projectile. Its mimic bonus comes from
			// ModifyHitNPC, and lock boxes can drop it through OpenVanillaBag.
			case ItemID.Keybrand:
				item.rare = 5;
				item.shoot = ModContent.ProjectileType<Projectiles.Blank>();
			break;

			case ItemID.Marrow:
			case ItemID.IceBow:
				item.damage = 40;
				item.crit = 4;
				item.useTime = 23;
				item.useAnimation = 23;
				item.autoReuse = true;
			break;

			case ItemID.UnholyTrident:
				item.damage = 180;
				item.useTime = 30;
				item.useAnimation = 30;
			break;

			case ItemID.FrostHelmet:
				item.defense = 21;
			break;

			case ItemID.FrostBreastplate:
				item.defense = 10;
			break;

			case ItemID.FrostLeggings:
				item.defense = 9;
			break;

			case ItemID.GrenadeLauncher:
				item.damage = 40;
			break;

			case ItemID.RocketLauncher:
				item.damage = 55;
				item.useTime = 20;
				item.useAnimation = 20;
			break;

			case ItemID.ProximityMineLauncher:
				item.useTime = 22;
				item.useAnimation = 22;
			break;

			case ItemID.NettleBurst:
				item.damage = 41;
			break;

			case ItemID.TheRottedFork:
				item.shootSpeed = 14f;
				item.damage = 21;
			break;

			case ItemID.StarVeil:
				item.value = 200000;
			break;

			case ItemID.PaladinsShield:
				item.defense = 20;
			break;

			case ItemID.BeeGun:
				item.damage = 11;
			break;

			case ItemID.LeafBlower:
				item.damage = 31;
				item.useAnimation = 6;
				item.useTime = 6;
				item.shootSpeed = 14f;
			break;

			case ItemID.PiranhaGun:
				item.useTime = 12;
				item.useAnimation = 12;
				item.shootSpeed = 19f;
			break;

			case ItemID.BoneSword:
				item.useTime = 18;
				item.useAnimation = 18;
				item.autoReuse = true;
			break;

			case ItemID.ChlorophyteClaymore:
				item.scale = 2.5f;
				item.useTime = 60;
				item.useAnimation = 45;
				item.autoReuse = true;
			break;

			case ItemID.ChlorophyteSaber:
				item.shootSpeed = 6f;
				item.useTime = 24;
				item.useAnimation = 15;
				item.useTurn = false;
			break;

			case ItemID.ChlorophytePartisan:
				item.knockBack = 4f;
			break;

			case ItemID.ChlorophyteShotbow:
				item.useTime = 25;
				item.useAnimation = 25;
			break;

			case ItemID.ChlorophyteArrow:
				item.damage = 12;
				item.knockBack = 1f;
			break;

			// Numeric cases match raw item type numbers directly, just as the ItemID constants
			// around them do.
			case 1253:
				item.defense = 6;
			break;

			case ItemID.VenusMagnum:
				item.damage = 76;
				item.useTime = 16;
				item.useAnimation = 16;
				item.autoReuse = true;
			break;

			case ItemID.CrimsonRod:
			case 2364:
				item.damage = 15;
			break;

			case ItemID.FlowerofFrost:
				item.useTime = 17;
				item.useAnimation = 17;
				item.autoReuse = true;
			break;

			case ItemID.StaffofEarth:
				item.shootSpeed = 14f;
				item.autoReuse = true;
			break;

			case ItemID.HighVelocityBullet:
				item.damage = 14;
			break;

			case ItemID.IceSickle:
				item.shootSpeed = 11f;
				item.autoReuse = true;
			break;

			case ItemID.PoisonStaff:
				item.knockBack = 7f;
			break;

			case ItemID.IchorArrow:
				item.damage = 14;
			break;

			case ItemID.IchorBullet:
				item.damage = 11;
			break;

			case ItemID.VenomArrow:
				item.damage = 19;
				item.knockBack = 6.6f;
			break;

			case ItemID.VenomBullet:
				item.damage = 18;
				item.knockBack = 5.5f;
			break;

			case 1350:
				item.damage = 12;
				item.knockBack = 4f;
			break;

			case ItemID.ShadowbeamStaff:
				item.shoot = ModContent.ProjectileType<Projectiles.NeoShadowBeam>();
			break;

			// One use fires once per useTime within useAnimation, so 42 / 14 gives three shots per
			// use, and reuseDelay then adds 18 ticks before the next use.
			case ItemID.SpectreStaff:
				item.useAnimation = 42;
				item.useTime = 14;
				item.reuseDelay = 18;
			break;

			case ItemID.SpectreRobe:
				item.defense = 18;
			break;

			case ItemID.SpectrePants:
				item.defense = 12;
			break;

			// The Horseman's Blade fires Blank through the normal path, while Shoot spawns the
			// FlaminJack projectile and uses this shootSpeed of 3 for both of its velocity
			// components.
			case ItemID.TheHorsemansBlade:
				item.shoot = ModContent.ProjectileType<Projectiles.Blank>();
				item.useTime = 20;
				item.useAnimation = 24;
				item.shootSpeed = 3f;
			break;

			case ItemID.StakeLauncher:
				item.crit = 29;
			break;

			case ItemID.ChristmasTreeSword:
				item.useTime = 31;
				item.damage = 60;
				item.useAnimation = 31;
				item.knockBack = 4f;
				item.autoReuse = true;
			break;

			case ItemID.ChainGun:
				item.damage = 36;
			break;

			case 2223:
				item.useTime = 18;
				item.useAnimation = 18;
			break;

			case 2330:
				item.scale = 1.4f;
				item.damage = 34;
				item.autoReuse = true;
			break;

			case 2331:
				item.useTime = 40;
				item.useAnimation = 40;
			break;

			case 3823:
				item.damage = 66;
				item.useTime = 33;
				item.useAnimation = 33;
				item.useTurn = false;
				item.shoot = ModContent.ProjectileType<Projectiles.Blank>();
			break;

			case 3835:
				item.knockBack = 3.5f;
			break;

			case 3827:
				item.damage = 110;
				item.scale = 2f;
				item.knockBack = 8f;
			break;

			case ItemID.SolarEruption:
				item.damage = 140;
			break;

			case 3290:
				item.damage = 40;
				item.knockBack = 6f;
			break;

			case 3316:
				item.damage = 29;
				item.knockBack = 6f;
			break;

			case 3283:
				item.damage = 39;
				item.knockBack = 1f;
			break;

			case ItemID.WandofSparking:
				item.knockBack = 1f;
			break;

			case 3377:
				item.damage = 27;
				item.useTime = 24;
				item.useAnimation = 24;
				item.rare = 2;
			break;

			case ItemID.ShadowFlameHexDoll:
				item.damage = 45;
				item.knockBack = 5f;
			break;

			case 3209:
				item.useTime = 33;
				item.useAnimation = 33;
				item.mana = 11;
			break;

			case 3014:
				item.useTime = 12;
				item.useAnimation = 12;
			break;

			case ItemID.ToxicFlask:
				item.damage = 60;
				item.autoReuse = true;
			break;

			case 3852:
				item.damage = 50;
			break;

			case ItemID.OnyxBlaster:
				item.damage = 25;
			break;

			// The stormbow now uses arrows and fires Starrow. PickAmmo and Shoot both set the same
			// type again, so the arrow that is picked never changes the projectile.
			case ItemID.DaedalusStormbow:
				item.shoot = ModContent.ProjectileType<Projectiles.Starrow>();
				item.useAmmo = AmmoID.Arrow;
				item.shootSpeed = 18f;
				item.damage = 34;
			break;

			case 3854:
				item.damage = 30;
			break;

			case ItemID.Tsunami:
				item.damage = 79;
				item.useTime = 40;
				item.useAnimation = 40;
			break;

			case ItemID.Phantasm:
				item.damage = 31;
			break;

			case ItemID.OpticStaff:
				item.damage = 60;
				item.knockBack = 6.6f;
			break;

			case 3770:
				item.defense = 7;
				item.vanity = false;
			break;

			case 3810:
				item.defense = 3;
			break;
	}

	}
		/// <summary>
		/// Scans accessory slots from index 3 up to, but not including, 8 + extraAccessorySlots,
		/// and boosts knockback once for each match. The add comes before the multiply: a ranged
		/// weapon with knockback 4 and item 3811 equipped gets (4 + 2.25) × 1.5 = 9.375, and a
		/// summon weapon with knockback 4 and item 3812 gets (4 + 2) × 1.5 = 9.
		/// </summary>
		public override void GetWeaponKnockback(Item item, Player player, ref float knockback)
			{
				for(int i = 3; i < 8 + player.extraAccessorySlots; i++)
				{
					// The ammo check keeps ammo items themselves out of the ranged boost, so only
					// the firing weapon is changed.
					if (player.armor[i].type == 3811 && item.ranged && item.ammo == AmmoID.None)
					{
						knockback += 2.25f;
						knockback *= 1.5f;
					}
					if (player.armor[i].type == 3812 && item.summon)
					{
						knockback += 2f;
						knockback *= 1.5f;
					}
				}
			}

		/// <summary>
		/// Every bonus multiplies into mult, so matches compound: two of them give 1.1 × 1.1 =
		/// 1.21.
		/// </summary>
		public override void ModifyWeaponDamage(Item item, Player player, ref float add, ref float mult, ref float flat)
		{
			// Applies when the head slot holds a Shroomite Helmet. It boosts ranged weapons that
			// are not ammo and use none of the listed ammo classes, for example a ranged weapon
			// with no ammo type at all.
			if (!player.armor[0].IsAir && player.armor[0].type == ItemID.ShroomiteHelmet)
			{
				if(item.ranged && item.ammo == AmmoID.None && item.useAmmo != AmmoID.Bullet && item.useAmmo != AmmoID.Arrow && item.useAmmo != AmmoID.Rocket && item.useAmmo != AmmoID.StyngerBolt && item.useAmmo != AmmoID.JackOLantern && item.useAmmo != AmmoID.NailFriendly && item.useAmmo != AmmoID.Stake && item.useAmmo != AmmoID.CandyCorn)
				{
					mult *= 1.10f;
				}
			}
			// While the Archery buff is active, weapons that use stakes get the same 10% factor.
			if (player.archery && item.useAmmo == AmmoID.Stake)
			{
				mult *= 1.10f;
			}
			// Magic Quiver raises damage for arrow ammo items themselves, not for the bows, and
			// each slot holding a quiver applies its own factor.
			for(int i = 3; i < 8 + player.extraAccessorySlots; i++)
			{
				if (player.armor[i].type == ItemID.MagicQuiver && item.ammo == AmmoID.Arrow)
				{
					mult *= 1.10f;
				}
			}
		}

		// Called for the weapon and for its ammo: the Star Cannon's Fallen Stars are always used up.
		public override bool ConsumeAmmo(Item weapon, Player player)
		{
			// In tModLoader, false stops this use from using up ammo and true leaves the normal
			// rules in place. So while the local player has Ammo Reservation, every weapon other
			// than these two keeps its ammo.
			return weapon.type == ItemID.StarCannon || weapon.type == ItemID.FallenStar || !Main.LocalPlayer.ammoPotion;
		}

		/// <summary>
		/// Runs after the ammo is chosen and before Shoot. Later assignments override earlier ones,
		/// so a Silver Bullet fired from the Sniper Rifle ends as SilverBullet, not
		/// BulletHighVelocity.
		/// </summary>
		public override void PickAmmo(Item weapon, Item ammo, Player player, ref int type, ref float speed, ref int damage, ref float knockback)
		{
			// Right-click on the Rocket Launcher (altFunctionUse 2, enabled by AltFunctionUse)
			// fires RocketV at double damage, so 70 becomes 140.
			if(weapon.type == ItemID.RocketLauncher && player.altFunctionUse == 2)
			{
				type = ModContent.ProjectileType<Projectiles.RocketV>();
				damage *= 2;
			}

			if(weapon.type == ItemID.SniperRifle) { type = ProjectileID.BulletHighVelocity; }

			if(weapon.type == ItemID.DaedalusStormbow) { type = ModContent.ProjectileType<Projectiles.Starrow>(); }

			if(ammo.type == ItemID.SilverBullet) { type = ModContent.ProjectileType<Projectiles.SilverBullet>(); }
		}

		/// <summary>
		/// Returning true enables right-click use for these four items. During that use the
		/// player's altFunctionUse reads 2, which CanUseItem and PickAmmo check.
		/// </summary>
		public override bool AltFunctionUse(Item item, Player player)
		{
			if (item.type == ItemID.TitaniumTrident || item.type == ItemID.Trident || item.type == ItemID.Gungnir || item.type == ItemID.RocketLauncher) { return true; }

			return false;
		}

		/// <summary>
		/// Rewrites the item's own stats on every attempt to use it, picking the thrown or held
		/// form from altFunctionUse. The values stay on the item after the use ends, so the next
		/// use of either mode starts from what the previous one left.
		/// </summary>
		public override bool CanUseItem(Item item, Player player)
		{
			if(item.type == ItemID.TitaniumTrident)
			{
				if (player.altFunctionUse == 2)
				{	
					item.useStyle = ItemUseStyleID.SwingThrow;
					item.damage = 80;
					item.shootSpeed = 10f;
					item.noUseGraphic = true;
					item.noMelee = true;
					item.shoot = ModContent.ProjectileType<Projectiles.TitaTridentThrown>();
				}
				else
				{
					item.useStyle = ItemUseStyleID.HoldingOut;
					item.damage = 40;
					item.shootSpeed = 5f;
					item.noUseGraphic = true;
					item.scale = 1.1f;
					item.noMelee = true;
					// The held Titanium Trident fires raw projectile type 218. Its useTime and
					// useAnimation are not touched in either branch and keep their vanilla values.
					item.shoot = 218;
				}
			}
			if(item.type == ItemID.Trident)
			{
				if (player.altFunctionUse == 2)
				{
					item.useStyle = ItemUseStyleID.SwingThrow;
					item.damage = 22;
					item.useTime = 30;
					item.useAnimation = 30;
					item.shootSpeed = 10f;
					item.noUseGraphic = true;
					item.noMelee = true;
					item.shoot = ModContent.ProjectileType<Projectiles.TridentThrown>();
				}
				else
				{
					item.damage = 14;
					item.useTime = 36;
					item.useAnimation = 36;
					item.useStyle = ItemUseStyleID.HoldingOut;
					item.shootSpeed = 4f;
					item.noUseGraphic = true;
					item.scale = 1.1f;
					item.noMelee = true;
					item.shoot = ProjectileID.Trident;
				}
			}
			// Alt fire slows the Rocket Launcher to 33 ticks, and the primary branch restores the
			// 20 set in SetDefaults.
			if(item.type == ItemID.RocketLauncher)
			{
				if (player.altFunctionUse == 2)
				{
					item.useTime = 33;
					item.useAnimation = 33;
				}
				else
				{
					item.useTime = 20;
					item.useAnimation = 20;
				}
			}
			if(item.type == ItemID.Gungnir)
			{
				if (player.altFunctionUse == 2)
				{
					item.useStyle = ItemUseStyleID.SwingThrow;
					item.damage = 84;
					item.useTime = 33;
					item.useAnimation = 33;
					item.shootSpeed = 12f;
					item.noUseGraphic = true;
					item.noMelee = true;
					item.shoot = ModContent.ProjectileType<Projectiles.GungnirThrown>();
				}
				else
				{
					item.damage = 42;
					item.useStyle = ItemUseStyleID.HoldingOut;
					item.shootSpeed = 5.4f;
					item.useTime = 22;
					item.useAnimation = 22;
					item.noUseGraphic = true;
					item.scale = 1.1f;
					item.noMelee = true;
					item.shoot = ProjectileID.Gungnir;
				}
			}

			// The base call supplies the default result, so this hook does not block a use by
			// itself; it only reshapes the item first.
			return base.CanUseItem(item, player);
		}

		/// <summary>
		/// Gives each item its own GlobalItem instance, which is what keeps healthCon per item.
		/// CloneNewInstances lets tModLoader copy an instance when the item is cloned.
		/// </summary>
		public override bool InstancePerEntity => true;
        public override bool CloneNewInstances => true;

		/// <summary>
		/// Runs every tick while the item is held. itemTime counts down during a use, so the check
		/// for 1 fires once near the end of each use, and only for the local player.
		/// </summary>
		public override void HoldItem(Item item, Player player)
		{
			// The health test uses this instance's healthCon. For example, after a Cobalt Sword
			// shot has set 0.8, a player with 400 max life needs at least 320 life for the sound
			// and dust.
			if((item.type == ItemID.AdamantiteSword || item.type == ItemID.TitaniumSword || item.type == ItemID.MythrilSword || item.type == ItemID.OrichalcumSword || item.type == ItemID.CobaltSword || item.type == ItemID.PalladiumSword || item.type == ItemID.GoldBroadsword || item.type == ItemID.PlatinumBroadsword) && player.statLife >= player.statLifeMax2 * healthCon)
			{
				if (player.itemTime == 1 && player.whoAmI == Main.myPlayer)
				{
					Main.PlaySound(SoundID.MaxMana, -1, -1, 1, 1, 0);

					for (int i = 0; i < 5; i++)
					{
						// Dust type 45 at alpha 255, with scale Main.rand.Next(20, 26) * 0.1,
						// which is 2.0 to 2.5 because the upper bound is excluded. Gravity and
						// light are off and the velocity is halved.
						Dust dust = Dust.NewDustDirect(player.position, player.width, player.height, 45, 0, 0, 255, default, Main.rand.Next(20, 26) * 0.1f);
						dust.noLight = true;
						dust.noGravity = true;
						dust.velocity *= 0.5f;
					}
				}
			}
			// Night's Edge gets the same sound and five dusts, type 173, at the end of every use,
			// with no health condition.
			if(item.type == ItemID.NightsEdge)
			{
				if (player.itemTime == 1 && player.whoAmI == Main.myPlayer)
				{
					Main.PlaySound(SoundID.MaxMana, -1, -1, 1, 1, 0);

					for (int i = 0; i < 5; i++)
					{
						Dust dust = Dust.NewDustDirect(player.position, player.width, player.height, 173, 0, 0, 255, default, Main.rand.Next(20, 26) * 0.1f);
						dust.noLight = true;
						dust.noGravity = true;
						dust.velocity *= 0.5f;
					}
				}
			}
		}

		/// <summary>
		/// Returning true lets the game also spawn its own projectile with the type, speed and
		/// damage as changed here, while false suppresses it. Types with no case reach the final
		/// return true. For the swords, false blocks only the beam, not the swing.
		/// </summary>
		public override bool Shoot(Item item, Player player, ref Vector2 position, ref float speedX, ref float speedY, ref int type, ref int damage, ref float knockBack)
		{
			switch (item.type)
			{
				// Adds a BigBubble alongside the normal bubble, both with the same velocity.
				case ItemID.BubbleGun:
					Projectile.NewProjectile(position.X, position.Y, speedX, speedY, ModContent.ProjectileType<Projectiles.BigBubble>(), damage, knockBack, player.whoAmI);
					return true;
						// Sets type to Starrow again, matching PickAmmo, so the normal shot fires
						// Starrow.
						case ItemID.DaedalusStormbow:
							type = ModContent.ProjectileType<Projectiles.Starrow>();
						return true;

						// The flamethrower projectile keeps the aimed direction. The speed is then
						// turned by a random angle bounded by 40 degrees, so the normal projectile
						// that follows goes off to one side.
						case ItemID.CursedFlames:
						{
							Projectile.NewProjectile(position.X, position.Y, speedX, speedY, ModContent.ProjectileType<Projectiles.CursedFlamethrower>(), damage, knockBack, player.whoAmI);
							Vector2 perturbedSpeed = new Vector2(speedX, speedY).RotatedByRandom(MathHelper.ToRadians(40));
							speedX = perturbedSpeed.X;
							speedY = perturbedSpeed.Y;
						return true;
						}

						case ItemID.StaffofEarth:
							// Main.rand.Next(2) is 0 or 1, so two or three LittleRocky rocks spawn
							// in addition to the normal projectile.
							int rockCount = 2 + Main.rand.Next(2);
							for (int i = 0; i < rockCount; ++i)
							{
							//rotate
							Vector2 perturbedSpeed = new Vector2(speedX, speedY).RotatedByRandom(MathHelper.ToRadians(22));
							// NextFloat(rockCount) is in [0, n), so scale is in (1 −
							// n/2, 1]. Adding the vector times scale gives (1 + scale) × speed,
							// then × 0.4. For example, with n = 2 and a roll of 0.5, scale = 0.75
							// and the rock moves at 0.7 × the original speed. With n = 3 it can
							// even move backwards.
							float scale = 1f - (Main.rand.NextFloat(rockCount) * 0.5f);
							perturbedSpeed += perturbedSpeed * scale;
							//Projectile
							Projectile.NewProjectile(position.X, position.Y, perturbedSpeed.X * 0.4f, perturbedSpeed.Y * 0.4f, ModContent.ProjectileType<Projectiles.LittleRocky>(), damage, knockBack, player.whoAmI);
							}
						return true;

					case ItemID.HeatRay:
						// The pre-increment makes the first sphere come on the seventh shot, then
						// on the 14th, the 21st and so on. The sphere moves at one third of the
						// speed with ten times the shot's damage.
						if (++swingCount % (shootDelay + 6) == 0)
						{
							Projectile.NewProjectile(position.X, position.Y, speedX / 3f, speedY / 3f, ModContent.ProjectileType<Projectiles.HeatSphere>(), damage * 10, knockBack, player.whoAmI);
							Main.PlaySound(SoundID.Item73, -1, -1);
						}
						return true;

					case ItemID.TheHorsemansBlade:
						{
							int screenHeight = Main.LogicCheckScreenHeight;
							int screenWidth = Main.LogicCheckScreenWidth;
							int spawnX = Main.rand.Next(100, 300);
							int spawnY = Main.rand.Next(100, 300);
							// Both branches cancel the random roll. spawnX ends up at +screenWidth/2 or
							// −screenWidth/2, so the pumpkin spawns half a logical screen width to one
							// side of the player, e.g. ±960 for a width of 1920.
							spawnX = ((Main.rand.Next(2) != 0) ? (spawnX + (screenWidth / 2 - spawnX)) : (spawnX - (screenWidth / 2 + spawnX)));
							// Likewise spawnY ends up at ±screenHeight/2, so the vertical offset is half
							// the logical screen height above or below the player.
							spawnY = ((Main.rand.Next(2) != 0) ? (spawnY + (screenHeight / 2 - spawnY)) : (spawnY - (screenHeight / 2 + spawnY)));
							// The offsets are added to the player's top-left position, not to the
							// centre.
							spawnX += (int)player.position.X;
							spawnY += (int)player.position.Y;
							// Both velocity components equal shootSpeed, 3 from SetDefaults, so
							// the FlaminJack starts moving right and down whichever side it spawns
							// on. The true return also fires the Blank set as the item's shoot.
							Projectile.NewProjectile(spawnX, spawnY, item.shootSpeed, item.shootSpeed, ModContent.ProjectileType<Projectiles.FlaminJack>(), damage, item.knockBack, player.whoAmI);
							return true;
						}

					case ItemID.ChristmasTreeSword:
						{
							// Main.rand.Next(4) gives 0 to 3, so the star has a one in four
							// chance. Main.rand.Next(1, 2) always returns 1 because the upper
							// bound is excluded, so there are always 4 ornaments, 2 garlands and 2
							// lights.
							int giveLightningStar = Main.rand.Next(4);
							int ornamentCount = 3 + Main.rand.Next(1, 2);
							int garlandCount = 1 + Main.rand.Next(1, 2);
							int lightCount = 1 + Main.rand.Next(1, 2);
							for (int i = 0; i < garlandCount; i++)
							{
								// Picks one of five entries, and one entry is the current type. On
								// the second pass, type already holds the first pick, so that
								// entry repeats the first pick instead of the original projectile.
								type = Main.rand.Next(new int[]
								{
										type,
										ModContent.ProjectileType<Projectiles.Garlands0>(),
										ModContent.ProjectileType<Projectiles.Garlands1>(),
										ModContent.ProjectileType<Projectiles.Garlands2>(),
										ModContent.ProjectileType<Projectiles.Garlands3>()
								});
								Vector2 perturbedSpeed = new Vector2(speedX, speedY).RotatedByRandom(MathHelper.ToRadians(12));
								// scale lies in (0.4, 1], so after the 1.5 factor a garland flies
								// at 0.6 to 1.5 times the aimed speed. It deals 80% damage, so 60
								// gives 48, with no knockback.
								float scale = 1f - (Main.rand.NextFloat() * 0.6f);
								perturbedSpeed *= scale;
								Projectile.NewProjectile(position.X, position.Y, perturbedSpeed.X * 1.5f, perturbedSpeed.Y * 1.5f, type, (int)(damage * 0.80), 0f, player.whoAmI);
							}
							for (int i = 0; i < lightCount; i++)
							{
								Vector2 perturbedSpeed = new Vector2(speedX, speedY).RotatedByRandom(MathHelper.ToRadians(24));
								float scale = 1f - (Main.rand.NextFloat() * 0.6f);
								perturbedSpeed *= scale;
								// Lights deal full damage with 1.5 times the knockback, at 0.38 to
								// 0.95 of the aimed speed.
								Projectile.NewProjectile(position.X, position.Y, perturbedSpeed.X * 0.95f, perturbedSpeed.Y * 0.95f, ModContent.ProjectileType<Projectiles.LightsLong>(), damage, knockBack * 1.5f, player.whoAmI);
							}
							for (int i = 0; i < ornamentCount; i++)
							{
								Vector2 perturbedSpeed = new Vector2(speedX, speedY).RotatedByRandom(MathHelper.ToRadians(30));
								float scale = 1f - (Main.rand.NextFloat() * 0.6f);
								perturbedSpeed *= scale;
								// Ornaments use raw projectile type 335 at 90% damage, so 60 gives
								// 54, and fly at 0.48 to 1.2 of the aimed speed.
								Projectile.NewProjectile(position.X, position.Y, perturbedSpeed.X * 1.2f, perturbedSpeed.Y * 1.2f, 335, (int)(damage * 0.90), knockBack, player.whoAmI);
							}
							if (giveLightningStar == 0)
							{
								for (int i = 0; i < 10; i++)
								{
									Dust dust = Dust.NewDustDirect(player.position, player.width, player.height, 57, 0f, 0f, 255, default(Color), Main.rand.Next(20, 26) * 0.1f);
									dust.noLight = true;
									dust.noGravity = true;
									dust.velocity *= 0.5f;
								}
								// After a burst of ten dusts, the star flies at 1.8 times the
								// aimed speed with 1.8 times the damage, so 60 becomes 108.
								Projectile.NewProjectile(position.X, position.Y, speedX * 1.8f, speedY * 1.8f, ModContent.ProjectileType<Projectiles.Star1>(), (int)(damage * 1.8), knockBack, player.whoAmI);
								Main.PlaySound(SoundID.Item25, -1, -1);
							return false;
							}
						// Both paths return false, so this sword fires only the projectiles
						// spawned above and never its normal one.
						return false;
						}

						case ItemID.NightsEdge:
							Main.PlaySound(SoundID.Item8, -1, -1);
						return true;

						case ItemID.GoldBroadsword:
							{
								// Each sword case stores its fraction before comparing, and
								// HoldItem then reuses it. Gold needs exactly full life, because
								// statLife must equal statLifeMax2 × 1. Its beam also gets double
								// damage.
								healthCon = 1;
								if (player.statLife == player.statLifeMax2 * healthCon)
								{
									damage *= 2;
									Main.PlaySound(SoundID.Item8, -1, -1);
									return true;
								}
							return false;
							}

						case ItemID.PlatinumBroadsword:
							{
								healthCon = .95;
								// With 400 max life, the cutoffs in these cases are: Platinum
								// above 380, Cobalt above 320, Palladium above 280, Mythril above
								// 240, Orichalcum above 200, Adamantite at 160 or more (the only
								// >= test), and Titanium above 120.
								if (player.statLife > player.statLifeMax2 * healthCon)
								{
									Main.PlaySound(SoundID.Item8, -1, -1);
									return true;
								}
							return false;
							}

						case ItemID.CobaltSword:
							{
								healthCon = .8;
								if (player.statLife > player.statLifeMax2 * healthCon)
								{
									Main.PlaySound(SoundID.Item8, -1, -1);
									return true;
								}
							return false;
							}

						case ItemID.PalladiumSword:
							{
								healthCon = 0.7;
								if (player.statLife > player.statLifeMax2 * healthCon)
								{
									Main.PlaySound(SoundID.Item8, -1, -1);
									return true;
								}
							return false;
							}

						case ItemID.MythrilSword:
							{
								healthCon = .6;
								if (player.statLife > player.statLifeMax2 * healthCon)
								{
									Main.PlaySound(SoundID.Item8, -1, -1);
									return true;
								}
							return false;
							}

						case ItemID.OrichalcumSword:
							{
								healthCon = 0.5;
								if (player.statLife > player.statLifeMax2 * healthCon)
								{
									Main.PlaySound(SoundID.Item8, -1, -1);
									return true;
								}
							return false;
							}

						case ItemID.AdamantiteSword:
							{
								healthCon = .4;
								if (player.statLife >= player.statLifeMax2 * healthCon)
								{
									Main.PlaySound(SoundID.Item8, -1, -1);
									return true;
								}
							return false;
							}

						case ItemID.TitaniumSword:
							{
								healthCon = 0.3;
								if (player.statLife > player.statLifeMax2 * healthCon)
								{
									Main.PlaySound(SoundID.Item8, -1, -1);
									return true;
								}
							return false;
							}
			}
		return true;
		}

		public override void ModifyHitNPC(Item item, Player player, NPC target, ref int damage, ref float knockBack, ref bool crit)
		{
			// Triples Keybrand's hit damage against the five mimic types listed, so 40 becomes
			// 120.
			if(item.type == ItemID.Keybrand && (target.type == NPCID.Mimic || target.type == NPCID.BigMimicCrimson || target.type == NPCID.BigMimicCorruption || target.type == NPCID.BigMimicHallow || target.type == NPCID.PresentMimic))
			{
				damage *= 3;
			}
		}

		/// <summary>
		/// Runs after the item hits an NPC. The accessory loop applies to hits from any item, while
		/// each check below matches a single item type.
		/// </summary>
		public override void OnHitNPC(Item item, Player player, NPC target, int damage, float knockBack, bool crit)
		{
			for(int i = 3; i < 8 + player.extraAccessorySlots; i++)
			{
				if (player.armor[i].type == ItemID.FireGauntlet)
				{
					// The duration falls as meleeSpeed rises. At 1 it is 60 / 0.94 ≈ 63.8, cast to
					// 63 ticks, and at 1.2 it is 50 / 1.128 ≈ 44 ticks. The speed is read from
					// Main.LocalPlayer, and each slot holding a Fire Gauntlet adds the buff again.
					float duration = 60f / Main.LocalPlayer.meleeSpeed / (Main.LocalPlayer.meleeSpeed * 0.94f);
					target.AddBuff(ModContent.BuffType<Heavyburn>(), (int)duration, true);
				} 
			}
				if (item.type == ItemID.LightsBane && Main.rand.Next(3) == 0)
				{
					// On a one in three roll, the spawn point is 1 to 99 pixels behind the
					// player's top-left corner, opposite the facing direction, and 1 to 99 pixels
					// above it. The eater then moves forward and down at shootSpeed, 5 from
					// SetDefaults.
					float offsetX = (player.position.X - Main.rand.Next(1, 100) * player.direction);
					float offsetY = (player.position.Y - Main.rand.Next(1, 100));

					Projectile.NewProjectile(offsetX, offsetY, item.shootSpeed * player.direction, item.shootSpeed, ProjectileID.TinyEater, damage, knockBack, player.whoAmI);
				}
				if (item.type == ItemID.BloodButcherer)
				{
					// Heals 10% of the hit. The check truncates it: 45 damage gives 4.5, which
					// passes as 4, while any hit under 10 gives 0 and does nothing. On a one in
					// three roll the full 4.5 is drawn from the local player's lifeSteal pool and
					// passed to VampireHeal, with item.owner as its first ai value.
					float healAmount = damage * 0.1f;
						if ((int)healAmount != 0 && Main.player[Main.myPlayer].lifeSteal > 0f && Main.rand.Next(3) == 0)
						{
							Main.player[Main.myPlayer].lifeSteal -= healAmount;
							Projectile.NewProjectile(target.position.X, target.position.Y, 0f, 0f, ProjectileID.VampireHeal, 0, 0f, item.owner, item.owner, healAmount);
						}
				}
				if(item.type == ItemID.BeeKeeper)
				{
					for (int i = 0; i < 2; i++)
					{
						// Two LargeBee projectiles start at the player's top-left with a base
						// velocity of (2, 2), each turned by a random angle. Each has a fixed
						// damage of 20, whatever the hit dealt.
						Vector2 perturbedSpeed = new Vector2(2f, 2f).RotatedByRandom(MathHelper.ToRadians(40));
						Projectile.NewProjectile(player.position.X, player.position.Y, perturbedSpeed.X, perturbedSpeed.Y, ModContent.ProjectileType<Projectiles.LargeBee>(), 20, knockBack, player.whoAmI);
					}
				}
				if(item.type == ItemID.BladeofGrass && Main.rand.Next(3) == 0)
				{
					// Main.rand.Next(-50, 50) gives -50 to 49, so the stationary projectile 567
					// appears from 49 pixels before to 50 pixels past the player's top-left on
					// each axis, on a one in three roll.
					float offsetX = (player.position.X - Main.rand.Next(-50, 50));
					float offsetY = (player.position.Y - Main.rand.Next(-50, 50));
					Projectile.NewProjectile(offsetX, offsetY, 0f, 0f, 567, damage, knockBack, player.whoAmI);
				}
				if(item.type == ItemID.FieryGreatsword)
				{
					// Applies Heavyburn for 120 ticks on every hit.
					target.AddBuff(ModContent.BuffType<Heavyburn>(), 120, true);
				}
				// Gives coins only for targets that are active, can take damage, are not friendly,
				// have more than 5 max life and are not immortal.
				if(item.type == ItemID.Cutlass && target.active && !target.dontTakeDamage && !target.friendly && target.lifeMax > 5 && !target.immortal)
				{
					// Integer division: 25 damage gives 2 Silver Coins, and any hit under 10 gives
					// a count of 0.
					int coinCount = damage / 10;
					player.QuickSpawnItem(ItemID.SilverCoin, coinCount);
				}
		}

		public override void OpenVanillaBag(string context, Player player, int arg)
		{
			// For each vanilla bag opened with the context "lockBox", a hardmode world gives a one
			// in eight chance of a Keybrand.
			if (context == "lockBox" && Main.hardMode && Main.rand.Next(8) == 0)
			{
				player.QuickSpawnItem(ItemID.Keybrand, 1);
			}
		}

		/// <summary>
		/// Lines are added by appending to the built-in Knockback or Tooltip0 line, using "\n" to
		/// start new lines, and a changed weapon's Tooltip0 text is replaced. Items whose built-in
		/// tooltip lacks that line get no text from this hook.
		/// </summary>
		public override void ModifyTooltips(Item item, List<TooltipLine> tooltips)
		{
			if (item.type == ItemID.Keybrand)
			{
				foreach (TooltipLine line in tooltips)
				{
					// The line.mod check limits the match to the game's own lines, so a mod line
					// with the same name is left alone. Appending to Knockback places the new text
					// directly after it.
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nCan open most chests\nExtremely effective against Mimics";
					}
				}
			}
			if (item.type == ItemID.Cutlass)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nCreates money on enemy hits";
					}
				}
			}
			if (item.type == ItemID.CursedFlames)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Tooltip0")
					{
						// Tooltip0 is replaced outright, so the vanilla first tooltip line is
						// lost.
						line.text = "Fires a cursed inferno";
					}
				}
			}
			if (item.type == ItemID.FlowerofFrost)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Tooltip0")
					{
						line.text = "Shoots richocheting Frost Balls";
					}
				}
			}
			if (item.type == ItemID.RainbowRod)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Tooltip0")
					{
						line.text = "Casts a controllable rainbow that gradually increases in power";
					}
				}
			}
			if (item.type == ItemID.FrostStaff)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Tooltip0")
					{
						// Frost Staff keeps its first line and adds a new line after it, unlike
						// the replacements around it.
						line.text += "\nStrikes spawn Icicles that impale the target a second time.";
					}
				}
			}
			if (item.type == ItemID.PoisonStaff)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Tooltip0")
					{
						line.text = "Fires a spread of Poison Fangs";
					}
				}
			}
			if (item.type == ItemID.VenomStaff)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Tooltip0")
					{
						line.text = "Fires a spread of Venom Fangs";
					}
				}
			}
			if (item.type == ItemID.SpectreStaff)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Tooltip0")
					{
						line.text = "Fires a burst of lost souls to seek out your opponent";
					}
				}
			}
			if (item.type == ItemID.ShadowbeamStaff)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Tooltip0")
					{
						line.text = "Fires a Shadowbeam that grows in power as it bounces off of walls";
					}
				}
			}
			if (item.type == ItemID.Trident)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						// Describes the right-click mode set up by AltFunctionUse and CanUseItem.
						line.text += "\nRight-Click to throw the Trident";
					}
				}
			}
			if (item.type == ItemID.TitaniumTrident)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nRight-Click to throw the Trident";
					}
				}
			}
			if (item.type == ItemID.NightsEdge)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nFires spinning images of itself";
					}
				}
			}
			if (item.type == ItemID.GoldBroadsword)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						// The sword texts state the same fractions that Shoot uses, so changing a
						// threshold there means changing its text here too.
						line.text += "\nFires a gold beam when at full health";
					}
				}
			}
			if (item.type == ItemID.PlatinumBroadsword)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nFires a platinum beam when near full health";
					}
				}
			}
			if (item.type == ItemID.CobaltSword)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nFires a cobalt beam when above 80% health";
					}
				}
			}
			if (item.type == ItemID.PalladiumSword)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nFires a palladium beam when above 70% health";
					}
				}
			}
			if (item.type == ItemID.MythrilSword)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nFires a mythril beam when above 60% health";
					}
				}
			}
			if (item.type == ItemID.OrichalcumSword)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nFires an orichalcum beam when above 50% health";
					}
				}
			}
			if (item.type == ItemID.AdamantiteSword)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nFires an adamantite beam when above 40% health";
					}
				}
			}
			if (item.type == ItemID.TitaniumSword)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nFires a titanium beam when above 30% health";
					}
				}
			}
			if (item.type == ItemID.Excalibur)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nFires a hallowed beam";
					}
				}
			}
			if (item.type == ItemID.PalladiumPike)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nIncreases health regeneration after striking an enemy";
					}
				}
			}
			if (item.type == ItemID.OrichalcumHalberd)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nCreates damaging petals on contact";
					}
				}
			}
			if (item.type == ItemID.Gungnir)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nNever misses its targets";
					}
				}
			}
			if (item.type == 2424)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nLast remnant of a boat that navigated many storms";
					}
				}
			}
			if (item.type == ItemID.BeamSword)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Tooltip0")
					{
						// Appended to Tooltip0, so Beam Sword's vanilla first line stays and this
						// text follows it.
						line.text += "\nThe beam is stronger than the blade";
					}
				}
			}
			if (item.type == ItemID.LightsBane)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nChance to create tiny eaters on contact";
					}
				}
			}
			if (item.type == ItemID.BloodButcherer)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nChance to heal the user on contact";
					}
				}
			}
			if (item.type == ItemID.Sunfury)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nInflicts a heavy burn on enemies";
					}
				}
			}
			if (item.type == ItemID.ArcheryPotion)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Tooltip0")
					{
						// The 10% in this text and in the quiver's text matches the factor that
						// ModifyWeaponDamage applies.
						line.text = "Increases arrow damage by 10% and arrow speed by 20%";
					}
				}
			}
			if (item.type == ItemID.MagicQuiver)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Tooltip0")
					{
						line.text = "Increases arrow damage by 10%\nSlightly increases arrow speed and knockback";
					}
				}
			}
			if (item.type == ItemID.RocketLauncher)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						// Describes the RocketV alt fire chosen in PickAmmo, which uses the slower
						// 33-tick timing from CanUseItem.
						line.text += "\nAlt-fire to shoot a controllable rocket";
					}
				}
			}
			if (item.type == ItemID.GrenadeLauncher)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nShoots fragmentation grenades";
					}
				}
			}
			if (item.type == ItemID.HighVelocityBullet)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Knockback")
					{
						line.text += "\nPierces enemies on critical strikes";
					}
				}
			}
			if (item.type == ItemID.StakeLauncher)
			{
				foreach (TooltipLine line in tooltips)
				{
					if (line.mod == "Terraria" && line.Name == "Tooltip0")
					{
						// Appended to Tooltip0 rather than Knockback, so this text comes after the
						// first vanilla tooltip line.
						line.text += "\nDeals more damage on critical strikes";
					}
				}
			}
		}
		}
}
