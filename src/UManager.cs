/*
 * Builds a custom faction roster for a Landfall unit database and then reshapes each piece of it
 * as the game hands objects back. Init creates three factions and eight units through GTool, then
 * stores game assets from GLoader.GDic in MyPool under string keys. The Set* methods each receive
 * one object and run only the branches whose unit name or pooled object matches, so every key they
 * look up has to be one that Init stored. Transformation moves link the unit forms: Loid Forger
 * leads to Loid Forger2, which alternates with Loid Forger3. Yor Forger alternates with Yor
 * Forger2, and Yuri Briar alternates with Yuri Briar2.
 */
using System;
using UnityEngine;
using System.Reflection;
using Landfall.TABS;
using System.IO;
using Random = System.Random;
using SLMAStandalone;
using SLMAStandalone.UPool;
using BepInEx;

namespace UMT
{
    /// <summary>
    /// Static entry points. Init sets up the shared state, which is the factions, the units and the
    /// pooled objects. Each Set* hook then edits whatever it is handed, comparing it against that
    /// state.
    /// </summary>
    public static class UManager
    {
        
        /// <summary>
        /// Assigned in several methods as a text marker or section divider. Nothing in this file
        /// reads it back, so changing these strings has no effect here.
        /// </summary>
        public static string comment;

        /// <summary>
        /// Mod metadata. Nothing in this file reads these two fields.
        /// </summary>
        public static string mod_name = "Spy x family";

        public static string mod_author = "Sample Modder";

