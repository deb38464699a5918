/*
 * Checks what the mod built after a single game load: its factions and unit lists, blueprint
 * values, pooled unit bases, weapons, projectiles, transformation moves and clothing colours. The
 * static constructor runs Game.Load before any fact, and every fact then reads shared state from
 * the unit database, the GTool and GLoader dictionaries and MyPool. Several facts read both a
 * pooled copy and the game entry it was made from, checking the new values and also that the
 * source kept its own. The helpers at the end fetch blueprints, the shared poof effect, icon
 * sizes, private fields and renderer colours.
 */
using System;
using System.Linq;
using System.Reflection;
using Example;
using Landfall.TABS;
using SLMAStandalone;
using SLMAStandalone.UPool;
using UMT;
using UnityEngine;
using Xunit;

namespace UMT.Tests
{
    /// <summary>
    /// Loads the game once, as the example does, then reads what each of the mod's jobs made.
    /// </summary>
    public class ModTests
    {
        /// <summary>
        /// Field initializers run before the static constructor body, so this reference is taken
        /// before Game.Load; the facts rely on the same database object holding what the load
        /// added.
        /// </summary>
        private static readonly LandfallUnitDatabase db = LandfallUnitDatabase.GetDatabase();

        /// <summary>
        /// Color32 channels become Color channels divided by 255, so the mod's gold only compares
        /// equal if it comes from the same 255, 215, 0 bytes.
        /// </summary>
        private static readonly Color Gold = new Color32(255, 215, 0, 255);

        /// <summary>
        /// Matches the default colour of every new Material, so finding it on a game object's
        /// materials shows they were not recoloured.
        /// </summary>
        private static readonly Color White = new Color(1f, 1f, 1f);

        static ModTests()
        {
            // A static constructor runs once per process, so all facts share one load and see each
            // other's state; no fact here changes that state.
            Game.Load();
        }

        [Fact]
        public void InitRegistersTheFactionsAndUnitsWithTheirIcons()
        {
            // Single throws when no faction or more than one has the name, so a faction registered
            // twice also fails.
            Faction family = db.factions.Single(f => f.name == "Spy x Family");
            Faction hidden = db.factions.Single(f => f.name == "Hidden mfs");
            Faction random = db.factions.Single(f => f.name == "Random units");

            Assert.True(family.m_displayFaction);
            Assert.Equal(Faction.FactionCatagory.ModFaction, family.m_FactionCatagory);
            Assert.Equal(69, family.index);
            // Sequence equality compares element by element, so the units must be in this exact
            // order as well as complete.
            Assert.Equal(new[] { "Loid Forger", "Yor Forger", "Anya Forger", "Yuri Briar", "Yuri Briar2" }, family.units.Select(u => u.Entity.Name));

            Assert.False(hidden.m_displayFaction);
            Assert.Equal(Faction.FactionCatagory.Custom, hidden.m_FactionCatagory);
            Assert.Equal(new[] { "Loid Forger3", "Yor Forger2", "Loid Forger2" }, hidden.units.Select(u => u.Entity.Name));

            Assert.False(random.m_displayFaction);
            Assert.Equal(new[] { "Gotta go fast" }, random.units.Select(u => u.Entity.Name));

            // Size gives width then height, so the faction icon must be 16 wide and 9 high.
            Assert.Equal(new[] { 16, 9 }, Size(family.icon));
            Assert.Equal(new[] { 12, 12 }, Size(Blueprint("Loid Forger").Entity.SpriteIcon));
            Assert.Equal(new[] { 8, 16 }, Size(Blueprint("Anya Forger").Entity.SpriteIcon));
        }

