// Stand-in for the Unity engine, not the engine itself: renderers, materials, particles and lights
// only hold the values that the mod sets; nothing is drawn.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;

        public Material[] materials = new Material[0];

        public bool receiveShadows = true;

        public bool allowOcclusionWhenDynamic = true;

        public MotionVectorGenerationMode motionVectorGenerationMode;

        public int rendererPriority;

        public float shadowBias;

        /// <summary>
        /// The first material; a renderer without one is given a new one, as the engine does.
        /// </summary>
        public Material material
        {
            get
            {
                if (materials.Length == 0)
                {
                    materials = new Material[] { new Material() };
                }

                return materials[0];
            }
        }

        /// <summary>
        /// A copied renderer gets its own materials.
        /// </summary>
        internal override Object Clone()
        {
            Renderer copy = (Renderer)base.Clone();

            copy.materials = Array.ConvertAll(materials, mat => (Material)mat.Clone());

            return copy;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public bool autodestruct;

        public bool emitting = true;

        public float time;

        public float startWidth;

        public float endWidth;

        public Color startColor;

        public Color endColor;

        public float minVertexDistance;

        public LineAlignment alignment;
    }

    public class Material : Object
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class ParticleSystem : Component
    {
    }

    public class Light : Behaviour
    {
        public LightType type;

        public float range;

        public Color color;

        public float intensity;
    }

    public class AnimationCurve
    {
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve();
        }
    }

    public enum LightType
    {
        Spot,
        Directional,
        Point
    }

    public enum LineAlignment
    {
        View,
        TransformZ
    }

    public enum MotionVectorGenerationMode
    {
        Camera,
        Object,
        ForceNoMotion
    }
}
