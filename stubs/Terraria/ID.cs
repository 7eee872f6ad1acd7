// Stand-in for the game host (Terraria 1.3.5 / tModLoader 0.11): the ID values that the mods use, as ../shared/ids.tsv gives them.
using Terraria.Audio;

namespace Terraria.ID
{
    public static class BuffID
    {
        public const int AmmoReservation = 112;
        public const int Archery = 16;
        public const int Count = 206;
        public const int OnFire = 24;
        public const int Panic = 63;
        public const int Poisoned = 20;
        public const int Venom = 70;
    }

    public static class ItemID
    {
        public const short AdamantiteGlaive = 406;
        public const short AdamantiteSword = 482;
        public const short ArcheryPotion = 303;
        public const short AvengerEmblem = 935;
        public const short BallOHurt = 162;
        public const short BeamSword = 723;
        public const short BeeGun = 1121;
        public const short BeeKeeper = 1123;
        public const short BladeofGrass = 190;
        public const short BloodButcherer = 795;
        public const short BlueMoon = 163;
        public const short BoneSword = 1166;
        public const short BreakerBlade = 426;
        public const short BrokenHeroSword = 1570;
        public const short BubbleGun = 2623;
        public const short CelestialCuffs = 2221;
        public const short CelestialMagnet = 2219;
        public const short ChainGun = 1929;
        public const short ChlorophyteArrow = 1235;
        public const short ChlorophyteBar = 1006;
        public const short ChlorophyteClaymore = 1226;
        public const short ChlorophytePartisan = 1228;
        public const short ChlorophyteSaber = 1227;
        public const short ChlorophyteShotbow = 1229;
        public const short ChristmasTreeSword = 1928;
        public const short CobaltNaginata = 537;
        public const short CobaltSword = 483;
        public const short Count = 3930;
        public const short CrimsonRod = 1256;
        public const short CrystalBullet = 515;
        public const short CrystalStorm = 518;
        public const short CursedArrow = 545;
        public const short CursedBullet = 546;
        public const short CursedFlames = 519;
        public const short Cutlass = 672;
        public const short DaedalusStormbow = 3029;
        public const short DaoofPow = 389;
        public const short EnchantedBoomerang = 55;
        public const short Excalibur = 368;
        public const short FallenStar = 75;
        public const short FieryGreatsword = 121;
        public const short FireGauntlet = 1343;
        public const short Flamarang = 119;
        public const short Flamelash = 218;
        public const short FlamingArrow = 41;
        public const short FlowerPow = 1259;
        public const short FlowerofFrost = 1264;
        public const short FrostBreastplate = 685;
        public const short FrostHelmet = 684;
        public const short FrostLeggings = 686;
        public const short FrostStaff = 726;
        public const short GoldBroadsword = 3520;
        public const short GrenadeLauncher = 758;
        public const short Gungnir = 550;
        public const short HallowedRepeater = 578;
        public const short HeatRay = 1295;
        public const short HellfireArrow = 265;
        public const short HighVelocityBullet = 1302;
        public const short HolyArrow = 516;
        public const short IceBoomerang = 670;
        public const short IceBow = 725;
        public const short IceSickle = 1306;
        public const short IchorArrow = 1334;
        public const short IchorBullet = 1335;
        public const short IllegalGunParts = 324;
        public const short InfernoFork = 1445;
        public const short JestersArrow = 51;
        public const short JungleHat = 228;
        public const short JungleShirt = 229;
        public const short Keybrand = 671;
        public const short LaserRifle = 514;
        public const short LeafBlower = 1178;
        public const short LightsBane = 46;
        public const short LockBox = 3085;
        public const short MagicCuffs = 1595;
        public const short MagicDagger = 517;
        public const short MagicMissile = 113;
        public const short MagicQuiver = 1321;
        public const short MagicalHarp = 494;
        public const short Marrow = 682;
        public const short Megashark = 533;
        public const short MeteorShot = 234;
        public const short Minishark = 98;
        public const short Muramasa = 155;
        public const short MusketBall = 97;
        public const short MythrilChainmail = 379;
        public const short MythrilGreaves = 380;
        public const short MythrilHalberd = 390;
        public const short MythrilHat = 378;
        public const short MythrilHelmet = 377;
        public const short MythrilHood = 376;
        public const short MythrilSword = 484;
        public const short NettleBurst = 788;
        public const short NightsEdge = 273;
        public const short OnyxBlaster = 3788;
        public const short OpticStaff = 2535;
        public const short OrichalcumHalberd = 1193;
        public const short OrichalcumSword = 1192;
        public const short PaladinsShield = 938;
        public const short PalladiumPike = 1186;
        public const short PalladiumSword = 1185;
        public const short Phantasm = 3540;
        public const short PiranhaGun = 1156;
        public const short PlatinumBroadsword = 3484;
        public const short PoisonStaff = 1308;
        public const short ProximityMineLauncher = 760;
        public const short RainbowRod = 495;
        public const short RangerEmblem = 491;
        public const short RocketLauncher = 759;
        public const short ShadowFlameHexDoll = 3053;
        public const short ShadowbeamStaff = 1444;
        public const short SharkFin = 319;
        public const short ShroomiteHelmet = 1548;
        public const short SilverBullet = 278;
        public const short SilverCoin = 72;
        public const short SniperRifle = 1254;
        public const short SolarEruption = 3473;
        public const short SorcererEmblem = 489;
        public const short SoulofFright = 547;
        public const short SoulofMight = 548;
        public const short SoulofSight = 549;
        public const short SpectrePants = 1505;
        public const short SpectreRobe = 1504;
        public const short SpectreStaff = 1446;
        public const short StaffofEarth = 1296;
        public const short StakeLauncher = 1835;
        public const short StarCannon = 197;
        public const short StarVeil = 862;
        public const short Starfury = 65;
        public const short SummonerEmblem = 2998;
        public const short Sunfury = 220;
        public const short TerraBlade = 757;
        public const short TheHorsemansBlade = 1826;
        public const short TheRottedFork = 802;
        public const short ThornChakram = 191;
        public const short TitaniumSword = 1199;
        public const short TitaniumTrident = 1200;
        public const short ToxicFlask = 3105;
        public const short Trident = 277;
        public const short TrueExcalibur = 674;
        public const short TrueNightsEdge = 675;
        public const short Tsunami = 2624;
        public const short UnholyArrow = 47;
        public const short UnholyTrident = 683;
        public const short VenomArrow = 1341;
        public const short VenomBullet = 1342;
        public const short VenomStaff = 2188;
        public const short VenusMagnum = 1255;
        public const short WandofSparking = 3069;
        public const short WarriorEmblem = 490;
        public const short WaterBolt = 165;
        public const short WoodenArrow = 40;
    }

