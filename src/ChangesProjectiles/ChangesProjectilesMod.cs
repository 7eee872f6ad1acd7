/*
 * Declares an empty Mod subclass so tModLoader can load this assembly as a mod.
 */
using Terraria.ModLoader;

namespace ChangesProjectiles
{
    public class ChangesProjectilesMod : Mod
    {
    }
}