        /// <summary>
        /// Runs the whole setup as one straight sequence. Factions are created before units because
        /// each CreateUnit call takes a faction. Units are created before the pool because later
        /// hooks look up blueprints by unit name through GTool.GDic. The pool keys chosen here are
        /// the exact strings that SetBlueprint, SetWeapon, SetProjectile, SetCombatMove and
        /// SetClothes compare against. Renaming a key on only one side means that branch never
        /// matches.
        /// </summary>
        public static void Init(LandfallUnitDatabase db)
        {
            // A marker string only. The same holds for the later "=====" assignments, which only
            // split the code into sections.
            comment = "Use comments to comment things out!";

            // The visible faction that holds the four base forms plus Yuri Briar2. Its icon is
            // loaded from an embedded resource by CustomSprite.Image2Sprite, further down.
            Faction fac = GTool.CreateFaction("Spy x Family", null, CustomSprite.Image2Sprite("spyxfamily.png"), 69);
            fac.m_displayFaction = true;
            fac.m_FactionCatagory = Faction.FactionCatagory.ModFaction;

            // This faction is hidden and uses the Custom category. It holds the alternate forms
            // that are reached only through the transformation moves: Loid Forger2, Loid Forger3
            // and Yor Forger2.
            Faction nfac = GTool.CreateFaction("Hidden mfs", null, CustomSprite.Image2Sprite("spyxfamily.png"), 0);
            nfac.m_displayFaction = false;
            nfac.m_FactionCatagory = Faction.FactionCatagory.Custom;

            // This faction only has its display flag turned off. Its category is left as
            // CreateFaction returned it.
            Faction rdmfac = GTool.CreateFaction("Random units", null, CustomSprite.Image2Sprite("spyxfamily.png"), 70);
            rdmfac.m_displayFaction = false;

            // A null second argument is passed for Loid, Yor and Yuri. Anya is the only unit here
            // given an existing blueprint as that argument.
            GTool.CreateUnit("Loid Forger", null, fac, CustomSprite.Image2Sprite("loidgunpic.png"));

            GTool.CreateUnit("Yor Forger", null, fac, CustomSprite.Image2Sprite("yorforger.png"));

            // Anya is seeded from a game blueprint looked up by key in GLoader.GDic["blueprints"]
            // and cast to UnitBlueprint. SetBlueprint then overrides most of its fields.
            GTool.CreateUnit("Anya Forger", (UnitBlueprint)GLoader.GDic["blueprints"]["UNIT_MEDIEVAL_BANJO"], fac, CustomSprite.Image2Sprite("anya.jpg"));

            GTool.CreateUnit("Yuri Briar", null, fac, CustomSprite.Image2Sprite("SP.png"));

            comment = "=====================================";

            // These units belong to the hidden faction. Their stats, gear and moves come from the
            // matching name branches in SetBlueprint.
            GTool.CreateUnit("Loid Forger3", null, nfac, CustomSprite.Image2Sprite("loidgunpic.png"));

            GTool.CreateUnit("Yor Forger2", null, nfac, CustomSprite.Image2Sprite("yorforger.png"));

            GTool.CreateUnit("Loid Forger2", null, nfac, CustomSprite.Image2Sprite("loidgunpic.png"));

            // This alternate Yuri form goes into the visible faction, unlike the other alternate
            // forms.
            GTool.CreateUnit("Yuri Briar2", null, fac, CustomSprite.Image2Sprite("SP.png"));

            comment = "=====================================";

            // This unit gets a null icon. SetBlueprint has no branch for its name, so it keeps
            // whatever CreateUnit gave it.
            GTool.CreateUnit("Gotta go fast", null, rdmfac, null);

            comment = "=====================================";

            comment = "=============UNITBASES===============";

            comment = "=====================================";

            // Three keys are stored from the same Humanoid base. SetUnits recognises them by the
            // names Human, Human2 and Human3 and gives each a different eye color. Human3 also
            // gets mount settings.
            MyPool.AddObject("Human", (GameObject)GLoader.GDic["bases"]["Humanoid"]);

            MyPool.AddObject("Human2", (GameObject)GLoader.GDic["bases"]["Humanoid"]);

            MyPool.AddObject("Human3", (GameObject)GLoader.GDic["bases"]["Humanoid"]);

            comment = "=====================================";

            comment = "=====================================";

            // Loid's gear. These keys are read back in SetBlueprint for Loid Forger and Loid
            // Forger3, and Loidpunch is also used by Yuri Briar.
            MyPool.AddObject("Loidpunch", (GameObject)GLoader.GDic["weapons"]["HalflingGrab"]);

            MyPool.AddObject("Loidsuitcase", (GameObject)GLoader.GDic["weapons"]["BriefCase"]);

            MyPool.AddObject("Loid1", (GameObject)GLoader.GDic["clothes"]["Suit"]);

            MyPool.AddObject("Loid2", (GameObject)GLoader.GDic["clothes"]["western_hair004"]);

            MyPool.AddObject("Loid2.5", (GameObject)GLoader.GDic["clothes"]["DadHair001"]);

            MyPool.AddObject("Loid3", (GameObject)GLoader.GDic["clothes"]["wilnyl_Gloves001"]);

            MyPool.AddObject("Loid4", (GameObject)GLoader.GDic["clothes"]["Pants003"]);

            MyPool.AddObject("Loid5", (GameObject)GLoader.GDic["clothes"]["Boots003"]);

            // Loid's combat moves. SetCombatMove changes only the cooldown of "Loid Dodge", and it
            // changes the transformation keys. The other Loid moves keep the source settings.
            MyPool.AddObject("Loid Dodge", (GameObject)GLoader.GDic["moves"]["ProjectileDodge_Cool2"]);

            MyPool.AddObject("Loid Dodge2", (GameObject)GLoader.GDic["moves"]["Fencer_Dodge"]);

            MyPool.AddObject("Loid Kick", (GameObject)GLoader.GDic["moves"]["Kick"]);

            MyPool.AddObject("Loid Kick2", (GameObject)GLoader.GDic["moves"]["Kick_Captain_R"]);

            // Move_BatTransformation is stored under several keys: LoidTransform1, 1.5 and 2,
            // YorTransform1 and 2, and Yuritransform1 and 2. SetCombatMove points each key at a
            // different target blueprint, so each key is meant to resolve to its own object.
            MyPool.AddObject("LoidTransform1", (GameObject)GLoader.GDic["moves"]["Move_BatTransformation"]);

            MyPool.AddObject("Loidpoof3", (GameObject)GLoader.GDic["moves"]["Assassin_Poof"]);

            MyPool.AddObject("LoidTransform1.5", (GameObject)GLoader.GDic["moves"]["Move_BatTransformation"]);

            comment = "=====================================";

            comment = "=====================================";

            // Loid Forger2's kit. "Loidweapongun2" comes from the same HalflingGrab source as
            // "Loidpunch", but SetWeapon turns it into a copy-self melee weapon instead.
            MyPool.AddObject("Loidweapongun2", (GameObject)GLoader.GDic["weapons"]["HalflingGrab"]);

            MyPool.AddObject("Loidweapongun", (GameObject)GLoader.GDic["weapons"]["Quickdraw_Revolver_AgainstHip"]);

            MyPool.AddObject("Loidninjahat", (GameObject)GLoader.GDic["clothes"]["Western_ballnchain_hat001"]);

            MyPool.AddObject("Loidninja1", (GameObject)GLoader.GDic["clothes"]["VigilanteShirt001"]);

            MyPool.AddObject("Loidninja2", (GameObject)GLoader.GDic["clothes"]["Balaklava001"]);

            MyPool.AddObject("Loidninja3", (GameObject)GLoader.GDic["clothes"]["GoggleMask001"]);

            MyPool.AddObject("Loidninja4", (GameObject)GLoader.GDic["clothes"]["wilnyl_pants001"]);

            MyPool.AddObject("Loidninja5", (GameObject)GLoader.GDic["clothes"]["VigilanteBoots001"]);

            MyPool.AddObject("Loidpoof1", (GameObject)GLoader.GDic["moves"]["Jester_Kick"]);

            MyPool.AddObject("Loidpoof2", (GameObject)GLoader.GDic["moves"]["Jester_Dodge"]);

            MyPool.AddObject("LoidTransform2", (GameObject)GLoader.GDic["moves"]["Move_BatTransformation"]);

            MyPool.AddObject("Loidcharge", (GameObject)GLoader.GDic["moves"]["KnightCharge"]);

            // Stores the projectile that the Revolver_Python's RangeWeapon spawns, not the
            // revolver itself. The added HideFlags.DontSave flag keeps Unity from saving the
            // object with a scene. SetWeapon attaches this projectile to "Loidweapongun", and
            // SetProjectile sets its damage.
            MyPool.AddObject("BulletsLoid", ((GameObject)GLoader.GDic["weapons"]["Revolver_Python"]).GetComponentInChildren<RangeWeapon>().ObjectToSpawn, true, HideFlags.DontSave, null, 0, true);

            comment = "=====================================";

            comment = "=====================================";

            // Yor's civilian outfit and moves. "Yorblock" is also given to Anya in SetBlueprint.
            MyPool.AddObject("Yorpunch", (GameObject)GLoader.GDic["weapons"]["Leg_Boxer"]);

            MyPool.AddObject("Yor1", (GameObject)GLoader.GDic["clothes"]["icemage_hair001"]);

            MyPool.AddObject("Yor2", (GameObject)GLoader.GDic["clothes"]["misc_artemis_skirt001"]);

            MyPool.AddObject("Yor3", (GameObject)GLoader.GDic["clothes"]["LongShirt001"]);

            MyPool.AddObject("Yor4", (GameObject)GLoader.GDic["clothes"]["Boots003"]);

            MyPool.AddObject("Yor5", (GameObject)GLoader.GDic["clothes"]["misc_artemis_shirt001"]);

            MyPool.AddObject("Yorblock", (GameObject)GLoader.GDic["moves"]["BlockShogun"]);

            MyPool.AddObject("Yordodge", (GameObject)GLoader.GDic["moves"]["Boxer_Dodge"]);

            MyPool.AddObject("Yorkick", (GameObject)GLoader.GDic["moves"]["JumpKick_Piratequeen_L"]);

            MyPool.AddObject("Yorkick2", (GameObject)GLoader.GDic["moves"]["JumpKick_Taekwondo_L"]);

            // YorTransform1 is the move that sends Yor Forger into Yor Forger2. It is set up in
            // SetCombatMove.
            MyPool.AddObject("YorTransform1", (GameObject)GLoader.GDic["moves"]["Move_BatTransformation"]);

            comment = "=====================================";

            comment = "=====================================";

            // Both Yor swords come from the same SwordartistSword source. SetWeapon gives them
            // slightly different scales and extras, so the left and right keys must stay separate.
            MyPool.AddObject("Yorweaponright", (GameObject)GLoader.GDic["weapons"]["SwordartistSword"]);

            MyPool.AddObject("Yorweaponleft", (GameObject)GLoader.GDic["weapons"]["SwordartistSword"]);

            MyPool.AddObject("Yorassassin0", (GameObject)GLoader.GDic["clothes"]["Good_Elephantrider_earrings001"]);

            MyPool.AddObject("Yorassassin1", (GameObject)GLoader.GDic["clothes"]["misc_artemis_hair001"]);

            MyPool.AddObject("Yorassassin2", (GameObject)GLoader.GDic["clothes"]["asia_redjade_torso001"]);

            MyPool.AddObject("Yorassassin3", (GameObject)GLoader.GDic["clothes"]["raptorrider_necklace001"]);

            MyPool.AddObject("Yorassassin4", (GameObject)GLoader.GDic["clothes"]["Good_Elephantrider_necklace001"]);

            MyPool.AddObject("Yorassassin5", (GameObject)GLoader.GDic["clothes"]["wilnyl_pants001"]);

            MyPool.AddObject("Yorassassin6", (GameObject)GLoader.GDic["clothes"]["VigilanteBoots001"]);

            MyPool.AddObject("Yorriposte", (GameObject)GLoader.GDic["moves"]["SwordArtParry"]);

            MyPool.AddObject("Yordodgeassassin", (GameObject)GLoader.GDic["moves"]["Shogun_Dodge"]);

            MyPool.AddObject("Yorslash", (GameObject)GLoader.GDic["moves"]["Move_Shogun_Slash"]);

            MyPool.AddObject("Yorspin", (GameObject)GLoader.GDic["moves"]["Move_PirateQueen_Bombs"]);

            MyPool.AddObject("Yorcharge", (GameObject)GLoader.GDic["moves"]["MinotaurCharge"]);

            MyPool.AddObject("YorTransform2", (GameObject)GLoader.GDic["moves"]["Move_BatTransformation"]);

            comment = "=====================================";

            comment = "=====================================";

            // The bleeding effect starts from the blowdart effect. Both Yor swords and the
            // Yorslash explosion later take its UnitEffectBase as their applied effect, so any
            // edit here changes all three.
            GameObject bleeding = MyPool.AddObject("bleeding", (GameObject)GLoader.GDic["effects"]["E_Blowdart"]);

            // Removes the DodgeMove from the pooled effect. Object.Destroy takes effect at the end
            // of the frame, so the component is still present during the next statement.
            UnityEngine.Object.Destroy(bleeding.GetComponentInChildren<DodgeMove>());

            // Copies the DamageOverTimeEffect color from E_Enrage onto the bleeding effect. The
            // tick behaviour stays that of the blowdart effect.
            bleeding.GetComponentInChildren<DamageOverTimeEffect>().color = ((GameObject)GLoader.GDic["effects"]["E_Enrage"]).GetComponentInChildren<DamageOverTimeEffect>().color;

            comment = "=====================================";

            comment = "=====================================";

            // Anya's right weapon starts as a thrown spear. SetWeapon shrinks it to zero scale and
            // changes what it fires.
            MyPool.AddObject("Anyaweaponright", (GameObject)GLoader.GDic["weapons"]["Thrown_Spear"]);

            MyPool.AddObject("Anya1", (GameObject)GLoader.GDic["clothes"]["davinci_hair001"]);

            MyPool.AddObject("Anya2", (GameObject)GLoader.GDic["clothes"]["Viking_Hair003"]);

            MyPool.AddObject("Anya3", (GameObject)GLoader.GDic["clothes"]["catears002"]);

            MyPool.AddObject("Anya4", (GameObject)GLoader.GDic["clothes"]["Good_TimeNinjaTorso001"]);

            MyPool.AddObject("Anya5", (GameObject)GLoader.GDic["clothes"]["Asia_Shirt004"]);

            MyPool.AddObject("Anya6", (GameObject)GLoader.GDic["clothes"]["Halloween_Archer_Glove002"]);

            MyPool.AddObject("Anya7", (GameObject)GLoader.GDic["clothes"]["sporty_shoes001"]);

            MyPool.AddObject("Anya4.5", (GameObject)GLoader.GDic["clothes"]["good_skirt001"]);

            // Stores the ShortBow's projectile under "SpawnLoid" with the same extra arguments as
            // "BulletsLoid". SetProjectile gives it zero damage and zero scale and has it removed
            // after 0.1.
            MyPool.AddObject("SpawnLoid", ((GameObject)GLoader.GDic["weapons"]["ShortBow"]).GetComponentInChildren<RangeWeapon>().ObjectToSpawn, true, HideFlags.DontSave, null, 0, true);

            comment = "=====================================";

            comment = "=====================================";

            // Yuri Briar's civilian outfit. SetClothes recolors all four pieces.
            MyPool.AddObject("Yuri1", (GameObject)GLoader.GDic["clothes"]["Viking_Hair003"]);

            MyPool.AddObject("Yuri2", (GameObject)GLoader.GDic["clothes"]["Suit"]);

            MyPool.AddObject("Yuri3", (GameObject)GLoader.GDic["clothes"]["VigilantePants001"]);

            MyPool.AddObject("Yuri4", (GameObject)GLoader.GDic["clothes"]["VigilanteBoots001"]);

            comment = "=====================================";

            comment = "=====================================";

            MyPool.AddObject("Yurisniper1", (GameObject)GLoader.GDic["weapons"]["Kar98k"]);

            // The Kar98k's RangeWeapon projectile is stored as "BulletYuri". SetWeapon attaches it
            // to "Yurisniper1", and SetProjectile replaces its particles with a trail and a light.
            MyPool.AddObject("BulletYuri", ((GameObject)GLoader.GDic["weapons"]["Kar98k"]).GetComponentInChildren<RangeWeapon>().ObjectToSpawn);

            MyPool.AddObject("YuriSP1", (GameObject)GLoader.GDic["clothes"]["SailorCaptainCap001"]);

            MyPool.AddObject("YuriSP2", (GameObject)GLoader.GDic["clothes"]["Pirate_Hair004"]);

            MyPool.AddObject("YuriSP3", (GameObject)GLoader.GDic["clothes"]["CarolineUniform"]);

            MyPool.AddObject("YuriSP4", (GameObject)GLoader.GDic["clothes"]["VigilantePants001"]);

            MyPool.AddObject("YuriSP5", (GameObject)GLoader.GDic["clothes"]["VigilanteBoots001"]);

            // The same dodge is stored under two keys. Only "Yuri Dodge2", which Yuri Briar uses,
            // gets the 0.05 cooldown in SetCombatMove. "Yuri Dodge" on Yuri Briar2 keeps its
            // source cooldown.
            MyPool.AddObject("Yuri Dodge", (GameObject)GLoader.GDic["moves"]["ProjectileDodge_Quickdraw"]);

            MyPool.AddObject("Yuri Dodge2", (GameObject)GLoader.GDic["moves"]["ProjectileDodge_Quickdraw"]);

            // Lay_Down is stored as "Yuri sniper". SetCombatMove widens its DodgeMove range and
            // edits its first two event conditions.
            MyPool.AddObject("Yuri sniper", (GameObject)GLoader.GDic["moves"]["Lay_Down"]);

            MyPool.AddObject("Yuri jump", (GameObject)GLoader.GDic["moves"]["Halfling_Jump"]);

            MyPool.AddObject("Yuri Headbutt", (GameObject)GLoader.GDic["moves"]["Headbutt"]);

            // SetCombatMove changes the value of condition index 2 on this move, so the source
            // move must have at least three conditions on its first event.
            MyPool.AddObject("Yuri Angry", (GameObject)GLoader.GDic["moves"]["Move_Jarl_Enrage"]);

            MyPool.AddObject("Yuri kick", (GameObject)GLoader.GDic["moves"]["Kick_Blackbeard_L"]);

            MyPool.AddObject("Yuritransform1", (GameObject)GLoader.GDic["moves"]["Move_BatTransformation"]);

            MyPool.AddObject("Yuritransform2", (GameObject)GLoader.GDic["moves"]["Move_BatTransformation"]);
        }

