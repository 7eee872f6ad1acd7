/*
 * Declares an empty Mod subclass, the entry type tModLoader loads for this mod.
 */
using Terraria.ModLoader;

namespace ChangesBuffs
{
    public class ChangesBuffsMod : Mod
    {
    }
}
