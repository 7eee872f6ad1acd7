// Stand-in for the game host (Terraria 1.3.5 / tModLoader 0.11): entities, the player and its use of
// items, and NPCs with their buffs, in their plainest working form (no vanilla data, no AI).
using Microsoft.Xna.Framework;
using Terraria.ID;
using Terraria.ModLoader;

namespace Terraria
{
    /// <summary>
    /// Entities, the player's tick and item use, and NPCs with their buffs and hits, driven through
    /// the loaders. In this stub, NPCs get no vanilla stats, and several of the game's item and
    /// damage rules are absent.
    /// </summary>
    public abstract class Entity
    {
        public int whoAmI;
        public bool active;
        public Vector2 position;
        public Vector2 velocity;
        public Vector2 oldPosition;
        public Vector2 oldVelocity;
        public int direction = 1;
        public int width;
        public int height;

        public Vector2 Center
        {
            get { return new Vector2(position.X + width * 0.5f, position.Y + height * 0.5f); }
            set { position = new Vector2(value.X - width * 0.5f, value.Y - height * 0.5f); }
        }

        public Rectangle Hitbox => new Rectangle((int)position.X, (int)position.Y, width, height);

        public float Distance(Vector2 Other) => Vector2.Distance(Center, Other);
    }

    public class Player : Entity
    {
        public const int maxBuffs = 22;
        public Item[] inventory = new Item[59];
        public Item[] armor = new Item[20];
        public int selectedItem;
        public int statLife = 100;
        public int statLifeMax2 = 100;
        public int[] buffType = new int[maxBuffs];
        public int[] buffTime = new int[maxBuffs];
        public bool[] adjTile = new bool[TileID.Count];
        public bool archery;
        public bool ammoPotion;
        public bool setHuntressT3;
        public float arrowDamage = 1f;
        public float allDamage = 1f;
        public float meleeSpeed = 1f;
        public float lifeSteal;
        public int armorPenetration;
        public int extraAccessorySlots;
        public int altFunctionUse;
        public int itemTime;
        public int itemAnimation;

        public Player()
        {
            width = 20;
            height = 42;
            for (int i = 0; i < inventory.Length; i++)
                inventory[i] = new Item();
            for (int i = 0; i < armor.Length; i++)
                armor[i] = new Item();
        }

        public Item HeldItem => inventory[selectedItem];

        public void AddBuff(int type, int time1, bool quiet = true)
        {
            BuffLoader.Add(buffType, buffTime, type, time1);
        }

        public void QuickSpawnItem(int item, int stack = 1)
        {
            Item.NewItem((int)position.X, (int)position.Y, width, height, item, stack);
        }

        public int GetWeaponDamage(Item sItem)
        {
            float add = allDamage, mult = 1f, flat = 0f;
            ItemLoader.ModifyWeaponDamage(sItem, this, ref add, ref mult, ref flat);
            return (int)(sItem.damage * add * mult + flat);
        }

        public float GetWeaponKnockback(Item sItem, float KnockBack)
        {
            ItemLoader.GetWeaponKnockback(sItem, this, ref KnockBack);
            return KnockBack;
        }

        /// <summary>One tick: effects reset, buffs, the held item, and its use timers.</summary>
        public void Update(int i)
        {
            arrowDamage = 1f;
            allDamage = 1f;
            archery = false;
            ammoPotion = false;
            for (int b = 0; b < maxBuffs; b++)
            {
                if (buffType[b] <= 0)
                    continue;
                if (buffType[b] == BuffID.Archery)
                    archery = true;
                if (buffType[b] == BuffID.AmmoReservation)
                    ammoPotion = true;
                BuffLoader.Update(buffType[b], this, ref b);
                if (--buffTime[b] <= 0)
                    buffType[b] = 0;
            }
            if (!HeldItem.IsAir)
                ItemLoader.HoldItem(HeldItem, this);
            if (itemTime > 0)
                itemTime--;
            if (itemAnimation > 0)
                itemAnimation--;
        }

