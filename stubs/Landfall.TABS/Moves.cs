// Stand-in for the game, not the game itself: combat moves and their parts only hold the values
// that the mod reads or sets; nothing moves, spawns or explodes.
using System;
using UnityEngine;

namespace Landfall.TABS
{
    public class DodgeMove : MonoBehaviour
    {
        public float animationSpeed;

        public float forceMultiplier;

        public float maxRange;

        public float minRange;

        public bool usedAsMovement;

        public CombatMoveDataInstance[] moves;
    }

    [Serializable]
    public class CombatMoveDataInstance
    {
        public bool includeWeapons;

        public ForceDirection forceDirection;

        public RigidBodyToMove rigidbodyToMove;

        public enum ForceDirection
        {
            Up,
            GroundLookDirForward
        }

        public enum RigidBodyToMove
        {
            Hip,
            Spine
        }
    }

    public class BlockMove : MonoBehaviour
    {
    }

    public class SpawnObject : MonoBehaviour
    {
        public GameObject objectToSpawn;
    }

    public class Cost : MonoBehaviour
    {
    }

    public class Wings : MonoBehaviour
    {
    }

    public class ReaperWings : MonoBehaviour
    {
    }

    public class UnitSpawner : MonoBehaviour
    {
        public UnitBlueprint unitBlueprint;

        public bool useHealthOfRootForAmount = true;
    }

    public class ConditionalEvent : MonoBehaviour
    {
        public Event[] events;

        public bool ignorePossession;

        public bool controllableByPlayer;

        [Serializable]
        public class Event
        {
            public float delay;

            public EventCondition[] conditions;
        }
    }

    [Serializable]
    public class EventCondition
    {
        public float value;

        public bool ignoreInPossession;

        public ValueType valueType;

        public ConditionType conditionType;

        public enum ValueType
        {
            Percentage,
            Value
        }

        public enum ConditionType
        {
            HealthBelow,
            MaxHealthBelow
        }
    }

    public class Cooldown : MonoBehaviour
    {
        public float cooldown;
    }

    public class Explosion : MonoBehaviour
    {
        public float damage;

        public float force;

        public float radius;

        public ForceDirection forceDirection;

        public enum ForceDirection
        {
            Out,
            Center
        }
    }

    public class AddObjectEffect : MonoBehaviour
    {
        public UnitEffectBase EffectPrefab;
    }

    public class AddMeleeCopy : MonoBehaviour
    {
        public GameObject poof;
    }

    public class Riposte : MonoBehaviour
    {
        public float secondsTilAttack;
    }
}