        /// <summary>
        /// Configures a blueprint by its unit name. Each branch sets the cost, size range, stats,
        /// weapons, base, props, child moves and icon. Weapons, props and moves are fetched from
        /// MyPool by key, so SetWeapon, SetCombatMove and SetClothes will later recognise those
        /// same objects. Several branches share one pooled object: Loidpunch, Yorpunch, Yorblock
        /// and Human2 are used by several units. An edit to a shared key in another hook therefore
        /// reaches every unit listed here that uses it. Names are compared exactly and
        /// case-sensitively.
        /// </summary>
        public static void SetBlueprint(UnitBlueprint unit, LandfallUnitDatabase db)
        {
            // Yuri Briar's melee form. It fights with Loid's grab on the left and Yor's punch on
            // the right.
            if (unit.Entity.Name == "Yuri Briar")
            {
                // Cost 1500 is the same as the Loid forms and Yuri Briar2. Yor costs 2000 and Anya
                // 3500.
                GTool.UnitCost(unit, 1500);

                // The random size range is 1.001 to 1.01. Every branch uses it, which keeps unit
                // scale effectively fixed before sizeMultiplier is applied.
                unit.minSizeRandom = 1.001f;

                unit.maxSizeRandom = 1.01f;

                unit.sizeMultiplier = 1f;

                unit.movementSpeedMuiltiplier = 1.2f;

                unit.health = 1500f;

                s.SetField(unit, "vocalRef", "Misc Attack Vocals/Taekwondo");

                s.SetField(unit, "deathRef", "Misc Death Vocals/Taekwondo");

                s.SetField(unit, "footRef", "Footsteps/Small");

                // These weapon keys are shared with Loid and Yor, so the SetWeapon branches for
                // Loidpunch and Yorpunch also apply to Yuri.
                unit.LeftWeapon = MyPool.GetObject("Loidpunch");

                unit.RightWeapon = MyPool.GetObject("Yorpunch");

                // Human2 is the base also used by both Yor forms and Yuri Briar2. SetUnits gives
                // this base its own eye color.
                unit.UnitBase = MyPool.GetObject("Human2");

                // Each prop key has a SetClothes branch. "Yuri1" is recolored in the same branch
                // as "YuriSP2".
                unit.m_props = new GameObject[]
                {
                    MyPool.GetObject("Yuri1"),

                    MyPool.GetObject("Yuri2"),

                    MyPool.GetObject("Yuri3"),

                    MyPool.GetObject("Yuri4")
                };

                // The last entry, Yuritransform2, swaps this unit for Yuri Briar2. Its delay is
                // set in SetCombatMove.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    MyPool.GetObject("Yuri Dodge2"),

                    MyPool.GetObject("Yuri jump"),

                    MyPool.GetObject("Yuri Headbutt"),

                    MyPool.GetObject("Yuri Angry"),

                    MyPool.GetObject("Yuri kick"),

                    MyPool.GetObject("Yuritransform2")
                };

                // Each call loads a new sprite from the embedded image. The icon does not reuse
                // the one that Init passed to CreateUnit.
                unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("SP.png");
            }

            // Yuri Briar2 is the rifle form, reached from Yuri Briar. Its Yuritransform1 move
            // leads back to Yuri Briar.
            if(unit.Entity.Name == "Yuri Briar2")
            {
                GTool.UnitCost(unit, 1500);
                
                unit.minSizeRandom = 1.001f;

                unit.maxSizeRandom = 1.01f;

                unit.sizeMultiplier = 1f;

                unit.movementSpeedMuiltiplier = 1.2f;

                unit.health = 1500f;

                s.SetField(unit, "vocalRef", "Misc Attack Vocals/Taekwondo");

                s.SetField(unit, "deathRef", "Misc Death Vocals/Taekwondo");

                s.SetField(unit, "footRef", "Footsteps/Small");

                // The rifle is held in both hands. Only the right weapon is set, and the next
                // assignments clear the left.
                unit.holdinigWithTwoHands = true;

                unit.RightWeapon = MyPool.GetObject("Yurisniper1");

                // The left hand is cleared explicitly, so the rifle is the only weapon.
                unit.LeftWeapon = null;

                unit.UnitBase = MyPool.GetObject("Human2");

                unit.m_props = new GameObject[]
                {
                    MyPool.GetObject("YuriSP1"),

                    MyPool.GetObject("YuriSP2"),

                    MyPool.GetObject("YuriSP3"),

                    MyPool.GetObject("YuriSP4"),

                    MyPool.GetObject("YuriSP5")
                };

                // Three moves: a quick dodge, the Lay_Down move stored as "Yuri sniper", and the
                // transform back to Yuri Briar.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    MyPool.GetObject("Yuri Dodge"),

                    MyPool.GetObject("Yuri sniper"),

                    MyPool.GetObject("Yuritransform1")
                };

                unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("SP.png");
            }

            // Anya is the most expensive unit, at 3500, and the smallest. Her weapon summons Loid
            // Forger, as configured in SetWeapon.
            if(unit.Entity.Name == "Anya Forger")
            {
                GTool.UnitCost(unit, 3500);

                unit.minSizeRandom = 1.001f;

                unit.maxSizeRandom = 1.01f;

                // The size multiplier is 0.7. The other branches use 1.
                unit.sizeMultiplier = 0.7f;

                // Health is 250, against 750 for the Loid forms and 1500 for Yor and Yuri.
                unit.health = 250f;

                s.SetField(unit, "footRef", "Footsteps/Small");

                s.SetField(unit, "voicePitch", 1.5f);

                unit.holdinigWithTwoHands = false;

                // The array holds Yor Forger's blueprint, looked up by name in GTool.GDic. That
                // lookup succeeds only because Init created Yor Forger before this hook runs.
                s.SetField(unit, "Riders", new UnitBlueprint[]
                {
                    (UnitBlueprint)GTool.GDic["Yor Forger"]
                });

                // This weapon is taken straight from GLoader.GDic rather than through a MyPool
                // key.
                unit.LeftWeapon = (GameObject)GLoader.GDic["weapons"]["HalflingGrab"];

                unit.RightWeapon = MyPool.GetObject("Anyaweaponright");

                // Human3 is the base that SetBlueprint assigns only to Anya. SetUnits gives it a
                // green eye and mount settings.
                unit.UnitBase = MyPool.GetObject("Human3");

                unit.m_props = new GameObject[]
                {
                    MyPool.GetObject("Anya1"),

                    MyPool.GetObject("Anya2"),

                    MyPool.GetObject("Anya3"),

                    MyPool.GetObject("Anya4"),

                    MyPool.GetObject("Anya4.5"),

                    MyPool.GetObject("Anya5"),

                    MyPool.GetObject("Anya6"),

                    MyPool.GetObject("Anya7")
                };

                // Yor's block move is shared with both Yor forms under one key.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    MyPool.GetObject("Yorblock")
                };

                unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("anya.jpg");
            }

            // Yor Forger2 is the sword form, reached from Yor Forger through YorTransform1. Its
            // last move, YorTransform2, returns to Yor Forger.
            if (unit.Entity.Name == "Yor Forger2")
            {
                GTool.UnitCost(unit, 2000);

                unit.minSizeRandom = 1.001f;

                unit.maxSizeRandom = 1.01f;

                unit.sizeMultiplier = 1f;

                unit.health = 1500f;

                s.SetField(unit, "vocalRef", "Misc Attack Vocals/Artemis");

                s.SetField(unit, "deathRef", "Misc Death Vocals/Artemis");

                s.SetField(unit, "footRef", "Footsteps/Small");

                s.SetField(unit, "voicePitch", 1.2f);

                unit.holdinigWithTwoHands = false;

                // Movement speed multiplier 2, the same as Loid Forger2. The other forms use 1.2
                // or keep the default.
                unit.movementSpeedMuiltiplier = 2f;  

                unit.LeftWeapon = MyPool.GetObject("Yorweaponleft");

                unit.RightWeapon = MyPool.GetObject("Yorweaponright");

                unit.UnitBase = MyPool.GetObject("Human2");

                unit.m_props = new GameObject[]
                {
                    MyPool.GetObject("Yorassassin0"),

                    MyPool.GetObject("Yorassassin1"),

                    MyPool.GetObject("Yorassassin2"),

                    MyPool.GetObject("Yorassassin3"),

                    MyPool.GetObject("Yorassassin4"),

                    MyPool.GetObject("Yorassassin5"),

                    MyPool.GetObject("Yorassassin6")
                };

                // Nine moves. Yorslash, Yorspin, Yorcharge and Yorriposte each have a
                // SetCombatMove branch that retunes them.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    MyPool.GetObject("Yorblock"),

                    MyPool.GetObject("Yordodgeassassin"),

                    MyPool.GetObject("Yorkick"),

                    MyPool.GetObject("Yorkick2"),

                    MyPool.GetObject("Yorriposte"),

                    MyPool.GetObject("Yorslash"),

                    MyPool.GetObject("Yorspin"),

                    MyPool.GetObject("Yorcharge"),

                    MyPool.GetObject("YorTransform2")
                };

                unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("yorforger.png");
            }

            // Yor Forger is the unarmed form. It punches with Yorpunch in both hands.
            if(unit.Entity.Name == "Yor Forger")
            {
                GTool.UnitCost(unit, 2000);

                unit.minSizeRandom = 1.001f; 

                unit.maxSizeRandom = 1.01f;

                unit.sizeMultiplier = 1f;

                unit.health = 1500f;

                s.SetField(unit, "voicePitch", 1.2f);

                unit.holdinigWithTwoHands = false;

                // Both hands hold the same pooled object. The Yorpunch branch in SetWeapon hides
                // its meshes and sets its damage.
                unit.LeftWeapon = MyPool.GetObject("Yorpunch");

                unit.RightWeapon = MyPool.GetObject("Yorpunch");

                unit.UnitBase = MyPool.GetObject("Human2");

                // "Yorassassin0" is also worn by Yor Forger2, so both forms share that piece.
                unit.m_props = new GameObject[]
                {
                    MyPool.GetObject("Yor1"),

                    MyPool.GetObject("Yor2"),

                    MyPool.GetObject("Yor3"),

                    MyPool.GetObject("Yor4"),

                    MyPool.GetObject("Yor5"),

                    MyPool.GetObject("Yorassassin0")
                };

                // YorTransform1 is last in the list and leads to Yor Forger2 after its condition
                // and delay are met.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    MyPool.GetObject("Yorblock"),

                    MyPool.GetObject("Yordodge"),

                    MyPool.GetObject("Yorkick"),

                    MyPool.GetObject("Yorkick2"),

                    MyPool.GetObject("YorTransform1")
                };

                unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("yorforger.png");
            }

            // Loid Forger is the visible starting form. LoidTransform1 sends it to Loid Forger2.
            if(unit.Entity.Name == "Loid Forger")
            {
                GTool.UnitCost(unit, 1500);

                unit.minSizeRandom = 1.001f;

                unit.maxSizeRandom = 1.01f;

                unit.sizeMultiplier = 1f;

                unit.movementSpeedMuiltiplier = 1.2f;

                unit.health = 750f;

                s.SetField(unit, "vocalRef", "Misc Attack Vocals/Taekwondo");

                s.SetField(unit, "deathRef", "Misc Death Vocals/Taekwondo");

                s.SetField(unit, "footRef", "Footsteps/Small");

                // The briefcase is only used here. SetWeapon has no branch for it, so it keeps its
                // source settings.
                unit.LeftWeapon = MyPool.GetObject("Loidsuitcase");

                unit.RightWeapon = MyPool.GetObject("Loidpunch");

                // The Human base is shared by all three Loid forms. SetUnits gives it a cyan eye.
                unit.UnitBase = MyPool.GetObject("Human");

                unit.m_props = new GameObject[]
                {
                    MyPool.GetObject("Loid1"),

                    MyPool.GetObject("Loid2"),

                    MyPool.GetObject("Loid2.5"),

                    MyPool.GetObject("Loid3"),

                    MyPool.GetObject("Loid4"),

                    MyPool.GetObject("Loid5")
                };

                // LoidTransform1 points at Loid Forger2. It is set up in SetCombatMove.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    MyPool.GetObject("Loid Dodge"),

                    MyPool.GetObject("Loid Dodge2"),

                    MyPool.GetObject("Loid Kick"),

                    MyPool.GetObject("Loid Kick2"),

                    MyPool.GetObject("LoidTransform1")
                };

                unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("loidgunpic.png");
            }

            // Loid Forger3 has Loid's first outfit but grabs with both hands. It is reached from
            // Loid Forger2 and goes back to Loid Forger2 through LoidTransform1.5.
            if(unit.Entity.Name == "Loid Forger3")
            {
                GTool.UnitCost(unit, 1500);

                unit.minSizeRandom = 1.001f;

                unit.maxSizeRandom = 1.01f;

                unit.sizeMultiplier = 1f;

                unit.movementSpeedMuiltiplier = 1.2f;

                unit.health = 750f;

                s.SetField(unit, "vocalRef", "Medieval Attack Vocals/NINJA");

                s.SetField(unit, "deathRef", "Medieval Death Vocals/NINJA");

                s.SetField(unit, "footRef", "Footsteps/Small");

                s.SetField(unit, "voicePitch", 0.9f);

                unit.holdinigWithTwoHands = false;

                // Both hands use the Loidpunch object, whose Holdable data SetWeapon copies from
                // MinoTaurGrab.
                unit.LeftWeapon = MyPool.GetObject("Loidpunch");

                unit.RightWeapon = MyPool.GetObject("Loidpunch");

                unit.UnitBase = MyPool.GetObject("Human");

                unit.m_props = new GameObject[]
                {
                    MyPool.GetObject("Loid1"),

                    MyPool.GetObject("Loid2"),

                    MyPool.GetObject("Loid2.5"),

                    MyPool.GetObject("Loid3"),

                    MyPool.GetObject("Loid4"),

                    MyPool.GetObject("Loid5")
                };

                // Loidpoof3 is given a 2 delay on its first event, and LoidTransform1.5 is given
                // the Loid Forger2 target, both in SetCombatMove.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    MyPool.GetObject("Loid Dodge"),

                    MyPool.GetObject("Loid Dodge2"),

                    MyPool.GetObject("Loid Kick"),

                    MyPool.GetObject("Loid Kick2"),

                    MyPool.GetObject("Loidpoof3"),

                    MyPool.GetObject("LoidTransform1.5")
                };

                unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("loidgunpic.png");
            }

            // Loid Forger2 is the armed form. It carries a revolver on the right and a copy-self
            // grab on the left. LoidTransform2 leads to Loid Forger3.
            if(unit.Entity.Name == "Loid Forger2")
            {
                GTool.UnitCost(unit, 1500);

                unit.minSizeRandom = 1.001f;

                unit.maxSizeRandom = 1.01f;

                unit.sizeMultiplier = 1f;

                unit.health = 750f;

                s.SetField(unit, "vocalRef", "Medieval Attack Vocals/NINJA");

                s.SetField(unit, "deathRef", "Medieval Death Vocals/NINJA");

                s.SetField(unit, "footRef", "Footsteps/NINJA");

                s.SetField(unit, "voicePitch", 0.9f);

                unit.holdinigWithTwoHands = false;

                unit.movementSpeedMuiltiplier = 2f;

                // The revolver's projectile is replaced in SetWeapon with the pooled
                // "BulletsLoid".
                unit.RightWeapon = MyPool.GetObject("Loidweapongun");

                // The left weapon comes from the same HalflingGrab source as Loidpunch. It is
                // stored under its own key so SetWeapon can add MeleeWeaponCopySelf to it alone.
                unit.LeftWeapon = MyPool.GetObject("Loidweapongun2");

                unit.UnitBase = MyPool.GetObject("Human");

                // Leaves out "Loid1" and "Loid3" from the first outfit and swaps in the ninja
                // pieces. "Loidninjahat" is stored in Init but not listed here.
                unit.m_props = new GameObject[]
                {
                    MyPool.GetObject("Loid2"),

                    MyPool.GetObject("Loid2.5"),

                    MyPool.GetObject("Loidninja1"),

                    MyPool.GetObject("Loidninja2"),

                    MyPool.GetObject("Loidninja3"),

                    MyPool.GetObject("Loidninja4"),

                    MyPool.GetObject("Loidninja5")
                };

                // Eight moves. Only LoidTransform2 is retuned in SetCombatMove. The dodges and
                // kicks share keys with the other Loid forms.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    MyPool.GetObject("Loid Dodge"),

                    MyPool.GetObject("Loid Dodge2"),

                    MyPool.GetObject("Loid Kick"),

                    MyPool.GetObject("Loid Kick2"),

                    MyPool.GetObject("Loidpoof1"),

                    MyPool.GetObject("Loidpoof2"),

                    MyPool.GetObject("LoidTransform2"),

                    MyPool.GetObject("Loidcharge")
                };

                unit.Entity.SpriteIcon = CustomSprite.Image2Sprite("loidgunpic.png");
            }
        }

        /// <summary>
        /// Receives effect objects. Its only action is to assign the comment marker, so effects
        /// pass through unchanged.
        /// </summary>
        public static void SetEffects(GameObject effect)
        {
            comment = "This section is to customized effects"; 
        }

        /// <summary>
        /// Receives explosion objects and, like SetEffects, only assigns the comment marker.
        /// </summary>
        public static void SetExplosion(GameObject explosion)
        {
            comment = "This section is to customized explosions";
        }

        /// <summary>
        /// Edits live Unit instances whose name matches one of the three humanoid base keys from
        /// Init. Each branch swaps in a recolored eye, stops eye and rigidbody-size randomising,
        /// turns off falling and fall damage, and sets the targeting multiplier to 1. Human3 also
        /// reconfigures its MountPos.
        /// </summary>
        public static void SetUnits(Unit unit, LandfallUnitDatabase db)
        {
            // This branch matches units named "Human", the base of all three Loid forms.
            if (unit.Entity.Name == "Human")
            {
                // Stores the unit's current eye object under a new key and edits the returned
                // object. The recolor reaches units only because the next lines make it their eye
                // object. This runs on every "Human" unit that reaches this hook.
                GameObject custome = MyPool.AddObject("Custom Eye", unit.GetComponentInChildren<EyeSpawner>().eyeObject);

                // Index 1 assumes the eye prefab has at least two MeshRenderers and recolors the
                // second one. Fewer than two throws IndexOutOfRangeException.
                custome.GetComponentsInChildren<MeshRenderer>()[1].material.color = Color.cyan;

                // Eye randomising is switched off, and the recolored copy is assigned as
                // eyeObject.
                unit.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;

                unit.GetComponentInChildren<EyeSpawner>().eyeObject = custome;

                // Rigidbody sizes are no longer randomised, matching the near-fixed size range set
                // on each blueprint.
                unit.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // GetComponentInChildren starts its search on the unit's own GameObject, so this
                // normally returns the same Unit. Its data is then edited.
                unit.GetComponentInChildren<Unit>().data.takeFallDamage = false;

                unit.GetComponentInChildren<Unit>().data.canFall = false;

                // The targeting priority multiplier is set to 1 on all three bases.
                unit.targetingPriorityMultiplier = 1f;
            }

            // Human2 is the base of both Yor forms and both Yuri forms. They all share this eye
            // color.
            if (unit.Entity.Name == "Human2")
            {
                GameObject custome = MyPool.AddObject("Custom Eye2", unit.GetComponentInChildren<EyeSpawner>().eyeObject);

                // Color32 takes byte channels from 0 to 255. Unity converts them to 0–1 floats on
                // assignment, so (220, 20, 60, 255) becomes about (0.86, 0.08, 0.24, 1).
                custome.GetComponentsInChildren<MeshRenderer>()[1].material.color = new Color32(220, 20, 60, 255);

                unit.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;

                unit.GetComponentInChildren<EyeSpawner>().eyeObject = custome;

                unit.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                unit.GetComponentInChildren<Unit>().data.takeFallDamage = false;

                unit.GetComponentInChildren<Unit>().data.canFall = false;

                unit.targetingPriorityMultiplier = 1f;
            }

            // Human3 is Anya's base. Besides the eye color, it reconfigures the first MountPos
            // found under the unit.
            if (unit.Entity.Name == "Human3")
            {
                GameObject custome = MyPool.AddObject("Custom Eye3", unit.GetComponentInChildren<EyeSpawner>().eyeObject);

                custome.GetComponentsInChildren<MeshRenderer>()[1].material.color = new Color32(4, 222, 0, 255);

                unit.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;

                unit.GetComponentInChildren<EyeSpawner>().eyeObject = custome;

                unit.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                unit.GetComponentInChildren<Unit>().data.takeFallDamage = false;

                unit.GetComponentInChildren<Unit>().data.canFall = false;

                unit.targetingPriorityMultiplier = 1f;

                // Each of the following lines calls GetComponentInChildren<MountPos>() again. They
                // all reach the same first MountPos, so the lines can be reordered freely.
                unit.gameObject.GetComponentInChildren<MountPos>().gameObject.transform.localPosition = new Vector3(-1, 0f, -0.5f);

                unit.gameObject.GetComponentInChildren<MountPos>().mountType = MountPos.MountType.Static;

                unit.gameObject.GetComponentInChildren<MountPos>().neverLetGo = false;

                unit.gameObject.GetComponentInChildren<MountPos>().removeArmColliders = false;

                // The drop-mount range is 20. Any MountPos field not set here keeps the value from
                // the Humanoid base.
                unit.gameObject.GetComponentInChildren<MountPos>().dropMountWithinRange = 20f;

                unit.gameObject.GetComponentInChildren<MountPos>().EnableCollision = true;

                unit.gameObject.GetComponentInChildren<MountPos>().inheritVelocity = true;
            }
        }

        /// <summary>
        /// Retunes weapon instances by comparing the incoming object against pooled keys.
        /// UnityEngine.Object == compares object identity, so only the exact pooled object matches,
        /// not another copy from the same source. The melee and range parameters are used directly
        /// in some branches. Those branches assume the matching one is non-null for that weapon:
        /// range for the rifle, the Anya spear and the revolver, and melee for the Yor swords and
        /// Yorpunch.
        /// </summary>
        public static void SetWeapon(GameObject weapon, HoldingHandler.HandType hand, Team team, Unit unit, MeleeWeapon melee, RangeWeapon range, LandfallUnitDatabase db)
        {
            // Yuri Briar2's rifle. It gets a longer range and fires the customised BulletYuri
            // projectile.
            if (weapon == MyPool.GetObject("Yurisniper1"))
            {
                range.maxRange = 100f;

                range.ObjectToSpawn = MyPool.GetObject("BulletYuri");
            }

            // Anya's spear. It is hidden, and instead of a spear it fires the Move_CopySelf poof
            // and summons a Loid Forger.
            if (weapon == MyPool.GetObject("Anyaweaponright"))
            {
                // Multiplying the scale by 0 turns it into (0,0,0), which makes the weapon
                // invisible while it stays equipped.
                weapon.transform.localScale *= 0;

                range.charge = 0f;

                // The projectile is the poof object borrowed from the game's Move_CopySelf move,
                // the same poof the transformation moves use.
                range.ObjectToSpawn = ((GameObject)GLoader.GDic["moves"]["Move_CopySelf"]).GetComponentInChildren<AddMeleeCopy>().poof;

                // The weapon's unit to spawn is Loid Forger's blueprint, looked up by name. It is
                // the visible-faction Loid, not one of the hidden forms.
                range.unitToSpawn = (UnitBlueprint)GTool.GDic["Loid Forger"];

                range.maxRange = 10f;

                // An internal cooldown of 10000, against 0.5 to 1 on the other weapons here.
                range.internalCooldown = 10000f;
            }

            // The right sword is recolored, narrowed, and made to stick into targets and apply
            // bleeding.
            if (weapon == MyPool.GetObject("Yorweaponright"))
            {
                // Each material from Renderer.materials is the renderer's own instance. Recoloring
                // it leaves the shared sword asset as it was.
                foreach (Renderer renderer in weapon.GetComponentsInChildren<Renderer>())
                {
                    foreach (Material mat in renderer.materials)
                    {
                        mat.color = new Color32(255, 215, 0, 255);
                    }
                }

                // The scale is (0.25, 0.5, 0.25). The left sword uses 0.4 on y, so the right blade
                // is longer.
                weapon.transform.localScale = new Vector3(0.25f, 0.5f, 0.25f);

                melee.maxRange = 1;

                // The multiplication compounds. A curveForce of 10 becomes 20, and a second call
                // on the same object would make it 40.
                melee.curveForce *= 2f;

                melee.internalCooldown = 0.5f;

                // The first CollisionWeapon found is set to ignore teammates. This applies to both
                // Yor swords and Loidweapongun2.
                weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;

                // AddComponent returns the new MeleeWeaponStick. The later
                // GetComponent<MeleeWeaponStick> calls find it on the same root object.
                weapon.AddComponent<MeleeWeaponStick>().breakForce = 20000f;

                // These five fields are copied from Spear_Vlad's MeleeWeaponStick. That lookup
                // assumes the component is on Spear_Vlad's root object, since it uses GetComponent
                // rather than GetComponentInChildren.
                weapon.GetComponent<MeleeWeaponStick>().joint = ((GameObject)GLoader.GDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().joint;

                weapon.GetComponent<MeleeWeaponStick>().stickEvent = ((GameObject)GLoader.GDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().stickEvent;

                weapon.GetComponent<MeleeWeaponStick>().otherRigidbody = ((GameObject)GLoader.GDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().otherRigidbody;

                weapon.GetComponent<MeleeWeaponStick>().downwardsForceOnStuckRig = ((GameObject)GLoader.GDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().downwardsForceOnStuckRig;

                weapon.GetComponent<MeleeWeaponStick>().fixPositionAmount = ((GameObject)GLoader.GDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().fixPositionAmount;

                // Local overrides follow: not a hard stick, enemies only, a time of 2, and no
                // walking backwards while stuck.
                weapon.GetComponent<MeleeWeaponStick>().hardStick = false;

                weapon.GetComponent<MeleeWeaponStick>().onlyOtherTeam = true;

                weapon.GetComponent<MeleeWeaponStick>().time = 2f;

                weapon.GetComponent<MeleeWeaponStick>().walkBackwardsWhenStuck = false;

                weapon.GetComponent<MeleeWeaponStick>().enabled = true;

                // A StickPosition is added with rotation unlocked and a radius of 5.
                weapon.AddComponent<StickPosition>().enabled = true;

                weapon.GetComponent<StickPosition>().lockRotation = false;

                weapon.GetComponent<StickPosition>().radius = 5f;

                // The sword applies the bleeding effect from Init. The effect is taken as the
                // UnitEffectBase under that pooled object.
                weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = MyPool.GetObject("bleeding").GetComponentInChildren<UnitEffectBase>();

                // Lets the sword deal damage outside its swing. Together with sticking, an
                // embedded blade can keep doing damage.
                melee.canDealDamageOutSideOfSwing = true;
            }

            // The left sword is set up like the right one, minus the sticking components. It also
            // gets an impact force of 300.
            if(weapon == MyPool.GetObject("Yorweaponleft"))
            {
                foreach (Renderer renderer in weapon.GetComponentsInChildren<Renderer>())
                {
                    foreach (Material mat in renderer.materials)
                    {
                        mat.color = new Color32(255, 215, 0, 255);
                    }
                }

                // The left blade's y scale is 0.4, against 0.5 on the right.
                weapon.transform.localScale = new Vector3(0.25f, 0.4f, 0.25f);

                melee.maxRange = 1;

                melee.internalCooldown = 0.5f;

                melee.curveForce *= 2f;

                weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
                
                // The same impact force as Yorpunch.
                weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 300f;

                weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = MyPool.GetObject("bleeding").GetComponentInChildren<UnitEffectBase>();

                melee.canDealDamageOutSideOfSwing = true;
            }

            // Yor's punch, shared by Yor Forger (both hands) and Yuri Briar (right hand).
            if (weapon == MyPool.GetObject("Yorpunch"))
            {
                // Only the MeshRenderers are disabled. The object and its colliders stay active.
                foreach (MeshRenderer renderer in weapon.GetComponentsInChildren<MeshRenderer>())
                {
                    renderer.enabled = false;
                }

                // Range 1.25 with a cooldown of 1. The Yor swords use range 1 with a cooldown of
                // 0.5.
                melee.maxRange = 1.25f;

                melee.internalCooldown = 1f;

                weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;

                // The first CollisionWeapon gets damage 75 and faster hits after dealing damage.
                weapon.GetComponentInChildren<CollisionWeapon>().damage = 75f;

                weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 300f;
            }

            // Loid's grab, used by all three Loid-based melee setups and Yuri Briar. This branch
            // reads MeleeWeapon from the weapon itself instead of the melee parameter.
            if (weapon == MyPool.GetObject("Loidpunch"))
            { 
                // A cooldown of 0.5 and a doubled curveForce, which compounds the same way as the
                // Yor swords.
                weapon.GetComponentInChildren<MeleeWeapon>().internalCooldown = 0.5f;

                weapon.GetComponentInChildren<MeleeWeapon>().curveForce *= 2f;

                // Each Holdable field, from this line through rig below, is copied from
                // MinoTaurGrab's Holdable. Every line looks up both components again, so
                // reordering these lines changes nothing.
                weapon.GetComponentInChildren<Holdable>().hl = ((GameObject)GLoader.GDic["weapons"]["MinoTaurGrab"]).GetComponentInChildren<Holdable>().hl;
                
                weapon.GetComponentInChildren<Holdable>().holdableData = ((GameObject)GLoader.GDic["weapons"]["MinoTaurGrab"]).GetComponentInChildren<Holdable>().holdableData;
                
                weapon.GetComponentInChildren<Holdable>().holderData = ((GameObject)GLoader.GDic["weapons"]["MinoTaurGrab"]).GetComponentInChildren<Holdable>().holderData;
                
                weapon.GetComponentInChildren<Holdable>().holdingHandler = ((GameObject)GLoader.GDic["weapons"]["MinoTaurGrab"]).GetComponentInChildren<Holdable>().holdingHandler;
                
                weapon.GetComponentInChildren<Holdable>().holdingVariationCurve = ((GameObject)GLoader.GDic["weapons"]["MinoTaurGrab"]).GetComponentInChildren<Holdable>().holdingVariationCurve;
                
                weapon.GetComponentInChildren<Holdable>().jointData = ((GameObject)GLoader.GDic["weapons"]["MinoTaurGrab"]).GetComponentInChildren<Holdable>().jointData;
                
                weapon.GetComponentInChildren<Holdable>().moveTo = ((GameObject)GLoader.GDic["weapons"]["MinoTaurGrab"]).GetComponentInChildren<Holdable>().moveTo;
                
                weapon.GetComponentInChildren<Holdable>().pidData = ((GameObject)GLoader.GDic["weapons"]["MinoTaurGrab"]).GetComponentInChildren<Holdable>().pidData;

                weapon.GetComponentInChildren<Holdable>().rig = ((GameObject)GLoader.GDic["weapons"]["MinoTaurGrab"]).GetComponentInChildren<Holdable>().rig;
            }

            if (weapon == MyPool.GetObject("Loidweapongun"))
            {
                weapon.transform.localScale *= 1f;

                // The revolver fires the pooled Python projectile, whose damage and teammate
                // handling SetProjectile sets.
                range.ObjectToSpawn = MyPool.GetObject("BulletsLoid");
            }

            // Loid Forger2's left grab is made into a copy-self weapon.
            if (weapon == MyPool.GetObject("Loidweapongun2"))
            {
                weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;

                weapon.GetComponentInChildren<MeleeWeapon>().canDealDamageOutSideOfSwing = true;

                weapon.GetComponentInChildren<MeleeWeapon>().internalCooldown = 0.5f;

                weapon.GetComponentInChildren<MeleeWeapon>().curveForce *= 1.5f;

                // The swing direction becomes (0, 0, 2), which is forward at twice unit length.
                weapon.GetComponentInChildren<MeleeWeapon>().swingDirection = Vector3.forward * 2;

                // MeleeWeaponCopySelf is added to the root. The next lines find it with
                // GetComponentInChildren, which checks the root first.
                weapon.AddComponent<MeleeWeaponCopySelf>();

                weapon.GetComponentInChildren<MeleeWeaponCopySelf>().isRanged = true;

                // A trigger chance of 1 makes the copy trigger on each qualifying hit. The copy
                // lasts 2 and uses the Move_CopySelf poof.
                weapon.GetComponentInChildren<MeleeWeaponCopySelf>().triggerChance = 1f;

                weapon.GetComponentInChildren<MeleeWeaponCopySelf>().copyDuration = 2f;

                weapon.GetComponentInChildren<MeleeWeaponCopySelf>().useParentTransform = true;

                weapon.GetComponentInChildren<MeleeWeaponCopySelf>().poof = ((GameObject)GLoader.GDic["moves"]["Move_CopySelf"]).GetComponentInChildren<AddMeleeCopy>().poof;
            }
        }

        /// <summary>
        /// Retunes projectile instances by identity, just as SetWeapon does. Only the three
        /// projectile keys stored in Init are handled. projhit is used directly, so it has to be
        /// non-null for each matching projectile.
        /// </summary>
        public static void SetProjectile(GameObject proj, ProjectileHit projhit, LandfallUnitDatabase db)
        {
            // The revolver bullet used by Loid Forger2 does 50 damage and ignores teammates.
            if (proj == MyPool.GetObject("BulletsLoid"))
            {
                projhit.damage = 50f;
                projhit.ignoreTeamMates = true;
            }

            // The ShortBow arrow stored as "SpawnLoid" is stripped down so that it deals no
            // damage, has no size or particles, and is removed quickly.
            if (proj == MyPool.GetObject("SpawnLoid"))
            {
                // The object is removed after 0.1. This requires a RemoveAfterSeconds component
                // under the projectile.
                proj.GetComponentInChildren<RemoveAfterSeconds>().seconds = 0.1f;

                projhit.damage = 0f;

                // Multiplying the scale by 0 collapses it to (0,0,0), so nothing of the arrow is
                // drawn.
                proj.transform.localScale *= 0f;

                // Object.Destroy is deferred to the end of the frame, so destroying inside this
                // loop does not disturb the array it is looping over.
                foreach (ParticleSystem ps in proj.GetComponentsInChildren<ParticleSystem>())
                {
                    UnityEngine.Object.Destroy(ps);
                }
            }

            // The rifle round loses its particle visuals and gets a trail, a point light, 100
            // damage and force 45.
            if(proj == MyPool.GetObject("BulletYuri"))
            {
                // The ParticleSystems are removed first, then their renderers. Both destroys take
                // effect at the end of the frame.
                foreach (ParticleSystem ps in proj.GetComponentsInChildren<ParticleSystem>())
                {
                    UnityEngine.Object.Destroy(ps);
                }

                foreach (ParticleSystemRenderer psr in proj.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    UnityEngine.Object.Destroy(psr);
                }

                // GetComponentInChildren searches the root first, so the following calls all reach
                // this newly added TrailRenderer.
                proj.AddComponent<TrailRenderer>();

                // The trail is kept when it empties rather than destroying its GameObject.
                proj.GetComponentInChildren<TrailRenderer>().autodestruct = false;

                proj.GetComponentInChildren<TrailRenderer>().endWidth = 0.04f;

                // A 0.025 trail lifetime with 0.04 width at both ends draws a short, thin streak
                // behind the round.
                proj.GetComponentInChildren<TrailRenderer>().time = 0.025f;

                proj.GetComponentInChildren<TrailRenderer>().startWidth = 0.04f;

                // The trail ends, its material and the light below all take the same color, so
                // they match.
                proj.GetComponentInChildren<TrailRenderer>().startColor = new Color(0.99609375f, 0.88671875f, 0.1796875f);

                proj.GetComponentInChildren<TrailRenderer>().endColor = new Color(0.99609375f, 0.88671875f, 0.1796875f);

                proj.GetComponentInChildren<TrailRenderer>().material.color = new Color(0.99609375f, 0.88671875f, 0.1796875f);

                proj.GetComponentInChildren<TrailRenderer>().emitting = true;

                proj.GetComponentInChildren<TrailRenderer>().enabled = true;

                proj.GetComponentInChildren<TrailRenderer>().receiveShadows = false;

                proj.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;

                proj.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;

                proj.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;

                proj.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.1f;

                proj.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;

                proj.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;

                // A point light with range 3.5 and intensity 1 moves with the round.
                proj.AddComponent<Light>().type = LightType.Point;

                proj.GetComponentInChildren<Light>().range = 3.5f;

                proj.GetComponentInChildren<Light>().color = new Color(0.99609375f, 0.88671875f, 0.1796875f);

                proj.GetComponentInChildren<Light>().intensity = 1f;

                // A LightCurve is added next to the light.
                proj.AddComponent<LightCurve>();

                // EaseInOut(0, 1, 1, 1) runs from value 1 at time 0 to value 1 at time 1. The
                // curve is therefore flat at 1.
                proj.GetComponentInChildren<LightCurve>().curve = AnimationCurve.EaseInOut(0f, 1f, 1f, 1f);

                // Hits on armor no longer stop further hits, and the round is destroyed when it is
                // reflected.
                projhit.stopAditionalHitsOnArmor = false;

                projhit.destroyOnRefect = true;

                // The compensation and movement values are zeroed or reset: no velocity
                // prediction, no upwards range compensation, no position prediction, and gravity
                // 0. These need a Compensation and a MoveTransform component under the projectile.
                proj.GetComponentInChildren<Compensation>().rangePow = 1f;

                proj.GetComponentInChildren<Compensation>().velocityPrediction = 0f;

                proj.GetComponentInChildren<MoveTransform>().gravity = 0f;

                proj.GetComponentInChildren<MoveTransform>().rotationFollowVelocity = true;

                proj.GetComponentInChildren<Compensation>().upwardsRangeCompensation = 0f;

                proj.GetComponentInChildren<Compensation>().positionPredictionAmount = 0f;

                // Force 45 and damage 100, against 50 damage for the revolver bullet.
                projhit.force = 45f;

                projhit.damage = 100f;
            }
        }

        /// <summary>
        /// Retunes combat-move instances by identity. Most edits go to the components found under
        /// the move rather than the dodge, block and other parameters. Each transform branch points
        /// a UnitSpawner at another unit's blueprint, looked up by name in GTool.GDic, and swaps
        /// its spawned object for the Move_CopySelf poof. Indexed event and condition edits assume
        /// the source move has at least that many entries, or they throw IndexOutOfRangeException.
        /// </summary>
        public static void SetCombatMove(GameObject move, DodgeMove dodge, BlockMove block, SpawnObject spawn, Cost cost, Wings wings, ReaperWings reaper, LandfallUnitDatabase db)
        {
            // Yuri Briar2's move back to Yuri Briar. Its first condition becomes MaxHealthBelow
            // with a plain value of 7, and amounts no longer follow the root's health.
            if (move == MyPool.GetObject("Yuritransform1"))
            {
                move.GetComponentInChildren<UnitSpawner>().useHealthOfRootForAmount = false;

                move.GetComponentInChildren<UnitSpawner>().unitBlueprint = (UnitBlueprint)GTool.GDic["Yuri Briar"];

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].valueType = EventCondition.ValueType.Value;

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value = 7f;

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].conditionType = EventCondition.ConditionType.MaxHealthBelow;

                // The poof from Move_CopySelf replaces the bat-transformation spawn object. The
                // same swap appears in every transform branch.
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = ((GameObject)GLoader.GDic["moves"]["Move_CopySelf"]).GetComponentInChildren<AddMeleeCopy>().poof;
            }

            // Yuri Briar's move into Yuri Briar2. Its first condition keeps the source settings,
            // and only its first event's delay becomes 3.
            if(move == MyPool.GetObject("Yuritransform2"))
            {
                move.GetComponentInChildren<UnitSpawner>().unitBlueprint = (UnitBlueprint)GTool.GDic["Yuri Briar2"];

                move.GetComponentInChildren<ConditionalEvent>().events[0].delay = 3f;

                move.GetComponentInChildren<SpawnObject>().objectToSpawn = ((GameObject)GLoader.GDic["moves"]["Move_CopySelf"]).GetComponentInChildren<AddMeleeCopy>().poof;
            }

            // The third condition of the first event gets the value 10.
            if (move == MyPool.GetObject("Yuri Angry")) move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].value = 10f;

            // Yuri Briar's dodge cooldown becomes 0.05. "Loid Dodge" gets the same value further
            // down.
            if(move == MyPool.GetObject("Yuri Dodge2"))
            {
                move.GetComponentInChildren<Cooldown>().cooldown = 0.05f;
            }

            if (move == MyPool.GetObject("Fastmove1"))
            {
                move.GetComponentInChildren<Cooldown>().cooldown = 0.025f;

                move.GetComponentInChildren<DodgeMove>().animationSpeed *= 1.5f;

                move.GetComponentInChildren<DodgeMove>().forceMultiplier *= 1.5f;
            }

            // The Lay_Down move on Yuri Briar2 is given a DodgeMove range of 0 to 100, matching
            // the rifle's maxRange of 100 set in SetWeapon.
            if (move == MyPool.GetObject("Yuri sniper"))
            {
                move.GetComponentInChildren<DodgeMove>().maxRange = 100f;

                move.GetComponentInChildren<DodgeMove>().minRange = 0f;

                // The first two conditions get values 1 and 100, the first one with
                // ignoreInPossession set. Possession is then no longer ignored for the event as a
                // whole, and player control is enabled.
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].ignoreInPossession = true;

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value = 1f;

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].value = 100f;

                move.GetComponentInChildren<ConditionalEvent>().ignorePossession = false;

                move.GetComponentInChildren<ConditionalEvent>().controllableByPlayer = true;
            }

            // Yor Forger's move into Yor Forger2. It has the same condition rewrite as the Loid
            // and Yuri transforms, plus a delay of 3.
            if (move == MyPool.GetObject("YorTransform1"))
            {
                move.GetComponentInChildren<UnitSpawner>().unitBlueprint = (UnitBlueprint)GTool.GDic["Yor Forger2"];

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].valueType = EventCondition.ValueType.Value;

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value = 7f;

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].conditionType = EventCondition.ConditionType.MaxHealthBelow;

                move.GetComponentInChildren<ConditionalEvent>().events[0].delay = 3f;

                move.GetComponentInChildren<SpawnObject>().objectToSpawn = ((GameObject)GLoader.GDic["moves"]["Move_CopySelf"]).GetComponentInChildren<AddMeleeCopy>().poof;
            }

            // Yor Forger2's move back to Yor Forger. The delay is only 1, shorter than the 3 used
            // for the other direction.
            if (move == MyPool.GetObject("YorTransform2"))
            {
                move.GetComponentInChildren<UnitSpawner>().unitBlueprint = (UnitBlueprint)GTool.GDic["Yor Forger"];

                move.GetComponentInChildren<ConditionalEvent>().events[0].delay = 1f;

                move.GetComponentInChildren<SpawnObject>().objectToSpawn = ((GameObject)GLoader.GDic["moves"]["Move_CopySelf"]).GetComponentInChildren<AddMeleeCopy>().poof;
            }

            // Scaling compounds. An animationSpeed of 1 becomes 1.25.
            if(move == MyPool.GetObject("Yorcharge"))
            {
                move.GetComponentInChildren<DodgeMove>().animationSpeed *= 1.25f;
            }

            // The Move_PirateQueen_Bombs copy loses its SpawnObject. The destroy is deferred, so
            // the DodgeMove edit on the next line still sees the object intact.
            if(move == MyPool.GetObject("Yorspin"))
            {
                UnityEngine.Object.Destroy(move.GetComponentInChildren<SpawnObject>());

                move.GetComponentInChildren<DodgeMove>().forceMultiplier *= 1.5f;
            }

            // Yor's slash becomes a forward spine lunge that includes weapons. Its explosion is
            // weakened and shrunk, and it applies bleeding.
            if (move == MyPool.GetObject("Yorslash"))
            {
                move.GetComponentInChildren<DodgeMove>().animationSpeed *= 1f;

                move.GetComponentInChildren<DodgeMove>().forceMultiplier = 1f;

                // Only moves[0] is changed, so the DodgeMove needs at least one entry. Its force
                // direction and moved rigidbody are set explicitly.
                move.GetComponentInChildren<DodgeMove>().moves[0].includeWeapons = true;   

                move.GetComponentInChildren<DodgeMove>().moves[0].forceDirection = CombatMoveDataInstance.ForceDirection.GroundLookDirForward;
                
                move.GetComponentInChildren<DodgeMove>().moves[0].rigidbodyToMove = CombatMoveDataInstance.RigidBodyToMove.Spine;

                move.GetComponentInChildren<DodgeMove>().usedAsMovement = true;

                // The explosion's damage and force are scaled to 30 percent. A damage of 200
                // becomes 60. The radius is set outright to 1, and force points toward the centre.
                move.GetComponentInChildren<Explosion>().damage *= 0.3f;

                move.GetComponentInChildren<Explosion>().force *= 0.3f;

                move.GetComponentInChildren<Explosion>().radius = 1f;

                move.GetComponentInChildren<Explosion>().forceDirection = Explosion.ForceDirection.Center;

                // An AddObjectEffect is added to the explosion's own GameObject. It carries the
                // same bleeding effect as the Yor swords.
                move.GetComponentInChildren<Explosion>().gameObject.AddComponent<AddObjectEffect>().EffectPrefab = MyPool.GetObject("bleeding").GetComponentInChildren<UnitEffectBase>();
            }

            // The parry no longer moves the unit, since forceMultiplier is 0, and it counters
            // after 0.02.
            if(move == MyPool.GetObject("Yorriposte"))
            {
                move.GetComponentInChildren<DodgeMove>().forceMultiplier = 0f;

                move.GetComponentInChildren<Riposte>().secondsTilAttack = 0.02f;
            }

            if (move == MyPool.GetObject("Loid Dodge"))
            {
                move.GetComponentInChildren<Cooldown>().cooldown = 0.05f;
            }

            // Loid Forger3's Assassin_Poof gets a 2 delay on its first event.
            if (move == MyPool.GetObject("Loidpoof3"))
            {
                move.GetComponentInChildren<ConditionalEvent>().events[0].delay = 2f;
            }

            // Loid Forger's move into Loid Forger2, with the same condition rewrite as Yuri's.
            if(move == MyPool.GetObject("LoidTransform1"))
            {
                move.GetComponentInChildren<UnitSpawner>().useHealthOfRootForAmount = false;

                move.GetComponentInChildren<UnitSpawner>().unitBlueprint = (UnitBlueprint)GTool.GDic["Loid Forger2"];

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].valueType = EventCondition.ValueType.Value;

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value = 7f;

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].conditionType = EventCondition.ConditionType.MaxHealthBelow;

                move.GetComponentInChildren<SpawnObject>().objectToSpawn = ((GameObject)GLoader.GDic["moves"]["Move_CopySelf"]).GetComponentInChildren<AddMeleeCopy>().poof;
            }

            // Loid Forger3's move back to Loid Forger2. It is configured exactly like
            // LoidTransform1 but stored under its own key.
            if(move == MyPool.GetObject("LoidTransform1.5"))
            {
                move.GetComponentInChildren<UnitSpawner>().useHealthOfRootForAmount = false;

                move.GetComponentInChildren<UnitSpawner>().unitBlueprint = (UnitBlueprint)GTool.GDic["Loid Forger2"];

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].valueType = EventCondition.ValueType.Value;

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value = 7f;

                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].conditionType = EventCondition.ConditionType.MaxHealthBelow;

                move.GetComponentInChildren<SpawnObject>().objectToSpawn = ((GameObject)GLoader.GDic["moves"]["Move_CopySelf"]).GetComponentInChildren<AddMeleeCopy>().poof;
            }

            // Loid Forger2's move into Loid Forger3. Only the first event's delay of 3 changes,
            // and its conditions keep the source values.
            if (move == MyPool.GetObject("LoidTransform2"))
            {
                move.GetComponentInChildren<UnitSpawner>().unitBlueprint = (UnitBlueprint)GTool.GDic["Loid Forger3"];

                move.GetComponentInChildren<ConditionalEvent>().events[0].delay = 3f;

                move.GetComponentInChildren<SpawnObject>().objectToSpawn = ((GameObject)GLoader.GDic["moves"]["Move_CopySelf"]).GetComponentInChildren<AddMeleeCopy>().poof;
            }
        }
        
        /// <summary>
        /// Recolors clothing instances by identity. It walks the MeshRenderers or
        /// SkinnedMeshRenderers under each piece and writes colors into each renderer's material
        /// instances. Several pieces also lose their TeamColor components, which keeps the chosen
        /// colors from being replaced by team colors. Pieces that keep TeamColor (Yuri's, Loid's
        /// suit and hair, Yorassassin1 and Yor1) rely on the colors set here only as far as
        /// TeamColor leaves them alone.
        /// </summary>
        public static void SetClothes(GameObject cloth, CharacterItem ci, Renderer render, MeshRenderer mesh, SkinnedMeshRenderer skinnedMesh, LandfallUnitDatabase db)
        {
            // Yuri's first hair piece and the sailor outfit's hair get the same recolor, because
            // both keys share this branch.
            if(cloth == MyPool.GetObject("Yuri1") ||  cloth == MyPool.GetObject("YuriSP2"))
            {
                foreach(MeshRenderer meshes in cloth.GetComponentsInChildren<MeshRenderer>())
                {
                    foreach(Material materials in meshes.materials)
                    {
                        // Color(0, 0, 0) is opaque black, because the one-argument-short Color
                        // constructor sets alpha to 1.
                        materials.color = new Color(0, 0, 0);
                    }
                }
            }

            // A layered recolor. Every material gets the first color, and each loop then
            // overwrites from a higher index, so later loops win on the higher slots.
            if(cloth == MyPool.GetObject("YuriSP1"))
            {
                foreach(MeshRenderer meshes in cloth.GetComponentsInChildren<MeshRenderer>())
                {
                    foreach(Material materials in meshes.materials) materials.color = new Color32(255, 215, 0, 255);
                    for(int i = 1; i < meshes.materials.Length; i++) meshes.materials[i].color = new Color32(85, 107, 47, 255);
                    // With three materials, the result is slot 0 from the foreach, slot 1 from the
                    // i=1 loop, and slot 2 from the i=2 loop. With one material, only the foreach
                    // applies.
                    for(int i = 2; i < meshes.materials.Length; i++) meshes.materials[i].color = new Color(0.1f, 0.1f, 0.1f);
                }
            }

            // The same layering with four levels. For four materials, slots 0, 1, 2 and 3 each end
            // with the color of their own stage.
            if(cloth == MyPool.GetObject("YuriSP3"))
            {
                foreach(SkinnedMeshRenderer skinnedmeshes in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    foreach(Material materials in skinnedmeshes.materials) materials.color = new Color32(85, 107, 47, 255);
                    for(int i = 1; i < skinnedmeshes.materials.Length; i++) skinnedmeshes.materials[i].color = new Color(0.6f, 0.6f, 0.6f);
                    for(int i = 2; i < skinnedmeshes.materials.Length; i++) skinnedmeshes.materials[i].color = new Color32(85, 107, 47, 255);
                    for(int i = 3; i < skinnedmeshes.materials.Length; i++) skinnedmeshes.materials[i].color = new Color32(0, 100, 0, 255);
                }
            }

            // Both sailor-form pieces take a single color on every MeshRenderer material.
            if(cloth == MyPool.GetObject("YuriSP4"))
            {
                foreach(MeshRenderer meshes in cloth.GetComponentsInChildren<MeshRenderer>())
                {
                    foreach(Material materials in meshes.materials) materials.color = new Color32(85, 107, 47, 255);
                }
            }

            if(cloth == MyPool.GetObject("YuriSP5"))
            {
                foreach(MeshRenderer meshes in cloth.GetComponentsInChildren<MeshRenderer>())
                {
                    foreach(Material materials in meshes.materials) materials.color = new Color32(0, 100, 0, 255);
                }
            }

            // Yuri2 is the Suit piece, the same source as "Loid1". Each has its own key, so the
            // two are colored differently.
            if(cloth == MyPool.GetObject("Yuri2"))
            {
                foreach(SkinnedMeshRenderer skinnedmeshes in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    foreach(Material materials in skinnedmeshes.materials) materials.color = new Color32(210, 180, 140, 255);
                    for(int i = 1; i < skinnedmeshes.materials.Length; i++) skinnedmeshes.materials[i].color = new Color(0.9f, 0.9f, 0.8f);
                    for(int i = 2; i < skinnedmeshes.materials.Length; i++) skinnedmeshes.materials[i].color = new Color(0.1f, 0.1f, 0.1f);
                }
            }

            // Anya's shoes: slot 0 black, every later slot white. TeamColor is then removed so the
            // colors stay.
            if(cloth == MyPool.GetObject("Anya7"))
            {
                foreach(MeshRenderer meshes in cloth.GetComponentsInChildren<MeshRenderer>())
                {
                    foreach(Material materials in meshes.materials) materials.color = new Color(0, 0, 0);
                    for(int i = 1; i < meshes.materials.Length; i++) meshes.materials[i].color = new Color(1, 1, 1);
                }
                // TeamColor components are destroyed at the end of the frame. Removing them does
                // not reverse the recolor above.
                foreach(TeamColor teamcolors in cloth.GetComponentsInChildren<TeamColor>()) UnityEngine.Object.Destroy(teamcolors);
            }

            if(cloth == MyPool.GetObject("Anya6"))
            {
                foreach(MeshRenderer meshes in cloth.GetComponentsInChildren<MeshRenderer>())
                {
                    foreach(Material materials in meshes.materials) materials.color = new Color32(218, 165, 32, 255);
                }
                foreach(TeamColor teamcolors in cloth.GetComponentsInChildren<TeamColor>()) UnityEngine.Object.Destroy(teamcolors);
            }

            // Anya4 keeps its TeamColor, while Anya4.5 just below has the same colors and has its
            // TeamColor removed.
            if(cloth == MyPool.GetObject("Anya4"))
            {
                foreach(SkinnedMeshRenderer skinnedmeshes in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    foreach(Material materials in skinnedmeshes.materials) materials.color = new Color(0, 0, 0);
                    for(int i = 1; i < skinnedmeshes.materials.Length; i++) skinnedmeshes.materials[i].color = new Color32(218, 165, 32, 255);
                }
            }

            if(cloth == MyPool.GetObject("Anya4.5"))
            {
                foreach(SkinnedMeshRenderer skinnedmeshes in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    foreach(Material materials in skinnedmeshes.materials) materials.color = new Color(0, 0, 0);
                    for(int i = 1; i < skinnedmeshes.materials.Length; i++) skinnedmeshes.materials[i].color = new Color32(218, 165, 32, 255);
                }
                foreach(TeamColor teamcolors in cloth.GetComponentsInChildren<TeamColor>()) UnityEngine.Object.Destroy(teamcolors);
            }

            if(cloth == MyPool.GetObject("Anya5"))
            {
                foreach(SkinnedMeshRenderer skinnedmeshes in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    foreach(Material materials in skinnedmeshes.materials) materials.color = new Color(0, 0, 0);
                }
                foreach(TeamColor teamcolors in cloth.GetComponentsInChildren<TeamColor>()) UnityEngine.Object.Destroy(teamcolors);
            }

            if(cloth == MyPool.GetObject("Anya1"))
            {
                foreach(SkinnedMeshRenderer skinnedmeshes in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    foreach(Material materials in skinnedmeshes.materials) materials.color = new Color32(219, 112, 147, 255);
                }
                foreach(TeamColor teamcolors in cloth.GetComponentsInChildren<TeamColor>()) UnityEngine.Object.Destroy(teamcolors);
            }

            if(cloth == MyPool.GetObject("Anya2"))
            {
                foreach(MeshRenderer meshes in cloth.GetComponentsInChildren<MeshRenderer>())
                {
                    foreach(Material materials in meshes.materials) materials.color = new Color32(219, 112, 147, 255);
                }
                foreach(TeamColor teamcolors in cloth.GetComponentsInChildren<TeamColor>()) UnityEngine.Object.Destroy(teamcolors);
            }

            if(cloth == MyPool.GetObject("Anya3"))
            {
                foreach(MeshRenderer meshes in cloth.GetComponentsInChildren<MeshRenderer>())
                {
                    foreach(Material materials in meshes.materials) materials.color = new Color(0.1f, 0.1f, 0.1f);
                }
                foreach(TeamColor teamcolors in cloth.GetComponentsInChildren<TeamColor>()) UnityEngine.Object.Destroy(teamcolors);
            }

            // Three of the assassin pieces share one dark color through this combined check.
            if(cloth == MyPool.GetObject("Yorassassin2") || cloth == MyPool.GetObject("Yorassassin3") || cloth == MyPool.GetObject("Yorassassin5"))
            {
                foreach(SkinnedMeshRenderer skinnedmeshes in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    foreach(Material materials in skinnedmeshes.materials) materials.color = new Color(0.1f, 0.1f, 0.1f);
                }
                foreach(TeamColor teamcolors in cloth.GetComponentsInChildren<TeamColor>()) UnityEngine.Object.Destroy(teamcolors);
            }

            if(cloth == MyPool.GetObject("Yorassassin4"))
            {
                foreach(MeshRenderer meshes in cloth.GetComponentsInChildren<MeshRenderer>())
                {
                    foreach(Material materials in meshes.materials) materials.color = new Color(0.1f, 0.1f, 0.1f);
                }
                foreach(TeamColor teamcolors in cloth.GetComponentsInChildren<TeamColor>()) UnityEngine.Object.Destroy(teamcolors);
            }

            if(cloth == MyPool.GetObject("Yorassassin1"))
            {
                foreach(SkinnedMeshRenderer skinnedmeshes in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    foreach(Material materials in skinnedmeshes.materials) materials.color = new Color32(218, 165, 32, 255);
                    for(int i = 1; i < skinnedmeshes.materials.Length; i++) skinnedmeshes.materials[i].color = new Color(0, 0, 0);
                    for(int i = 2; i < skinnedmeshes.materials.Length; i++) skinnedmeshes.materials[i].color = new Color32(218, 165, 32, 255);
                }
            }

            // Writes materials[0] and [1] directly, so every SkinnedMeshRenderer under Yor1 must
            // have at least two materials or this throws IndexOutOfRangeException.
            if(cloth == MyPool.GetObject("Yor1"))
            {
                foreach(SkinnedMeshRenderer skinnedmeshes in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    skinnedmeshes.materials[0].color = new Color(0, 0, 0);

                    skinnedmeshes.materials[1].color = new Color(0, 0, 0);
                }
            }

            // Four of Yor's civilian pieces share one color and all lose TeamColor. Yor4 and Loid5
            // come from the same Boots003 source but are separate keys, so only Yor's boots are
            // recolored.
            if(cloth == MyPool.GetObject("Yor3") || cloth == MyPool.GetObject("Yor2") || cloth == MyPool.GetObject("Yor4") || cloth == MyPool.GetObject("Yor5"))
            {
                foreach(SkinnedMeshRenderer skinnedmeshes in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    foreach(Material materials in skinnedmeshes.materials) materials.color = new Color32(220, 20, 60, 255);
                }

                foreach(TeamColor teamcolors in cloth.GetComponentsInChildren<TeamColor>()) UnityEngine.Object.Destroy(teamcolors);
            }

            // TeamColor is destroyed before the recolor. Because Destroy is deferred, the order
            // inside this branch does not change the outcome.
            if(cloth == MyPool.GetObject("Loidninjahat"))
            {
                foreach(TeamColor teamcolors in cloth.GetComponentsInChildren<TeamColor>()) UnityEngine.Object.Destroy(teamcolors);

                foreach(MeshRenderer meshes in cloth.GetComponentsInChildren<MeshRenderer>())
                {
                    foreach(Material materials in meshes.materials) materials.color = new Color(0, 0, 0);
                }
            }

            // Loid's suit is layered in the same way as Yuri2: slot 0 from the foreach, slot 1
            // from the i=1 loop, and slot 2 onward from the i=2 loop.
            if(cloth == MyPool.GetObject("Loid1"))
            {
                foreach(SkinnedMeshRenderer skinnedmeshes in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    foreach(Material materials in skinnedmeshes.materials) materials.color = new Color32(85, 107, 47, 255);
                    for(int i = 1; i < skinnedmeshes.materials.Length; i++) skinnedmeshes.materials[i].color = new Color(0.9f, 0.9f, 0.8f);
                    for(int i = 2; i < skinnedmeshes.materials.Length; i++) skinnedmeshes.materials[i].color = new Color32(139, 0, 0, 255);
                }
            }

            // Both hair pieces take one pale color on every skinned material.
            if(cloth == MyPool.GetObject("Loid2") || cloth == MyPool.GetObject("Loid2.5"))
            {
                foreach(SkinnedMeshRenderer skinnedmeshes in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    foreach(Material materials in skinnedmeshes.materials) materials.color = new Color32(250, 240, 190, 255);
                }
            }

            if(cloth == MyPool.GetObject("Loid3"))
            {
                foreach(MeshRenderer meshes in cloth.GetComponentsInChildren<MeshRenderer>())
                {
                    foreach(Material materials in meshes.materials) materials.color = new Color(0, 0, 0);
                }
            }

            // Only the material of the first SkinnedMeshRenderer is recolored. Renderer.material
            // returns that renderer's own instance, and the index needs at least one renderer.
            if(cloth == MyPool.GetObject("Loid4")) cloth.GetComponentsInChildren<SkinnedMeshRenderer>()[0].material.color = new Color32(85, 107, 47, 255);
        }

        /// <summary>
        /// Receives any game object and only sets the comment marker.
        /// </summary>
        public static void SetAllGameObject(GameObject all, LandfallUnitDatabase db)
        {
            comment = "This section is to change all game objects";
        }


        /// <summary>
        /// Nested in UManager and only used through its static method. Being a MonoBehaviour plays
        /// no part in that method.
        /// </summary>
        public class CustomSprite : MonoBehaviour
        {
            /// <summary>
            /// Turns an embedded assembly resource into a sprite. It reads the resource into a byte
            /// buffer, decodes it into a texture, and wraps the whole texture with a centred pivot.
            /// Each call builds a new texture and sprite, even for the same name. The name has to
            /// equal a manifest resource name in the executing assembly.
            /// </summary>
            public static Sprite Image2Sprite(string name)
            {
                // GetManifestResourceStream returns null when no resource has that name. The
                // Length read below would then throw NullReferenceException. The using block
                // disposes the stream after the sprite is built.
                using (Stream image = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
                {
                    // The 4x4 size is only a starting size. LoadImage resizes the texture to the
                    // decoded image's own dimensions.
                    Texture2D spriteImage = new Texture2D(4, 4);

                    // The buffer is sized to the stream's full length, and the cast to int assumes
                    // the resource is under 2 GB.
                    byte[] mD = new byte[image.Length];

                    image.Read(mD, 0, (int)image.Length);

                    // LoadImage decodes PNG or JPG bytes. Init uses both .png and .jpg resources.
                    spriteImage.LoadImage(mD);
                    // The Rect spans the full decoded texture, and the pivot (0.5, 0.5) puts the
                    // sprite's origin at its centre. A 256x128 image gives a 256x128 sprite with
                    // its pivot at pixel (128, 64).
                    return Sprite.Create(spriteImage, new Rect(0, 0, spriteImage.width, spriteImage.height), new Vector2(0.5f, 0.5f));
                }
            }
        }
    }
}