        [Fact]
        public void SetBlueprintTunesEachUnit()
        {
            UnitBlueprint yuri = Blueprint("Yuri Briar");

            Assert.Equal(1500, yuri.cost);
            Assert.Equal(1500f, yuri.health);
            Assert.Equal(1.2f, yuri.movementSpeedMuiltiplier);
            // Assert.Same checks identity: the blueprint must hold the pooled object itself, not a
            // copy of it.
            Assert.Same(MyPool.GetObject("Loidpunch"), yuri.LeftWeapon);
            Assert.Same(MyPool.GetObject("Yorpunch"), yuri.RightWeapon);
            Assert.Same(MyPool.GetObject("Human2"), yuri.UnitBase);
            Assert.Equal(new[] { "Yuri1", "Yuri2", "Yuri3", "Yuri4" }, yuri.m_props.Select(o => o.name));
            Assert.Equal(new[] { "Yuri Dodge2", "Yuri jump", "Yuri Headbutt", "Yuri Angry", "Yuri kick", "Yuritransform2" }, yuri.objectsToSpawnAsChildren.Select(o => o.name));
            // These fields are private, so they are read by reflection through Field.
            Assert.Equal("Misc Attack Vocals/Taekwondo", Field(yuri, "vocalRef"));
            Assert.Equal("Footsteps/Small", Field(yuri, "footRef"));

            UnitBlueprint anya = Blueprint("Anya Forger");
            UnitBlueprint banjo = (UnitBlueprint)GLoader.GDic["blueprints"]["UNIT_MEDIEVAL_BANJO"];

            // Assert.Single also fails when Anya has no rider or more than one.
            Assert.Same(GTool.GDic["Yor Forger"], Assert.Single((UnitBlueprint[])Field(anya, "Riders")));
            Assert.Same(GLoader.GDic["weapons"]["HalflingGrab"], anya.LeftWeapon);
            Assert.Equal(1.5f, Field(anya, "voicePitch"));
            Assert.False(anya.holdinigWithTwoHands);
            Assert.True(banjo.holdinigWithTwoHands);
            Assert.Equal("UNIT_MEDIEVAL_BANJO", banjo.Entity.Name);
        }

        [Fact]
        public void SetUnitsGivesEachHumanItsOwnEyeAndAnyasMount()
        {
            // EyeColor reads the second mesh renderer under the eye object, and each pooled human
            // must show a different colour there.
            Assert.Equal(Color.cyan, EyeColor(MyPool.GetObject("Human")));
            Assert.Equal((Color)new Color32(220, 20, 60, 255), EyeColor(MyPool.GetObject("Human2")));
            Assert.Equal((Color)new Color32(4, 222, 0, 255), EyeColor(MyPool.GetObject("Human3")));
            // The game's Humanoid base stays white, so the eye colours were set on the pooled
            // copies and not on the source.
            Assert.Equal(White, EyeColor((GameObject)GLoader.GDic["bases"]["Humanoid"]));
            Assert.False(MyPool.GetObject("Human2").GetComponentInChildren<Unit>().data.canFall);

            MountPos mount = MyPool.GetObject("Human3").GetComponentInChildren<MountPos>();

            Assert.Equal(new Vector3(-1f, 0f, -0.5f), mount.transform.localPosition);
            Assert.Equal(MountPos.MountType.Static, mount.mountType);
            Assert.Equal(20f, mount.dropMountWithinRange);
            Assert.True(mount.EnableCollision);
            // The source Humanoid keeps a drop range of 5 while the Human3 mount has 20.
            Assert.Equal(5f, ((GameObject)GLoader.GDic["bases"]["Humanoid"]).GetComponentInChildren<MountPos>().dropMountWithinRange);
        }

        [Fact]
        public void SetWeaponTunesThePooledWeaponsOnly()
        {
            RangeWeapon spear = MyPool.GetObject("Anyaweaponright").GetComponentInChildren<RangeWeapon>();

            Assert.Same(GTool.GDic["Loid Forger"], spear.unitToSpawn);
            Assert.Same(Poof(), spear.ObjectToSpawn);
            // The very long cooldown of 10000 is expected exactly as set.
            Assert.Equal(10000f, spear.internalCooldown);

            GameObject sword = MyPool.GetObject("Yorweaponright");
            MeleeWeaponStick stick = sword.GetComponent<MeleeWeaponStick>();
            UnitEffectBase bleeding = sword.GetComponent<MeleeWeaponAddEffect>().EffectPrefab;

            Assert.Equal(20000f, stick.breakForce);
            Assert.Equal("spear joint", stick.joint);
            Assert.True(stick.onlyOtherTeam);
            Assert.Same(MyPool.GetObject("bleeding"), bleeding.gameObject);
            // The bleeding effect must not carry a DodgeMove component.
            Assert.Null(bleeding.GetComponent<DodgeMove>());
            Assert.Equal(new Color(0.8f, 0f, 0f), ((DamageOverTimeEffect)bleeding).color);
            // Assert.All walks every material of every renderer on the sword, including its
            // children, and each must be gold.
            Assert.All(sword.GetComponentsInChildren<Renderer>().SelectMany(r => r.materials), mat => Assert.Equal(Gold, mat.color));

            GameObject punch = MyPool.GetObject("Loidpunch");

            Assert.Equal(20f, punch.GetComponentInChildren<MeleeWeapon>().curveForce);
            Assert.Equal("MinoTaurGrab grip", punch.GetComponentInChildren<Holdable>().holdableData);
            // The game's HalflingGrab keeps a curve force of 10 while the pooled punch has 20.
            Assert.Equal(10f, ((GameObject)GLoader.GDic["weapons"]["HalflingGrab"]).GetComponentInChildren<MeleeWeapon>().curveForce);
        }

