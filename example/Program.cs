/*
 * Runs the host's load, which creates the plug-in and so registers the mod. It then prints the
 * mod's name and author and, for each faction in the database, whether the faction is shown, its
 * category, and each unit it lists with its stats, weapons, base, clothes and moves. A unit that
 * no faction lists is never printed.
 */
using System;
using System.Linq;
using Landfall.TABS;
using UMT;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Loads the game with the mod, then prints its factions and units as a player would see them.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Game.Load();

            Console.WriteLine(UManager.mod_name + " by " + UManager.mod_author);

            foreach (Faction faction in LandfallUnitDatabase.GetDatabase().factions)
            {
                Console.WriteLine();
                Console.WriteLine($"{faction.name} ({(faction.m_displayFaction ? "shown" : "hidden")}, {faction.m_FactionCatagory})");

                foreach (UnitBlueprint unit in faction.units)
                {
                    Console.WriteLine($"  {unit.Entity.Name}: cost {unit.cost}, health {unit.health}, size {unit.sizeMultiplier}, speed {unit.movementSpeedMuiltiplier}");
                    Console.WriteLine($"    weapons: {Name(unit.LeftWeapon)} (left), {Name(unit.RightWeapon)} (right)");
                    Console.WriteLine($"    unit base: {Name(unit.UnitBase)}");
                    Console.WriteLine($"    clothes: {Names(unit.m_props)}");
                    Console.WriteLine($"    moves: {Names(unit.objectsToSpawnAsChildren)}");
                }
            }
        }

        private static string Name(GameObject obj)
        {
            return obj == null ? "none" : obj.name;
        }

        private static string Names(GameObject[] objects)
        {
            // A null array prints "none", an empty array prints nothing, and each null entry
            // prints "none" through Name.
            return objects == null ? "none" : string.Join(", ", objects.Select(Name));
        }
    }
}
