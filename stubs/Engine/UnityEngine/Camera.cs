// Stands in for UnityEngine.Camera: nothing is drawn. It maps screen points as an orthographic
// camera showing one world unit per pixel, the screen's lower-left corner at the camera's position.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// The layers the camera sees, one bit a layer: all.
        /// </summary>
        public int cullingMask
        {
            get { return -1; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 origin = transform.position;
            return new Vector3(origin.x + position.x, origin.y + position.y, position.z);
        }
    }
}
