// Stand-in for the Unity engine, not the engine itself: the colour and vector values that the mod
// writes, with only the constructors and operators it calls.
namespace UnityEngine
{
    public struct Color
    {
        public static readonly Color cyan = new Color(0f, 1f, 1f);

        public float r;

        public float g;

        public float b;

        public float a;

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Color32
    {
        public byte r;

        public byte g;

        public byte b;

        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// Unity also converts a Color to a Color32 implicitly; this stub has only this direction.
        /// </summary>
        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public struct Vector2
    {
        public float x;

        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public static readonly Vector3 forward = new Vector3(0f, 0f, 1f);

        public float x;

        public float y;

        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Unity also defines float * Vector3; this stub has only this operand order.
        /// </summary>
        public static Vector3 operator *(Vector3 v, float d)
        {
            return new Vector3(v.x * d, v.y * d, v.z * d);
        }
    }

    public struct Rect
    {
        public float x;

        public float y;

        public float width;

        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
