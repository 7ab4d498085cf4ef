using UnityEngine;

namespace Game
{
    /// <summary>Transform helpers.</summary>
    public static class CommonTransform
    {
        /// <summary>Back to the parent's origin: no offset, no rotation, unit scale.</summary>
        public static void SetTransformZero(Transform transform)
        {
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
        }

        /// <summary>The first descendant of the object with the name (depth first), or null.</summary>
        public static Transform GetChild(GameObject root, string name)
        {
            foreach (Transform child in root.GetComponentsInChildren<Transform>(true))
            {
                if (child != root.transform && child.name == name)
                {
                    return child;
                }
            }
            return null;
        }
    }
}