        [Fact]
        public void SetProjectileTunesTheBulletsAndTheSummonCarrier()
        {
            GameObject bullet = MyPool.GetObject("BulletYuri");
            TrailRenderer trail = bullet.GetComponentInChildren<TrailRenderer>();
            // Each channel is an exact binary fraction, so exact equality with the trail colours
            // can hold.
            Color gold = new Color(0.99609375f, 0.88671875f, 0.1796875f);

            Assert.Same(bullet, MyPool.GetObject("Yurisniper1").GetComponentInChildren<RangeWeapon>().ObjectToSpawn);
            Assert.Equal(100f, bullet.GetComponent<ProjectileHit>().damage);
            Assert.Equal(45f, bullet.GetComponent<ProjectileHit>().force);
            Assert.Equal(gold, trail.startColor);
            // The material getter adds a new white material when a renderer has none, so a trail
            // left without one fails here instead of throwing.
            Assert.Equal(gold, trail.material.color);
            Assert.Equal(LightType.Point, bullet.GetComponent<Light>().type);
            Assert.Equal(0f, bullet.GetComponent<MoveTransform>().gravity);
            // Both the particle systems and their renderers must be gone from the bullet.
            Assert.Empty(bullet.GetComponentsInChildren<ParticleSystem>());
            Assert.Empty(bullet.GetComponentsInChildren<ParticleSystemRenderer>());

            GameObject carrier = MyPool.GetObject("SpawnLoid");

            Assert.Equal(0.1f, carrier.GetComponent<RemoveAfterSeconds>().seconds);
            Assert.Equal(0f, carrier.GetComponent<ProjectileHit>().damage);
            Assert.Empty(carrier.GetComponentsInChildren<ParticleSystem>());
            Assert.Equal(50f, MyPool.GetObject("BulletsLoid").GetComponent<ProjectileHit>().damage);
            Assert.Same(MyPool.GetObject("BulletsLoid"), MyPool.GetObject("Loidweapongun").GetComponentInChildren<RangeWeapon>().ObjectToSpawn);
            // The game's own short bow projectile is expected at 80 damage.
            Assert.Equal(80f, db.projectiles.Single(p => p.name == "ShortBow_Projectile").GetComponent<ProjectileHit>().damage);
        }

