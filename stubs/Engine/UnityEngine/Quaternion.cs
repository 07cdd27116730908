// Stands in for UnityEngine.Quaternion: a rotation, held as its four components.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion(0f, 0f, 0f, 1f);

        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }
}
