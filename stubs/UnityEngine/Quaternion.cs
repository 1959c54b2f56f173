// Stand-in for Unity's Quaternion (not the real engine): only holds Euler angles, no rotation maths.
namespace UnityEngine
{
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { eulerAngles = euler };
        }
    }
}
