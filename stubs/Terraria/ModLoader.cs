// Stand-in for the game host (Terraria 1.3.5 / tModLoader 0.11): the mod classes that the mods extend,
// with their hooks, and the loader that finds, numbers and joins the mods' content and calls its hooks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Terraria.ID;

namespace Terraria.ModLoader
{
    /// <summary>
    /// Loads content from each assembly's embedded resources rather than from packed mod files, and
    /// handles only projectiles, buffs and the item, projectile, buff and tile globals. The loaders
    /// below run fewer hooks than tModLoader's: several call only the ModProjectile, the ModBuff or
    /// only the globals where the real loaders call both.
    /// </summary>
    public class Mod
    {
        public string Name { get; internal set; }
        internal Assembly Code;

        public virtual void AddRecipeGroups() { }

        public virtual void AddRecipes() { }
    }

    public class ModTranslation
    {
        private string text;

        public void SetDefault(string value) => text = value;
    }

    public class ModProjectile
    {
        public Projectile projectile { get; internal set; }
        public ModTranslation DisplayName { get; internal set; }
        public int aiType;
        public int drawOffsetX;

        public virtual string Texture => (GetType().Namespace + "." + GetType().Name).Replace('.', '/');

        internal ModProjectile NewInstance(Projectile projectile)
        {
            ModProjectile copy = (ModProjectile)MemberwiseClone();
            copy.projectile = projectile;
            return copy;
        }

        public virtual void SetStaticDefaults() { }
        public virtual void SetDefaults() { }
        public virtual bool PreAI() => true;
        public virtual void AI() { }
        public virtual bool TileCollideStyle(ref int width, ref int height, ref bool fallThrough) => true;
        public virtual bool OnTileCollide(Vector2 oldVelocity) => true;
        public virtual bool? Colliding(Rectangle projHitbox, Rectangle targetHitbox) => null;
        public virtual void ModifyHitNPC(NPC target, ref int damage, ref float knockback, ref bool crit, ref int hitDirection) { }
        public virtual void OnHitNPC(NPC target, int damage, float knockback, bool crit) { }
        public virtual bool PreKill(int timeLeft) => true;
        public virtual void Kill(int timeLeft) { }
        public virtual Color? GetAlpha(Color lightColor) => null;
    }

    public class ModBuff
    {
        public int Type { get; internal set; }
        public ModTranslation DisplayName { get; internal set; }
        public ModTranslation Description { get; internal set; }

        public virtual void SetDefaults() { }
        public virtual void Update(NPC npc, ref int buffIndex) { }
    }

    public class GlobalItem
    {
        public virtual bool InstancePerEntity => false;
        public virtual bool CloneNewInstances => false;

        internal GlobalItem NewInstance() => !InstancePerEntity ? this : CloneNewInstances ? (GlobalItem)MemberwiseClone() : (GlobalItem)Activator.CreateInstance(GetType());

        public virtual void SetDefaults(Item item) { }
        public virtual void GetWeaponKnockback(Item item, Player player, ref float knockback) { }
        public virtual void ModifyWeaponDamage(Item item, Player player, ref float add, ref float mult, ref float flat) { }
        public virtual bool ConsumeAmmo(Item item, Player player) => true;
        public virtual void PickAmmo(Item weapon, Item ammo, Player player, ref int type, ref float speed, ref int damage, ref float knockback) { }
        public virtual bool AltFunctionUse(Item item, Player player) => false;
        public virtual bool CanUseItem(Item item, Player player) => true;
        public virtual void HoldItem(Item item, Player player) { }
        public virtual bool Shoot(Item item, Player player, ref Vector2 position, ref float speedX, ref float speedY, ref int type, ref int damage, ref float knockBack) => true;
        public virtual void ModifyHitNPC(Item item, Player player, NPC target, ref int damage, ref float knockBack, ref bool crit) { }
        public virtual void OnHitNPC(Item item, Player player, NPC target, int damage, float knockBack, bool crit) { }
        public virtual void OpenVanillaBag(string context, Player player, int arg) { }
        public virtual void ModifyTooltips(Item item, List<TooltipLine> tooltips) { }
    }

    public class GlobalProjectile
    {
        public virtual bool InstancePerEntity => false;

        internal GlobalProjectile NewInstance() => InstancePerEntity ? (GlobalProjectile)Activator.CreateInstance(GetType()) : this;