        [Fact]
        public void SetCombatMoveChainsTheTransformationsEachCopyOnItsOwn()
        {
            // Move, the form it spawns, its delay, and its health condition (0 where it keeps the original's).
            (string Move, string Target, float Delay, float Condition)[] chain =
            {
                ("LoidTransform1", "Loid Forger2", 0.5f, 7f),
                ("LoidTransform2", "Loid Forger3", 3f, 0f),
                ("LoidTransform1.5", "Loid Forger2", 0.5f, 7f),
                ("YorTransform1", "Yor Forger2", 3f, 7f),
                ("YorTransform2", "Yor Forger", 1f, 0f),
                ("Yuritransform1", "Yuri Briar", 0.5f, 7f),
                ("Yuritransform2", "Yuri Briar2", 3f, 0f)
            };

            // Each entry names a pooled move, the blueprint it spawns, its delay and its first
            // condition value.
            foreach ((string Move, string Target, float Delay, float Condition) link in chain)
            {
                GameObject move = MyPool.GetObject(link.Move);
                // Only the first event and, below, its first condition are checked on each move.
                ConditionalEvent.Event trigger = move.GetComponent<ConditionalEvent>().events[0];

                Assert.Same(GTool.GDic[link.Target], move.GetComponent<UnitSpawner>().unitBlueprint);
                Assert.Same(Poof(), move.GetComponent<SpawnObject>().objectToSpawn);
                Assert.Equal(link.Delay, trigger.delay);
                // A condition of 0 marks moves where the expected value is 0f.
                Assert.Equal(link.Condition, trigger.conditions[0].value);
            }

            // The source bat transformation is read to show its settings survived the changes to
            // the pooled copies.
            ConditionalEvent original = ((GameObject)GLoader.GDic["moves"]["Move_BatTransformation"]).GetComponent<ConditionalEvent>();

            Assert.Equal(EventCondition.ConditionType.MaxHealthBelow, MyPool.GetObject("LoidTransform1").GetComponent<ConditionalEvent>().events[0].conditions[0].conditionType);
            // The pooled copy uses MaxHealthBelow while the source keeps HealthBelow.
            Assert.Equal(EventCondition.ConditionType.HealthBelow, original.events[0].conditions[0].conditionType);
            Assert.Equal(0.5f, original.events[0].delay);
        }

        [Fact]
        public void SetClothesRecoloursEachItemOnItsOwn()
        {
            // MeshColors reads only the first mesh renderer found, with its materials in order, so
            // YuriSP1 must have exactly these three colours.
            Assert.Equal(new[] { Gold, new Color32(85, 107, 47, 255), new Color(0.1f, 0.1f, 0.1f) }, MeshColors("YuriSP1"));
            Assert.All(MeshColors("Yuri1"), color => Assert.Equal(new Color(0f, 0f, 0f), color));
            Assert.All(MeshColors("Anya2"), color => Assert.Equal((Color)new Color32(219, 112, 147, 255), color));
            // The game's Viking hair keeps white on every material, so the items were recoloured
            // on their own copies.
            Assert.All(((GameObject)GLoader.GDic["clothes"]["Viking_Hair003"]).GetComponentsInChildren<Renderer>().SelectMany(r => r.materials), mat => Assert.Equal(White, mat.color));

            foreach (string item in new[] { "Anya1", "Anya2", "Anya3", "Anya4.5", "Anya5", "Anya6", "Anya7" })
            {
                // Each of these Anya items must have no TeamColor anywhere in its hierarchy.
                Assert.Empty(MyPool.GetObject(item).GetComponentsInChildren<TeamColor>());
            }

            // Anya4 is expected to keep at least one TeamColor.
            Assert.NotEmpty(MyPool.GetObject("Anya4").GetComponentsInChildren<TeamColor>());
        }

        [Fact]
        public void Image2SpriteThrowsForANameThatIsNotEmbedded()
        {
            // A name with no embedded image makes Image2Sprite throw NullReferenceException rather
            // than return null.
            Assert.Throws<NullReferenceException>(() => UManager.CustomSprite.Image2Sprite("missing.png"));
        }

        private static UnitBlueprint Blueprint(string name)
        {
            return (UnitBlueprint)GTool.GDic[name];
        }

        private static GameObject Poof()
        {
            // The poof is taken from the game's Move_CopySelf, and the facts compare spawned
            // objects against this same instance.
            return ((GameObject)GLoader.GDic["moves"]["Move_CopySelf"]).GetComponent<AddMeleeCopy>().poof;
        }

        private static int[] Size(Sprite icon)
        {
            return new[] { icon.texture.width, icon.texture.height };
        }

        private static object Field(object target, string name)
        {
            // GetField returns null for a wrong name, so a misspelt field fails with
            // NullReferenceException rather than an assertion.
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        private static Color EyeColor(GameObject unitBase)
        {
            // Index 1 is the second mesh renderer in the child order; an eye with fewer than two
            // throws IndexOutOfRangeException.
            return unitBase.GetComponentInChildren<EyeSpawner>().eyeObject.GetComponentsInChildren<MeshRenderer>()[1].material.color;
        }

        private static Color[] MeshColors(string item)
        {
            // Only the first mesh renderer found is used; others on the item are ignored.
            return MyPool.GetObject(item).GetComponentInChildren<MeshRenderer>().materials.Select(mat => mat.color).ToArray();
        }
    }
}
