// Replacement for the SLMAStandalone modding library, written from its callers: a pool of named
// copies of the game's objects, each added to the game's database beside its original.
using System.Collections.Generic;
using Landfall.TABS;
using UnityEngine;

namespace SLMAStandalone.UPool
{
    public static class MyPool
    {
        private static readonly Dictionary<string, GameObject> pool = new Dictionary<string, GameObject>();

        /// <summary>
        /// Pools an independent copy of original under name; a copy of a unit base also takes name
        /// as its unit's name. The copy gets hideFlags when hide is set, the parent when one is
        /// given, and the layer, and joins its original's list in the database unless told not to.
        /// </summary>
        public static GameObject AddObject(string name, GameObject original, bool hide = false, HideFlags hideFlags = HideFlags.None, Transform parent = null, int layer = 0, bool addToDatabase = true)
        {
            GameObject copy = Object.Instantiate(original);

            copy.name = name;
            copy.layer = layer;

            if (hide)
            {
                copy.hideFlags = hideFlags;
            }

            if (parent != null)
            {
                copy.transform.SetParent(parent);
            }

            Unit unit = copy.GetComponent<Unit>();

            if (unit != null)
            {
                unit.Entity.Name = name;
            }

            LandfallUnitDatabase db = LandfallUnitDatabase.GetDatabase();

            if (addToDatabase)
            {
                foreach (List<GameObject> list in new List<GameObject>[] { db.unitBases, db.weapons, db.projectiles, db.combatMoves, db.clothes, db.effects, db.explosions })
                {
                    if (list.Contains(original))
                    {
                        list.Add(copy);
                    }
                }
            }

            pool[name] = copy;

            return copy;
        }

        /// <summary>
        /// The copy pooled under name, or null for a name never added.
        /// </summary>
        public static GameObject GetObject(string name)
        {
            GameObject copy;

            pool.TryGetValue(name, out copy);

            return copy;
        }
    }
}