    public static class NPCID
    {
        public const short BigMimicCorruption = 473;
        public const short BigMimicCrimson = 474;
        public const short BigMimicHallow = 475;
        public const short Mimic = 85;
        public const short PresentMimic = 341;
    }

    public static class ProjectileID
    {
        public const short AdamantiteGlaive = 66;
        public const short Anchor = 383;
        public const short BallOHurt = 25;
        public const short BallofFire = 15;
        public const short BallofFrost = 253;
        public const short Bee = 181;
        public const short Blizzard = 337;
        public const short BlueMoon = 26;
        public const short BombSkeletronPrime = 102;
        public const short Bone = 21;
        public const short BoneArrow = 117;
        public const short BoulderStaffOfEarth = 261;
        public const short Bullet = 14;
        public const short BulletHighVelocity = 242;
        public const short ChlorophyteArrow = 225;
        public const short ChlorophyteOrb = 229;
        public const short ChlorophytePartisan = 222;
        public const short CobaltNaginata = 97;
        public const short Count = 714;
        public const short CrystalShard = 90;
        public const short CrystalStorm = 94;
        public const short CursedBullet = 104;
        public const short CursedFlameFriendly = 95;
        public const short DarkLance = 46;
        public const short Daybreak = 636;
        public const short EatersBite = 306;
        public const short EnchantedBoomerang = 6;
        public const short Flamarang = 19;
        public const short Flamelash = 34;
        public const short Flames = 85;
        public const short FlowerPetal = 221;
        public const short FlowerPow = 247;
        public const short FlowerPowPetal = 248;
        public const short FrostArrow = 120;
        public const short FrostBlastFriendly = 309;
        public const short FrostBoltSword = 119;
        public const short FrostHydra = 308;
        public const short GiantBee = 566;
        public const short GolemFist = 262;
        public const short GrenadeI = 133;
        public const short GrenadeII = 136;
        public const short GrenadeIII = 139;
        public const short GrenadeIV = 142;
        public const short Gungnir = 105;
        public const short HallowStar = 92;
        public const short HolyArrow = 91;
        public const short IceBoomerang = 113;
        public const short JestersArrow = 5;
        public const short LightDisc = 106;
        public const short LostSoulFriendly = 297;
        public const short MagicMissile = 16;
        public const short MechanicalPiranha = 190;
        public const short MeteorShot = 36;
        public const short MythrilHalberd = 64;
        public const short NanoBullet = 285;
        public const short NettleBurstEnd = 152;
        public const short NettleBurstLeft = 151;
        public const short NettleBurstRight = 150;
        public const short NightBeam = 157;
        public const short NorthPoleSpear = 343;
        public const short NorthPoleWeapon = 342;
        public const short OrichalcumHalberd = 215;
        public const short PalladiumPike = 212;
        public const short PoisonDart = 98;
        public const short PoisonFang = 265;
        public const short ProximityMineI = 135;
        public const short ProximityMineII = 138;
        public const short ProximityMineIII = 141;
        public const short ProximityMineIV = 144;
        public const short PulseBolt = 357;
        public const short RainbowRodBullet = 79;
        public const short RocketI = 134;
        public const short RocketII = 137;
        public const short RocketIII = 140;
        public const short RocketIV = 143;
        public const short ShadowBeamFriendly = 294;
        public const short Skull = 270;
        public const short SporeCloud = 228;
        public const short Sunfury = 35;
        public const short SwordBeam = 116;
        public const short TheDaoofPow = 63;
        public const short TheMeatball = 154;
        public const short TheRottedFork = 153;
        public const short ThornChakram = 33;
        public const short TinyEater = 307;
        public const short ToxicFlask = 510;
        public const short Trident = 47;
        public const short UnholyTridentFriendly = 114;
        public const short VampireHeal = 305;
        public const short VenomFang = 355;

