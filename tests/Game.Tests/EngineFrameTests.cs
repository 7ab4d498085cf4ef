using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The first commit's GameStarMoveView follows its target each frame through the engine stand-in's loop.
    public class EngineFrameTests
    {
        [Fact]
        public void StarFollowsTargetLocalXYEachFrame()
        {
            EngineHost.Reset();
            var target = new GameObject("target");
            target.transform.localPosition = new Vector3(3, 4, 5);
            var star = new GameObject("star").AddComponent<GameStarMoveView>();
            star.targetTrans = target.transform;

            EngineHost.Step();
            Assert.Equal(new Vector3(3, 4, 0), star.transform.localPosition);

            target.transform.localPosition = new Vector3(-1, 2, 9);
            EngineHost.Step();
            Assert.Equal(new Vector3(-1, 2, 0), star.transform.localPosition);

            Object.Destroy(target);
            EngineHost.Step();
            Assert.True(star.targetTrans == null);
        }
    }
}