        public virtual void SetDefaults(Projectile projectile) { }
        public virtual void AI(Projectile projectile) { }
        public virtual bool TileCollideStyle(Projectile projectile, ref int width, ref int height, ref bool fallThrough) => true;
        public virtual bool OnTileCollide(Projectile projectile, Vector2 oldVelocity) => true;
        public virtual void ModifyDamageHitbox(Projectile projectile, ref Rectangle hitbox) { }
        public virtual bool? CanHitNPC(Projectile projectile, NPC target) => null;
        public virtual void ModifyHitNPC(Projectile projectile, NPC target, ref int damage, ref float knockback, ref bool crit, ref int hitDirection) { }
        public virtual void OnHitNPC(Projectile projectile, NPC target, int damage, float knockback, bool crit) { }
        public virtual bool PreKill(Projectile projectile, int timeLeft) => true;
        public virtual void Kill(Projectile projectile, int timeLeft) { }
    }

    public class GlobalBuff
    {

        public virtual void Update(int type, Player player, ref int buffIndex) { }
        public virtual void ModifyBuffTip(int type, ref string tip, ref int rare) { }
    }

    public class GlobalTile
    {

        public virtual void RightClick(int i, int j, int type) { }
    }

    public class TooltipLine
    {
        public readonly string mod;
        public readonly string Name;
        public string text;

        public TooltipLine(Mod mod, string name, string text) : this(mod.Name, name, text) { }

        internal TooltipLine(string mod, string name, string text)
        {
            this.mod = mod;
            Name = name;
            this.text = text;
        }
    }

    public static class ModContent
    {
        public static int ProjectileType<T>() where T : ModProjectile => ProjectileLoader.projectiles.FirstOrDefault(p => p is T)?.projectile.type ?? 0;

        public static int BuffType<T>() where T : ModBuff => BuffLoader.buffs.FirstOrDefault(b => b is T)?.Type ?? 0;
    }

    public static class ModLoader
    {
        public static readonly List<Mod> Mods = new List<Mod>();

        public static Mod GetMod(string name) => Mods.FirstOrDefault(m => m.Name == name);

