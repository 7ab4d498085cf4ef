/*
 * Holds the size, position and lock-state offset of a makeup item background; init is true only
 * when it is built through the two-argument constructor.
 */
using UnityEngine;

namespace Game
{
    public class MakeupItemBGInfo
    {
        public bool init = false;
        public Vector2 size = Vector2.zero;

        public Vector2 position = Vector2.zero;

        public Vector2 lockstatePostion = new Vector3(0, 28);

        public MakeupItemBGInfo() { }

        public MakeupItemBGInfo(Vector2 pSize, Vector2 pPosition)
        {
            init = true;
            size = pSize;
            position = pPosition;
        }
    }
}
