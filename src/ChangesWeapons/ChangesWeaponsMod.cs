/*
 * An empty Mod subclass: the type tModLoader needs to load this mod at all.
 */
using Terraria.ModLoader;

namespace ChangesWeapons
{
    public class ChangesWeaponsMod : Mod
    {
    }
}
