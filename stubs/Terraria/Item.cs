// Stand-in for the game host (Terraria 1.3.5 / tModLoader 0.11): items, with no vanilla item data;
// SetDefaults resets the fields and runs the mods' GlobalItem.SetDefaults.
using System.Collections.Generic;
using Terraria.Audio;
using Terraria.ModLoader;

namespace Terraria
{
    public class Item : Entity
    {
        public int type;
        public int stack;
        public int damage;
        public int useTime;
        public int useAnimation;
        public int useStyle;
        public int reuseDelay;
        public int shoot;
        public int ammo;
        public int useAmmo;
        public int defense;
        public int mana;
        public int crit;
        public int rare;
        public int value;
        public int owner = Main.maxPlayers;
        public float shootSpeed;
        public float knockBack;
        public float scale = 1f;
        public bool autoReuse;
        public bool useTurn;
        public bool noUseGraphic;
        public bool noMelee;
        public bool melee;
        public bool ranged;
        public bool summon;
        public bool vanity;
        public LegacySoundStyle UseSound;
        internal List<GlobalItem> globalItems = new List<GlobalItem>();

        public bool IsAir => type <= 0 || stack <= 0;

        public void SetDefaults(int Type)
        {
            Item fresh = new Item { whoAmI = whoAmI, position = position, active = active };
            foreach (System.Reflection.FieldInfo field in typeof(Item).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                field.SetValue(this, field.GetValue(fresh));
            type = Type;
            stack = Type > 0 ? 1 : 0;
            ItemLoader.SetDefaults(this);
        }

        /// <summary>
        /// When all 400 slots are active, this stub uses the spare slot at index maxItems, whereas
        /// the game takes over its oldest item. It also gives the item no spawn velocity, unlike
        /// the game's random toss.
        /// </summary>
        public static int NewItem(int X, int Y, int Width, int Height, int Type, int Stack = 1)
        {
            int i = 0;
            while (i < Main.maxItems && Main.item[i].active)
                i++;
            Item item = Main.item[i];
            item.SetDefaults(Type);
            item.stack = Stack;
            item.active = true;
            item.position = new Microsoft.Xna.Framework.Vector2(X + Width / 2 - item.width / 2, Y + Height / 2 - item.height / 2);
            return i;
        }
    }
}
