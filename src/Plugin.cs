/*
 * Runs when its component is added. It indexes the game's database with GLoader and initialises
 * UManager, then passes blueprints, unit bases, weapons, projectiles, combat moves, clothes,
 * effects and explosions to the matching UManager callback, one category after another in that
 * order. Each pass covers the objects listed when it begins, and the components a callback takes
 * are fetched from the object and its children. A last pass hands the objects of the seven
 * GameObject lists to SetAllGameObject.
 */
using System.Collections.Generic;
using System.Linq;
using BepInEx;
using Landfall.TABS;
using SLMAStandalone;
using UnityEngine;

namespace UMT
{
    /// <summary>
    /// The mod's start: BepInEx adds it to a GameObject, and its Awake registers the mod's content,
    /// then hands each object of the game's database to its Set* callback once.
    /// </summary>
    [BepInPlugin("samplemodder.spyxfamily", "Spy x family", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        private void Awake()
        {
            LandfallUnitDatabase db = LandfallUnitDatabase.GetDatabase();

            // The index is built before Init and before any callback runs, so it holds only the
            // content the host loaded.
            GLoader.Load(db);

            UManager.Init(db);

            // Each list is walked as a copy, since the callbacks pool new copies into the database.
            foreach (UnitBlueprint blueprint in db.blueprints.ToList())
            {
                UManager.SetBlueprint(blueprint, db);
            }

            foreach (GameObject unitBase in db.unitBases.ToList())
            {
                UManager.SetUnits(unitBase.GetComponentInChildren<Unit>(), db);
            }

            foreach (GameObject weapon in db.weapons.ToList())
            {
                // The hand type and the team are their enums' zero values. Whichever of
                // MeleeWeapon and RangeWeapon a weapon lacks is passed as null.
                UManager.SetWeapon(weapon, default(HoldingHandler.HandType), default(Team), null, weapon.GetComponentInChildren<MeleeWeapon>(), weapon.GetComponentInChildren<RangeWeapon>(), db);
            }

            foreach (GameObject projectile in db.projectiles.ToList())
            {
                UManager.SetProjectile(projectile, projectile.GetComponentInChildren<ProjectileHit>(), db);
            }

            foreach (GameObject move in db.combatMoves.ToList())
            {
                UManager.SetCombatMove(move, move.GetComponentInChildren<DodgeMove>(), move.GetComponentInChildren<BlockMove>(), move.GetComponentInChildren<SpawnObject>(), move.GetComponentInChildren<Cost>(), move.GetComponentInChildren<Wings>(), move.GetComponentInChildren<ReaperWings>(), db);
            }

            foreach (GameObject item in db.clothes.ToList())
            {
                UManager.SetClothes(item, item.GetComponentInChildren<CharacterItem>(), item.GetComponentInChildren<Renderer>(), item.GetComponentInChildren<MeshRenderer>(), item.GetComponentInChildren<SkinnedMeshRenderer>(), db);
            }

            foreach (GameObject effect in db.effects.ToList())
            {
                UManager.SetEffects(effect);
            }

            foreach (GameObject explosion in db.explosions.ToList())
            {
                UManager.SetExplosion(explosion);
            }

            // This list is built only after all the category passes, so it also holds whatever
            // they added. Blueprints and factions are not in it.
            foreach (GameObject obj in new List<GameObject>[] { db.unitBases, db.weapons, db.projectiles, db.combatMoves, db.clothes, db.effects, db.explosions }.SelectMany(list => list).ToList())
            {
                UManager.SetAllGameObject(obj, db);
            }
        }
    }
}