        /// <summary>
        /// Loads the mods in these assemblies, as tModLoader does: each assembly's one Mod class, named
        /// after the assembly; its content autoloaded and numbered after the vanilla types; every texture
        /// present; the static defaults; then every mod's recipe groups, then every mod's recipes.
        /// </summary>
        public static void Load(params Assembly[] assemblies)
        {
            Mods.Clear();
            ProjectileLoader.projectiles.Clear();
            ProjectileLoader.globals.Clear();
            BuffLoader.buffs.Clear();
            BuffLoader.globals.Clear();
            ItemLoader.globals.Clear();
            TileLoader.globals.Clear();
            RecipeGroup.recipeGroups.Clear();
            RecipeGroup.recipeGroupIDs.Clear();
            foreach (Assembly assembly in assemblies)
            {
                Type[] modTypes = assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Mod)) && !t.IsAbstract).ToArray();
                if (modTypes.Length != 1)
                    throw new Exception(assembly.GetName().Name + " has " + modTypes.Length + " Mod classes; a mod has exactly one");
                Mod mod = (Mod)Activator.CreateInstance(modTypes[0]);
                mod.Name = assembly.GetName().Name;
                mod.Code = assembly;
                Mods.Add(mod);
            }
            foreach (Mod mod in Mods)
                foreach (Type type in mod.Code.GetTypes().Where(t => t.IsClass && !t.IsAbstract).OrderBy(t => t.FullName, StringComparer.Ordinal))
                    Autoload(mod, type);
            // The vanilla entries of these arrays are left at 1, false and 0 here, whereas the
            // game fills them with each vanilla type's frame count, debuff flag and yoyo values.
            int projectileCount = ProjectileID.Count + ProjectileLoader.projectiles.Count;
            Main.projFrames = Enumerable.Repeat(1, projectileCount).ToArray();
            Main.debuff = new bool[BuffID.Count + BuffLoader.buffs.Count];
            ProjectileID.Sets.YoyosLifeTimeMultiplier = new float[projectileCount];
            ProjectileID.Sets.YoyosMaximumRange = new float[projectileCount];
            foreach (ModProjectile projectile in ProjectileLoader.projectiles)
            {
                CheckTexture(projectile.Texture);
                projectile.SetStaticDefaults();
            }
            foreach (ModBuff buff in BuffLoader.buffs)
            {
                CheckTexture((buff.GetType().Namespace + "." + buff.GetType().Name).Replace('.', '/'));
                buff.SetDefaults();
            }
            foreach (Mod mod in Mods)
                mod.AddRecipeGroups();
            foreach (Mod mod in Mods)
                mod.AddRecipes();
        }

        private static void Autoload(Mod mod, Type type)
        {
            object content = type.IsSubclassOf(typeof(ModProjectile)) || type.IsSubclassOf(typeof(ModBuff)) || type.IsSubclassOf(typeof(GlobalItem)) || type.IsSubclassOf(typeof(GlobalProjectile)) || type.IsSubclassOf(typeof(GlobalBuff)) || type.IsSubclassOf(typeof(GlobalTile)) ? Activator.CreateInstance(type) : null;
            if (content is ModProjectile projectile)
            {
                projectile.DisplayName = new ModTranslation();
                projectile.projectile = new Projectile { type = ProjectileID.Count + ProjectileLoader.projectiles.Count };
                ProjectileLoader.projectiles.Add(projectile);
            }
            else if (content is ModBuff buff)
            {
                buff.DisplayName = new ModTranslation();
                buff.Description = new ModTranslation();
                buff.Type = BuffID.Count + BuffLoader.buffs.Count;
                BuffLoader.buffs.Add(buff);
            }
            else if (content is GlobalItem globalItem)
                ItemLoader.globals.Add(globalItem);
            else if (content is GlobalProjectile globalProjectile)
                ProjectileLoader.globals.Add(globalProjectile);
            else if (content is GlobalBuff globalBuff)
                BuffLoader.globals.Add(globalBuff);
            else if (content is GlobalTile globalTile)
                TileLoader.globals.Add(globalTile);
        }

        /// <summary>A texture is a vanilla one (Terraria/...) or a PNG that its mod packs; tModLoader refuses a mod whose texture is missing.</summary>
        private static void CheckTexture(string texture)
        {
            // This stub looks for the texture as a PNG embedded in the mod's assembly, whereas
            // tModLoader reads textures from the mod's packed file.
            if (texture.StartsWith("Terraria/"))
                return;
            int slash = texture.IndexOf('/');
            Mod mod = slash < 0 ? null : GetMod(texture.Substring(0, slash));
            if (mod == null || mod.Code.GetManifestResourceInfo(texture.Substring(slash + 1) + ".png") == null)
                throw new Exception("The texture " + texture + " is missing");
        }
    }

    public static class ItemLoader
    {
        internal static readonly List<GlobalItem> globals = new List<GlobalItem>();

        public static void SetDefaults(Item item)
        {
            item.globalItems = globals.Select(g => g.NewInstance()).ToList();
            foreach (GlobalItem g in item.globalItems)
                g.SetDefaults(item);
        }

        public static void GetWeaponKnockback(Item item, Player player, ref float knockback)
        {
            foreach (GlobalItem g in item.globalItems)
                g.GetWeaponKnockback(item, player, ref knockback);
        }

        public static void ModifyWeaponDamage(Item item, Player player, ref float add, ref float mult, ref float flat)
        {
            foreach (GlobalItem g in item.globalItems)
                g.ModifyWeaponDamage(item, player, ref add, ref mult, ref flat);
        }

        public static bool ConsumeAmmo(Item item, Player player) => item.globalItems.Aggregate(true, (all, g) => g.ConsumeAmmo(item, player) && all);

        public static void PickAmmo(Item weapon, Item ammo, Player player, ref int type, ref float speed, ref int damage, ref float knockback)
        {
            foreach (GlobalItem g in ammo.globalItems)
                g.PickAmmo(weapon, ammo, player, ref type, ref speed, ref damage, ref knockback);
        }

        public static bool AltFunctionUse(Item item, Player player) => item.globalItems.Aggregate(false, (any, g) => g.AltFunctionUse(item, player) || any);

        public static bool CanUseItem(Item item, Player player) => item.globalItems.Aggregate(true, (all, g) => g.CanUseItem(item, player) && all);

        public static void HoldItem(Item item, Player player)
        {
            foreach (GlobalItem g in item.globalItems)
                g.HoldItem(item, player);
        }

        public static bool Shoot(Item item, Player player, ref Vector2 position, ref float speedX, ref float speedY, ref int type, ref int damage, ref float knockBack)
        {
            bool shoot = true;
            foreach (GlobalItem g in item.globalItems)
                shoot &= g.Shoot(item, player, ref position, ref speedX, ref speedY, ref type, ref damage, ref knockBack);
            return shoot;
        }

        public static void ModifyHitNPC(Item item, Player player, NPC target, ref int damage, ref float knockBack, ref bool crit)
        {
            foreach (GlobalItem g in item.globalItems)
                g.ModifyHitNPC(item, player, target, ref damage, ref knockBack, ref crit);
        }

        public static void OnHitNPC(Item item, Player player, NPC target, int damage, float knockBack, bool crit)
        {
            foreach (GlobalItem g in item.globalItems)
                g.OnHitNPC(item, player, target, damage, knockBack, crit);
        }

        /// <summary>Called when the player opens a vanilla bag or box ("lockBox" for a Lock Box).</summary>
        public static void OpenVanillaBag(string context, Player player, int arg)
        {
            foreach (GlobalItem g in globals)
                g.OpenVanillaBag(context, player, arg);
        }

        /// <summary>The vanilla lines (mod "Terraria") of the given names and texts, as every GlobalItem leaves them.</summary>
        public static List<TooltipLine> ModifyTooltips(Item item, string[] names, string[] text)
        {
            List<TooltipLine> tooltips = names.Select((name, i) => new TooltipLine("Terraria", name, text[i])).ToList();
            foreach (GlobalItem g in item.globalItems)
                g.ModifyTooltips(item, tooltips);
            return tooltips;
        }
    }

    public static class ProjectileLoader
    {
        internal static readonly List<ModProjectile> projectiles = new List<ModProjectile>();
        internal static readonly List<GlobalProjectile> globals = new List<GlobalProjectile>();

        public static ModProjectile GetProjectile(int type) => type >= ProjectileID.Count && type < ProjectileID.Count + projectiles.Count ? projectiles[type - ProjectileID.Count] : null;

        internal static ModProjectile NewModProjectile(Projectile projectile) => GetProjectile(projectile.type)?.NewInstance(projectile);

        public static void SetDefaults(Projectile projectile)
        {
            projectile.modProjectile?.SetDefaults();
            projectile.globalProjectiles = globals.Select(g => g.NewInstance()).ToList();
            foreach (GlobalProjectile g in projectile.globalProjectiles)
                g.SetDefaults(projectile);
        }

        /// <summary>
        /// Only the ModProjectile is asked here, whereas tModLoader also asks every
        /// GlobalProjectile's PreAI.
        /// </summary>
        public static bool PreAI(Projectile projectile) => projectile.modProjectile?.PreAI() ?? true;

        public static void AI(Projectile projectile)
        {
            projectile.modProjectile?.AI();
            foreach (GlobalProjectile g in projectile.globalProjectiles)
                g.AI(projectile);
        }

        public static bool TileCollideStyle(Projectile projectile, ref int width, ref int height, ref bool fallThrough)
        {
            bool collide = projectile.modProjectile?.TileCollideStyle(ref width, ref height, ref fallThrough) ?? true;
            foreach (GlobalProjectile g in projectile.globalProjectiles)
                collide &= g.TileCollideStyle(projectile, ref width, ref height, ref fallThrough);
            return collide;
        }

        /// <summary>True when the projectile dies on the tile: no hook returned false.</summary>
        public static bool OnTileCollide(Projectile projectile, Vector2 oldVelocity)
        {
            bool kill = projectile.modProjectile?.OnTileCollide(oldVelocity) ?? true;
            foreach (GlobalProjectile g in projectile.globalProjectiles)
                kill &= g.OnTileCollide(projectile, oldVelocity);
            return kill;
        }

        public static void ModifyDamageHitbox(Projectile projectile, ref Rectangle hitbox)
        {
            // Only the globals change the hitbox here, whereas tModLoader also calls the
            // ModProjectile's ModifyDamageHitbox.
            foreach (GlobalProjectile g in projectile.globalProjectiles)
                g.ModifyDamageHitbox(projectile, ref hitbox);
        }

        /// <summary>False where a hook forbids the hit, true where one forces it, else null.</summary>
        public static bool? CanHitNPC(Projectile projectile, NPC target)
        {
            // Only the globals are asked here, whereas tModLoader also asks the ModProjectile's
            // CanHitNPC under the same rules.
            bool? canHit = null;
            foreach (GlobalProjectile g in projectile.globalProjectiles)
            {
                bool? answer = g.CanHitNPC(projectile, target);
                if (answer == false)
                    return false;
                canHit = answer ?? canHit;
            }
            return canHit;
        }

        /// <summary>
        /// Only the ModProjectile is asked here, whereas tModLoader also asks each
        /// GlobalProjectile's Colliding.
        /// </summary>
        public static bool? Colliding(Projectile projectile, Rectangle projHitbox, Rectangle targetHitbox) => projectile.modProjectile?.Colliding(projHitbox, targetHitbox);

        public static void ModifyHitNPC(Projectile projectile, NPC target, ref int damage, ref float knockback, ref bool crit, ref int hitDirection)
        {
            projectile.modProjectile?.ModifyHitNPC(target, ref damage, ref knockback, ref crit, ref hitDirection);
            foreach (GlobalProjectile g in projectile.globalProjectiles)
                g.ModifyHitNPC(projectile, target, ref damage, ref knockback, ref crit, ref hitDirection);
        }

        public static void OnHitNPC(Projectile projectile, NPC target, int damage, float knockback, bool crit)
        {
            projectile.modProjectile?.OnHitNPC(target, damage, knockback, crit);
            foreach (GlobalProjectile g in projectile.globalProjectiles)
                g.OnHitNPC(projectile, target, damage, knockback, crit);
        }

        /// <summary>False where a hook skips the default death, which vanilla types have none of here.</summary>
        public static bool PreKill(Projectile projectile, int timeLeft)
        {
            bool dies = projectile.modProjectile?.PreKill(timeLeft) ?? true;
            foreach (GlobalProjectile g in projectile.globalProjectiles)
                dies &= g.PreKill(projectile, timeLeft);
            return dies;
        }

        public static void Kill(Projectile projectile, int timeLeft)
        {
            projectile.modProjectile?.Kill(timeLeft);
            foreach (GlobalProjectile g in projectile.globalProjectiles)
                g.Kill(projectile, timeLeft);
        }
    }

    public static class BuffLoader
    {
        internal static readonly List<ModBuff> buffs = new List<ModBuff>();
        internal static readonly List<GlobalBuff> globals = new List<GlobalBuff>();

        public static ModBuff GetBuff(int type) => type >= BuffID.Count && type < BuffID.Count + buffs.Count ? buffs[type - BuffID.Count] : null;

        /// <summary>The game's AddBuff on a player's or NPC's slots: a buff it has already runs at least this long, else the first empty slot takes it.</summary>
        internal static void Add(int[] buffType, int[] buffTime, int type, int time)
        {
            int slot = Array.IndexOf(buffType, type);
            // When every slot is taken, the buff is dropped here, whereas the game frees a slot
            // for it.
            if (slot >= 0)
                buffTime[slot] = Math.Max(buffTime[slot], time);
            else if ((slot = Array.IndexOf(buffType, 0)) >= 0)
            {
                buffType[slot] = type;
                buffTime[slot] = time;
            }
        }

        public static void Update(int buff, Player player, ref int buffIndex)
        {
            // Only the globals run for a player here, whereas tModLoader also calls the ModBuff's
            // Update for that player.
            foreach (GlobalBuff g in globals)
                g.Update(buff, player, ref buffIndex);
        }

        public static void Update(int buff, NPC npc, ref int buffIndex)
        {
            // Only the ModBuff runs for an NPC here, whereas tModLoader also calls each
            // GlobalBuff's Update for that NPC.
            GetBuff(buff)?.Update(npc, ref buffIndex);
        }

        public static void ModifyBuffTip(int buffType, ref string tip, ref int rare)
        {
            foreach (GlobalBuff g in globals)
                g.ModifyBuffTip(buffType, ref tip, ref rare);
        }
    }

    public static class TileLoader
    {
        internal static readonly List<GlobalTile> globals = new List<GlobalTile>();

        /// <summary>A right-click on the tile at i, j.</summary>
        public static void RightClick(int i, int j)
        {
            foreach (GlobalTile g in globals)
                g.RightClick(i, j, Main.tile[i, j].type);
        }
    }
}
