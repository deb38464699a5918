// Stand-in for the game, not the game itself: its content database, factions, unit blueprints and
// units only hold values; the game's own logic is not here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Landfall.TABS
{
    /// <summary>
    /// The game's content; the host fills it, and the mod's tools register new content in it.
    /// </summary>
    public class LandfallUnitDatabase
    {
        private static readonly LandfallUnitDatabase database = new LandfallUnitDatabase();

        public List<UnitBlueprint> blueprints = new List<UnitBlueprint>();

        public List<Faction> factions = new List<Faction>();

        public List<GameObject> unitBases = new List<GameObject>();

        public List<GameObject> weapons = new List<GameObject>();

        public List<GameObject> projectiles = new List<GameObject>();

        public List<GameObject> combatMoves = new List<GameObject>();

        public List<GameObject> clothes = new List<GameObject>();

        public List<GameObject> effects = new List<GameObject>();

        public List<GameObject> explosions = new List<GameObject>();

        public static LandfallUnitDatabase GetDatabase()
        {
            return database;
        }
    }

    [Serializable]
    public class DatabaseEntity
    {
        public string Name;

        public Sprite SpriteIcon;
    }

    public class Faction : ScriptableObject
    {
        public UnitBlueprint[] units;

        public Sprite icon;

        public int index;

        public bool m_displayFaction;

        public FactionCatagory m_FactionCatagory;

        public enum FactionCatagory
        {
            Normal,
            Custom,
            ModFaction
        }
    }

    public class UnitBlueprint : ScriptableObject
    {
        public DatabaseEntity Entity = new DatabaseEntity();

        public int cost;

        public float health = 100f;

        public float sizeMultiplier = 1f;

        public float minSizeRandom;

        public float maxSizeRandom;

        public float movementSpeedMuiltiplier = 1f;

        public bool holdinigWithTwoHands;

        public GameObject UnitBase;

        public GameObject LeftWeapon;

        public GameObject RightWeapon;

        public GameObject[] m_props;

        public GameObject[] objectsToSpawnAsChildren;

        // The mod reaches these private fields by name through s.SetField.
#pragma warning disable CS0169
        private string vocalRef;

        private string deathRef;

        private string footRef;

        private float voicePitch;

        private UnitBlueprint[] Riders;
#pragma warning restore CS0169
    }

    public class Unit : MonoBehaviour
    {
        public DatabaseEntity Entity = new DatabaseEntity();

        public UnitData data = new UnitData();

        public float targetingPriorityMultiplier;
    }

    [Serializable]
    public class UnitData
    {
        public bool takeFallDamage = true;

        public bool canFall = true;
    }

    public class EyeSpawner : MonoBehaviour
    {
        public GameObject eyeObject;

        public bool randomizeEyes = true;
    }

    public class RigidbodyHolder : MonoBehaviour
    {
        public bool randomizeRigidbodySizes = true;
    }

    public class MountPos : MonoBehaviour
    {
        public MountType mountType;

        public bool neverLetGo;

        public bool removeArmColliders;

        public float dropMountWithinRange;

        public bool EnableCollision;

        public bool inheritVelocity;

        public enum MountType
        {
            Dynamic,
            Static
        }
    }

    public class CharacterItem : MonoBehaviour
    {
    }

    public class TeamColor : MonoBehaviour
    {
    }

    public class HoldingHandler : MonoBehaviour
    {
        public enum HandType
        {
            Right,
            Left
        }
    }

    public enum Team
    {
        Red,
        Blue
    }
}