        /// <summary>
        /// The game's item check for one use of the held item, left or right click: whether it may be
        /// used, its shot (ammo included) and the swing's hits on NPCs in reach. False when it is not used.
        /// </summary>
        public bool ItemCheck(bool rightClick = false)
        {
            Item item = HeldItem;
            altFunctionUse = 0;
            if (item.IsAir || (rightClick && !ItemLoader.AltFunctionUse(item, this)))
                return false;
            if (rightClick)
                altFunctionUse = 2;
            if (!ItemLoader.CanUseItem(item, this))
                return false;
            itemTime = item.useTime;
            itemAnimation = item.useAnimation;
            if (item.shoot > 0)
            {
                int type = item.shoot;
                float speed = item.shootSpeed;
                int damage = GetWeaponDamage(item);
                float knockBack = GetWeaponKnockback(item, item.knockBack);
                if (item.useAmmo > 0)
                {
                    // The whole inventory is searched from slot 0 here, whereas the game checks
                    // the four ammo slots first.
                    Item ammo = System.Array.Find(inventory, it => !it.IsAir && it.ammo == item.useAmmo);
                    if (ammo == null)
                        return false;
                    type = ammo.shoot;
                    speed += ammo.shootSpeed;
                    damage += ammo.damage;
                    knockBack += ammo.knockBack;
                    ItemLoader.PickAmmo(item, ammo, this, ref type, ref speed, ref damage, ref knockBack);
                    // Ammo is spent here whenever the hooks allow it, whereas the game also gives
                    // a chance to keep it, for example under Ammo Reservation.
                    if (ItemLoader.ConsumeAmmo(item, this) && ItemLoader.ConsumeAmmo(ammo, this) && --ammo.stack <= 0)
                        ammo.SetDefaults(0);
                }
                Vector2 position = Center;
                Vector2 shot = (Main.MouseWorld - position).SafeNormalize(new Vector2(direction, 0f)) * speed;
                float speedX = shot.X, speedY = shot.Y;
                if (ItemLoader.Shoot(item, this, ref position, ref speedX, ref speedY, ref type, ref damage, ref knockBack))
                    Projectile.NewProjectile(position.X, position.Y, speedX, speedY, type, damage, knockBack, whoAmI);
            }
            if (!item.noMelee && item.damage > 0)
            {
                int reach = (int)(System.Math.Max(item.width, item.height) * item.scale);
                Rectangle swing = new Rectangle(direction > 0 ? (int)position.X : (int)position.X - reach, (int)position.Y - reach / 2, width + reach, height + reach);
                for (int n = 0; n < Main.maxNPCs; n++)
                {
                    NPC target = Main.npc[n];
                    if (!target.active || target.friendly || target.dontTakeDamage || target.immune[whoAmI] > 0 || !swing.Intersects(target.Hitbox))
                        continue;
                    int damage = GetWeaponDamage(item);
                    float knockBack = GetWeaponKnockback(item, item.knockBack);
                    bool crit = Main.rand.Next(100) < item.crit;
                    ItemLoader.ModifyHitNPC(item, this, target, ref damage, ref knockBack, ref crit);
                    int dealt = (int)target.StrikeNPC(damage, knockBack, direction, crit);
                    target.immune[whoAmI] = itemAnimation;
                    ItemLoader.OnHitNPC(item, this, target, dealt, knockBack, crit);
                }
            }
            return true;
        }
    }

    public class NPC : Entity
    {
        public const int maxBuffs = 5;
        public int type;
        public int life;
        public int lifeMax;
        public int defense;
        public int lifeRegen;
        public int lifeRegenCount;
        public bool friendly;
        public bool dontTakeDamage;
        public bool immortal;
        public bool ichor;
        public bool betsysCurse;
        public bool oiled;
        public int[] immune = new int[Main.maxPlayers + 1];
        public int[] buffType = new int[maxBuffs];
        public int[] buffTime = new int[maxBuffs];

        /// <summary>Puts an NPC of the type with its bottom centre at X, Y; its stats are the caller's to set.</summary>
        public static int NewNPC(int X, int Y, int Type, int Start = 0)
        {
            for (int i = Start; i < Main.maxNPCs; i++)
            {
                if (Main.npc[i].active)
                    continue;
                NPC npc = Main.npc[i] = new NPC { whoAmI = i, type = Type, active = true, width = 18, height = 40 };
                npc.position = new Vector2(X - npc.width / 2, Y - npc.height);
                return i;
            }
            return Main.maxNPCs;
        }

        public bool CanBeChasedBy(object attacker = null, bool ignoreDontTakeDamage = false)
        {
            return active && lifeMax > 5 && (!dontTakeDamage || ignoreDontTakeDamage) && !friendly && !immortal;
        }

        public void AddBuff(int type, int time, bool quiet = false)
        {
            BuffLoader.Add(buffType, buffTime, type, time);
        }

        /// <summary>Damage less half the defense, at least 1, doubled on a crit; 0 at life 0 the NPC dies.</summary>
        public double StrikeNPC(int Damage, float knockBack, int hitDirection, bool crit = false, bool noEffect = false, bool fromNet = false)
        {
            // Defense is used as it stands here, whereas the game first lowers it for ichor and
            // Betsy's Curse; knockback is also not scaled by any resistance.
            double damage = System.Math.Max(1.0, Damage - defense * 0.5);
            if (crit)
                damage *= 2.0;
            life -= (int)damage;
            if (knockBack > 0f)
                velocity.X = knockBack * hitDirection;
            if (life <= 0)
            {
                life = 0;
                active = false;
            }
            return damage;
        }

        /// <summary>One tick: buffs set lifeRegen, a negative lifeRegen costs life, immunity counts down.</summary>
        public void UpdateNPC(int i)
        {
            lifeRegen = 0;
            for (int b = 0; b < maxBuffs; b++)
            {
                if (buffType[b] <= 0)
                    continue;
                BuffLoader.Update(buffType[b], this, ref b);
                if (--buffTime[b] <= 0)
                    buffType[b] = 0;
            }
            if (lifeRegen < 0)
            {
                lifeRegenCount += lifeRegen;
                for (; lifeRegenCount <= -120; lifeRegenCount += 120)
                    life--;
                if (life <= 0)
                {
                    life = 0;
                    active = false;
                }
            }
            for (int p = 0; p < immune.Length; p++)
                if (immune[p] > 0)
                    immune[p]--;
        }
    }
}
