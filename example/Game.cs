/*
 * Fills the one shared database with content for the mod to work on: a humanoid unit base, a
 * blueprint built on it, melee and range weapons with their projectiles, an explosion, combat
 * moves, clothes and two effects. Each object carries the components that Plugin.Awake fetches
 * with GetComponentInChildren, some of them on child objects that those searches also reach. The
 * plug-in is created last, because adding it runs its Awake at once and that Awake reads every
 * list filled here.
 */
using System.Linq;
using Landfall.TABS;
using UMT;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Does the host's part: fills the game's database with the content that the mod names, each
    /// object with the parts that the callbacks read, then loads the plug-in as BepInEx does.
    /// </summary>
    public static class Game
    {
        /// <summary>
        /// Each name becomes a weapon GameObject of that name, and GLoader keys the weapons
        /// category by GameObject name, so any lookup by name must match these strings exactly.
        /// </summary>
        private static readonly string[] MeleeWeapons = { "HalflingGrab", "BriefCase", "Leg_Boxer", "SwordartistSword", "Spear_Vlad", "MinoTaurGrab" };

        /// <summary>
        /// Each name yields both a weapon and its projectile, and the projectile's name adds
        /// "_Projectile", so "Kar98k" gives "Kar98k_Projectile".
        /// </summary>
        private static readonly string[] RangeWeapons = { "Quickdraw_Revolver_AgainstHip", "Revolver_Python", "Thrown_Spear", "ShortBow", "Kar98k" };

        /// <summary>
        /// Each name yields one combat move that carries every move component at once, so whichever
        /// component a callback looks for is there.
        /// </summary>
        private static readonly string[] Moves =
        {
            "ProjectileDodge_Cool2", "Fencer_Dodge", "Kick", "Kick_Captain_R", "Move_BatTransformation", "Assassin_Poof", "Jester_Kick", "Jester_Dodge", "KnightCharge",
            "BlockShogun", "Boxer_Dodge", "JumpKick_Piratequeen_L", "JumpKick_Taekwondo_L", "SwordArtParry", "Shogun_Dodge", "Move_Shogun_Slash", "Move_PirateQueen_Bombs",
            "MinotaurCharge", "ProjectileDodge_Quickdraw", "Lay_Down", "Halfling_Jump", "Headbutt", "Move_Jarl_Enrage", "Kick_Blackbeard_L", "Move_CopySelf"
        };

        private static readonly string[] Clothes =
        {
            "Suit", "western_hair004", "DadHair001", "wilnyl_Gloves001", "Pants003", "Boots003", "Western_ballnchain_hat001", "VigilanteShirt001", "Balaklava001",
            "GoggleMask001", "wilnyl_pants001", "VigilanteBoots001", "icemage_hair001", "misc_artemis_skirt001", "LongShirt001", "misc_artemis_shirt001",
            "Good_Elephantrider_earrings001", "misc_artemis_hair001", "asia_redjade_torso001", "raptorrider_necklace001", "Good_Elephantrider_necklace001",
            "davinci_hair001", "Viking_Hair003", "catears002", "Good_TimeNinjaTorso001", "Asia_Shirt004", "Halloween_Archer_Glove002", "sporty_shoes001",
            "good_skirt001", "VigilantePants001", "SailorCaptainCap001", "Pirate_Hair004", "CarolineUniform"
        };

        public static void Load()
        {
            LandfallUnitDatabase db = LandfallUnitDatabase.GetDatabase();

            // The eye is reached only through the humanoid's EyeSpawner and is never added to a
            // database list, so no callback is handed it directly.
            GameObject eye = new GameObject("Eye");
            AddRenderer<MeshRenderer>(eye, 1);
            AddRenderer<MeshRenderer>(eye, 1);

            GameObject humanoid = new GameObject("Humanoid");
            // The Unit sits on the root, so GetComponentInChildren<Unit> finds it before any
            // child. MyPool renames the Entity on each pooled copy of this base.
            humanoid.AddComponent<Unit>().Entity.Name = "Humanoid";
            humanoid.AddComponent<EyeSpawner>().eyeObject = eye;
            humanoid.AddComponent<RigidbodyHolder>();
            // The mount point is a child, so only searches that include children reach it, and
            // Instantiate copies it along with the base.
            AddChild(humanoid, "Mount").AddComponent<MountPos>().dropMountWithinRange = 5f;
            db.unitBases.Add(humanoid);

            UnitBlueprint banjo = new UnitBlueprint { name = "UNIT_MEDIEVAL_BANJO", cost = 140, health = 100f, sizeMultiplier = 1f, movementSpeedMuiltiplier = 1f, holdinigWithTwoHands = true, UnitBase = humanoid };
            // GLoader keys blueprints by Entity.Name, not by name, so both are set to the same
            // string.
            banjo.Entity.Name = banjo.name;
            db.blueprints.Add(banjo);

            foreach (string name in MeleeWeapons)
            {
                GameObject weapon = new GameObject(name);
                MeleeWeapon melee = weapon.AddComponent<MeleeWeapon>();
                melee.maxRange = 2f;
                melee.internalCooldown = 1f;
                melee.curveForce = 10f;
                weapon.AddComponent<CollisionWeapon>().damage = 60f;
                weapon.AddComponent<Holdable>().holdableData = name + " grip";
                AddRenderer<MeshRenderer>(weapon, 2);
                db.weapons.Add(weapon);
            }

            // Only the spear gets a MeleeWeaponStick. Last finds the object just built for that
            // name, and it would throw if the name were dropped from MeleeWeapons.
            MeleeWeaponStick stick = db.weapons.Last(weapon => weapon.name == "Spear_Vlad").AddComponent<MeleeWeaponStick>();
            stick.joint = "spear joint";
            stick.fixPositionAmount = 0.5f;
            stick.downwardsForceOnStuckRig = 100f;

            foreach (string name in RangeWeapons)
            {
                // The projectile is built and listed before its weapon, so ObjectToSpawn can refer
                // to it.
                GameObject projectile = new GameObject(name + "_Projectile");
                ProjectileHit hit = projectile.AddComponent<ProjectileHit>();
                hit.damage = 80f;
                hit.force = 100f;
                projectile.AddComponent<RemoveAfterSeconds>().seconds = 5f;
                projectile.AddComponent<Compensation>().rangePow = 2f;
                projectile.AddComponent<MoveTransform>().gravity = 9.81f;
                GameObject sparks = AddChild(projectile, "Sparks");
                sparks.AddComponent<ParticleSystem>();
                sparks.AddComponent<ParticleSystemRenderer>();
                db.projectiles.Add(projectile);

                GameObject weapon = new GameObject(name);
                RangeWeapon range = weapon.AddComponent<RangeWeapon>();
                range.maxRange = 50f;
                range.internalCooldown = 2f;
                range.charge = 1f;
                // Instantiate keeps references to other objects shared, so a pooled copy of this
                // weapon still points at this same projectile.
                range.ObjectToSpawn = projectile;
                AddRenderer<MeshRenderer>(weapon, 1);
                db.weapons.Add(weapon);
            }

            // One explosion serves as the poof of every move's AddMeleeCopy. It is listed so that
            // SetExplosion and SetAllGameObject reach it.
            GameObject poof = new GameObject("CopySelf_Poof");
            poof.AddComponent<Explosion>().radius = 2f;
            db.explosions.Add(poof);

            foreach (string name in Moves)
            {
                GameObject move = new GameObject(name);
                move.AddComponent<ConditionalEvent>().events = new ConditionalEvent.Event[]
                {
                    new ConditionalEvent.Event { delay = 0.5f, conditions = new EventCondition[] { new EventCondition(), new EventCondition(), new EventCondition() } }
                };
                DodgeMove dodge = move.AddComponent<DodgeMove>();
                dodge.animationSpeed = 1f;
                dodge.forceMultiplier = 2f;
                // CombatMoveDataInstance is serializable plain data, so Instantiate gives a pooled
                // copy of the move its own instances, which can be changed without touching this
                // one.
                dodge.moves = new CombatMoveDataInstance[] { new CombatMoveDataInstance() };
                move.AddComponent<Cooldown>().cooldown = 1f;
                move.AddComponent<UnitSpawner>();
                move.AddComponent<SpawnObject>();
                move.AddComponent<Riposte>().secondsTilAttack = 0.5f;
                move.AddComponent<AddMeleeCopy>().poof = poof;
                // The move itself has no Explosion, so GetComponentInChildren<Explosion> on the
                // move yields this child.
                Explosion explosion = AddChild(move, "Explosion").AddComponent<Explosion>();
                explosion.damage = 100f;
                explosion.force = 200f;
                explosion.radius = 3f;
                db.combatMoves.Add(move);
            }

            foreach (string name in Clothes)
            {
                GameObject item = new GameObject(name);
                item.AddComponent<CharacterItem>();
                item.AddComponent<TeamColor>();
                // The MeshRenderer child is added first, so GetComponentInChildren<Renderer>
                // returns it, and the skinned renderer is found only by its own type.
                AddRenderer<MeshRenderer>(item, 3);
                AddRenderer<SkinnedMeshRenderer>(item, 4);
                db.clothes.Add(item);
            }

            foreach (string name in new string[] { "E_Blowdart", "E_Enrage" })
            {
                GameObject effect = new GameObject(name);
                effect.AddComponent<DodgeMove>();
                // E_Enrage gets (0.8, 0, 0) and the other effect gets (0, 0.6, 0); the
                // three-argument constructor gives each an alpha of 1.
                effect.AddComponent<DamageOverTimeEffect>().color = name == "E_Enrage" ? new Color(0.8f, 0f, 0f) : new Color(0f, 0.6f, 0f);
                db.effects.Add(effect);
            }

            // AddComponent runs Plugin's private Awake immediately, so this must stay the last
            // step.
            new GameObject("BepInEx_Manager").AddComponent<Plugin>();
        }

        /// <summary>
        /// Only the parent records the link, in its children list, and that list is what
        /// GetComponentsInChildren and CopyTree walk.
        /// </summary>
        private static GameObject AddChild(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);

            child.transform.SetParent(parent.transform);

            return child;
        }

        /// <summary>
        /// Adds a child holding a renderer of white materials.
        /// </summary>
        private static void AddRenderer<T>(GameObject parent, int materialCount) where T : Renderer, new()
        {
            // Each slot gets its own Material. A materialCount of 2 gives a child named
            // "MeshRenderer" with two separate materials, and 0 gives an empty array.
            AddChild(parent, typeof(T).Name).AddComponent<T>().materials = Enumerable.Range(0, materialCount).Select(i => new Material()).ToArray();
        }
    }
}
