// Stand-in for the Unity engine, not the engine itself: a texture reads its size from the PNG or
// JPEG header and keeps the bytes; nothing is decoded or drawn.
namespace UnityEngine
{
    public class Texture2D : Object
    {
        private byte[] data;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }

        public int height { get; private set; }

        /// <summary>
        /// Takes the width and height from a PNG or JPEG header; false for any other data.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                // The IHDR chunk follows the 8-byte signature, with width and height at 16 and 20.
                width = ReadBigEndian(data, 16, 4);
                height = ReadBigEndian(data, 20, 4);
            }
            else if (!LoadJpegSize(data))
            {
                return false;
            }

            this.data = data;

            return true;
        }

        /// <summary>
        /// Walks the JPEG segments to the start-of-frame marker, which holds height then width.
        /// </summary>
        private bool LoadJpegSize(byte[] data)
        {
            if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
            {
                return false;
            }

            for (int i = 2; i + 9 <= data.Length && data[i] == 0xFF; i += 2 + ReadBigEndian(data, i + 2, 2))
            {
                byte marker = data[i + 1];

                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    height = ReadBigEndian(data, i + 5, 2);
                    width = ReadBigEndian(data, i + 7, 2);

                    return true;
                }
            }

            return false;
        }

        private static int ReadBigEndian(byte[] data, int start, int length)
        {
            int value = 0;

            for (int i = start; i < start + length; i++)
            {
                value = (value << 8) | data[i];
            }

            return value;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; }

        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot };
        }
    }
}