        /// <summary>
        /// Every entry starts at 0 in this stub, while the game's own sets hold values for its
        /// vanilla yoyos.
        /// </summary>
        public static class Sets
        {
            // Indexed by projectile type; the loader makes them long enough for the mods' types too.
            public static float[] YoyosLifeTimeMultiplier = new float[Count];
            public static float[] YoyosMaximumRange = new float[Count];
        }
    }

    public static class TileID
    {
        public const ushort Containers = 21;
        public const ushort Count = 470;
        public const ushort MythrilAnvil = 134;
        public const ushort TinkerersWorkbench = 114;
    }

    public static class AmmoID
    {
        public static int Arrow = 40;
        public static int Bullet = 97;
        public static int CandyCorn = 1783;
        public static int FallenStar = 75;
        public static int JackOLantern = 1785;
        public static int NailFriendly = 3108;
        public static int None = 0;
        public static int Rocket = 771;
        public static int Stake = 1836;
        public static int StyngerBolt = 1261;
    }

    public static class MessageID
    {
        public const byte Unlock = 52;
    }

    public static class NetmodeID
    {
        public const int MultiplayerClient = 1;
    }

    public static class ItemUseStyleID
    {
        public const int HoldingOut = 5;
        public const int SwingThrow = 1;
    }

    public static class SoundID
    {
        public static readonly LegacySoundStyle DD2_MonkStaffGroundImpact = new LegacySoundStyle(42, 0);
        public const int Dig = 0;
        public static readonly LegacySoundStyle Item1 = new LegacySoundStyle(2, 1);
        public static readonly LegacySoundStyle Item10 = new LegacySoundStyle(2, 10);
        public static readonly LegacySoundStyle Item25 = new LegacySoundStyle(2, 25);
        public static readonly LegacySoundStyle Item73 = new LegacySoundStyle(2, 73);
        public static readonly LegacySoundStyle Item74 = new LegacySoundStyle(2, 74);
        public static readonly LegacySoundStyle Item8 = new LegacySoundStyle(2, 8);
        public static readonly LegacySoundStyle Item92 = new LegacySoundStyle(2, 92);
        public const int MaxMana = 25;
        public static readonly LegacySoundStyle NPCDeath6 = new LegacySoundStyle(4, 6);
    }

    public static class DustID
    {
        public const int Electric = 226;
        public const int Fire = 6;
        public const int Gold = 10;
        public const int Ice = 80;
        public const int Platinum = 84;
        public const int Shadowflame = 27;
        public const int Stone = 1;
    }
}
