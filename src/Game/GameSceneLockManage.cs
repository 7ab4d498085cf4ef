namespace Game
{
    /// <summary>The locked scene's store item that the scene-lock popup's mini store opens on.</summary>
    public static class GameSceneLockManage
    {
        public static TallenorStoreID OpenMiniStoreID = TallenorStoreID.None;
    }
}
