using UnityEngine;

namespace Game
{
    /// <summary>A sticker placed on the cover photo: its sprite name (under Stickers/), place, size and rotation.</summary>
    public class ContestStickerSaveInfo
    {
        public string fileName;
        public Vector3 postion;
        public Vector2 size;
        public Vector3 rotation;
    }
}
