// Replacement for the SLMAStandalone modding library, written from its callers: it reads the
// game's database by category and name, and registers new factions and units in it.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Landfall.TABS;
using UnityEngine;

namespace SLMAStandalone
{
    /// <summary>
    /// The game's content by category, then by name.
    /// </summary>
    public static class GLoader
    {
        public static Dictionary<string, Dictionary<string, object>> GDic = new Dictionary<string, Dictionary<string, object>>();

        public static void Load(LandfallUnitDatabase db)
        {
            GDic["blueprints"] = new Dictionary<string, object>();

            foreach (UnitBlueprint blueprint in db.blueprints)
            {
                GDic["blueprints"][blueprint.Entity.Name] = blueprint;
            }

            GDic["bases"] = ByName(db.unitBases);
            GDic["weapons"] = ByName(db.weapons);
            GDic["clothes"] = ByName(db.clothes);
            GDic["moves"] = ByName(db.combatMoves);
            GDic["effects"] = ByName(db.effects);
        }

        private static Dictionary<string, object> ByName(List<GameObject> objects)
        {
            Dictionary<string, object> byName = new Dictionary<string, object>();

            foreach (GameObject obj in objects)
            {
                byName[obj.name] = obj;
            }

            return byName;
        }
    }

    /// <summary>
    /// Creates factions and units and registers them in the game's database; the units are also
    /// kept in GDic by name.
    /// </summary>
    public static class GTool
    {
        public static Dictionary<string, object> GDic = new Dictionary<string, object>();

        public static Faction CreateFaction(string name, UnitBlueprint[] units, Sprite icon, int index)
        {
            Faction faction = new Faction { name = name, units = units ?? new UnitBlueprint[0], icon = icon, index = index };

            LandfallUnitDatabase.GetDatabase().factions.Add(faction);

            return faction;
        }

        /// <summary>
        /// A unit built on a base blueprint starts as a copy of it, otherwise as a new blueprint.
        /// </summary>
        public static UnitBlueprint CreateUnit(string name, UnitBlueprint baseUnit, Faction faction, Sprite icon)
        {
            UnitBlueprint unit = baseUnit == null ? new UnitBlueprint() : Object.Instantiate(baseUnit);

            unit.name = name;
            unit.Entity.Name = name;
            unit.Entity.SpriteIcon = icon;

            faction.units = faction.units.Concat(new UnitBlueprint[] { unit }).ToArray();

            GDic[name] = unit;

            LandfallUnitDatabase.GetDatabase().blueprints.Add(unit);

            return unit;
        }

        public static void UnitCost(UnitBlueprint unit, int cost)
        {
            unit.cost = cost;
        }
    }

    /// <summary>
    /// Sets a field by name, private ones included.
    /// </summary>
    public static class s
    {
        public static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
