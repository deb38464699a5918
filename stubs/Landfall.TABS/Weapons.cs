// Stand-in for the game, not the game itself: weapons, projectiles and unit effects only hold the
// values that the mod reads or sets; nothing fights.
using UnityEngine;

namespace Landfall.TABS
{
    public class MeleeWeapon : MonoBehaviour
    {
        public float maxRange;

        public float internalCooldown;

        public float curveForce;

        public bool canDealDamageOutSideOfSwing;

        public Vector3 swingDirection;
    }

    public class RangeWeapon : MonoBehaviour
    {
        public float maxRange;

        public float internalCooldown;

        public float charge;

        public GameObject ObjectToSpawn;

        public UnitBlueprint unitToSpawn;
    }

    public class CollisionWeapon : MonoBehaviour
    {
        public float damage;

        public float onImpactForce;

        public bool ignoreTeamMates;

        public bool hitFasterAfterDealDamage;
    }

    public class Holdable : MonoBehaviour
    {
        public object hl;

        public object holdableData;

        public object holderData;

        public object holdingHandler;

        public object holdingVariationCurve;

        public object jointData;

        public object moveTo;

        public object pidData;

        public object rig;
    }

    public class MeleeWeaponStick : MonoBehaviour
    {
        public float breakForce;

        public object joint;

        public object stickEvent;

        public object otherRigidbody;

        public float downwardsForceOnStuckRig;

        public float fixPositionAmount;

        public bool hardStick;

        public bool onlyOtherTeam;

        public float time;

        public bool walkBackwardsWhenStuck;
    }

    public class StickPosition : MonoBehaviour
    {
        public bool lockRotation;

        public float radius;
    }

    public class MeleeWeaponAddEffect : MonoBehaviour
    {
        public UnitEffectBase EffectPrefab;
    }

    public class MeleeWeaponCopySelf : MonoBehaviour
    {
        public bool isRanged;

        public float triggerChance;

        public float copyDuration;

        public bool useParentTransform;

        public GameObject poof;
    }

    public class UnitEffectBase : MonoBehaviour
    {
    }

    public class DamageOverTimeEffect : UnitEffectBase
    {
        public Color color;
    }

    public class ProjectileHit : MonoBehaviour
    {
        public float damage;

        public float force;

        public bool ignoreTeamMates;

        public bool stopAditionalHitsOnArmor;

        public bool destroyOnRefect;
    }

    public class RemoveAfterSeconds : MonoBehaviour
    {
        public float seconds;
    }

    public class Compensation : MonoBehaviour
    {
        public float rangePow;

        public float velocityPrediction;

        public float upwardsRangeCompensation;

        public float positionPredictionAmount;
    }

    public class MoveTransform : MonoBehaviour
    {
        public float gravity;

        public bool rotationFollowVelocity;
    }

    public class LightCurve : MonoBehaviour
    {
        public AnimationCurve curve;
    }
}
