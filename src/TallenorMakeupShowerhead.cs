/*
 * Wraps a water particle system. ShowerStart and ShowerEnd play and stop it, together with a
 * looping water sound on this object. Each particle collision is reduced to an axis-aligned box
 * around the reported hit points, which is passed to OnShowerCollision.
 */
using ZenmeNia;
using UnityEngine;

public class TallenorMakeupShowerhead : MonoBehaviour {

    /// <summary>
    /// 传ParticleCollider的包围盒过来
    /// </summary>
    public System.Action<Bounds> OnShowerCollision;

    private ParticleSystem m_WaterParticle;
    private ParticleSystem WaterParticle {
        get {
            if(m_WaterParticle == null) {
                m_WaterParticle = GetComponent<ParticleSystem>();
            }
            return m_WaterParticle;
        }
    }

    /// <summary>
    /// IsAlive stays true after Stop while drops remain, so this reads true until the last particle
    /// dies.
    /// </summary>
    public bool ShowerIsRunning { get { return WaterParticle.IsAlive(); } }
    ParticleCollisionEvent[] mCollisionEvents = new ParticleCollisionEvent[16];

    /// <summary>
    /// 开启淋浴喷头
    /// </summary>
    public void ShowerStart() {
        WaterParticle.Play();
        CocoAudio.PlayOnTarget(gameObject, "sound_effect/hair_02_water", true);
    }

    public void ShowerEnd() {
        WaterParticle.Stop();
        CocoAudio.StopOnTarget(gameObject);
    }

    private void OnParticleCollision(GameObject pOther) {
        int eventSize = WaterParticle.GetSafeCollisionEventSize();
        // The buffer starts at 16 and only grows to the size Unity reports as safe; it never
        // shrinks.
        if(mCollisionEvents.Length < eventSize) {
            mCollisionEvents = new ParticleCollisionEvent[eventSize];
        }
        int safeLength = WaterParticle.GetCollisionEvents(pOther, mCollisionEvents);

        // The first event seeds both corners, so the loop starts at index 1.
        Vector3 intersection = mCollisionEvents[0].intersection;
        Vector3 min = intersection;
        Vector3 max = intersection;
        for(int i = 1; i < safeLength; ++i) {
            intersection = mCollisionEvents[i].intersection;
            if(intersection.x < min.x) {
                min.x = intersection.x;
            }
            if(intersection.y < min.y) {
                min.y = intersection.y;
            }
            if(intersection.z < min.z) {
                min.z = intersection.z;
            }
            if(intersection.x > max.x) {
                max.x = intersection.x;
            }
            if(intersection.y > max.y) {
                max.y = intersection.y;
            }
            if(intersection.z > max.z) {
                max.z = intersection.z;
            }
        }
        Vector3 center = (min + max) / 2;
        // Min minus max is negative on spread axes, and Abs turns it into a size. For min (0,1,2)
        // and max (2,3,2), the center is (1,2,2) and the size is (2,2,0).
        Vector3 size = min - max;
        size.x = Mathf.Abs(size.x);
        size.y = Mathf.Abs(size.y);
        size.z = Mathf.Abs(size.z);
        Bounds bounds = new Bounds(center, size);
        if(OnShowerCollision != null) {
            OnShowerCollision(bounds);
        }
    }
}
