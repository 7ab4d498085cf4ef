using UnityEngine;

public class ParticleAutoDestory : MonoBehaviour {
    private ParticleSystem effect;
    // Use this for initialization
    void Start () {
		if (effect == null) {
            effect = gameObject.GetComponent<ParticleSystem>();
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (effect == null) {
            return;
        }
		// Removes the object once the system has stopped playing or has no live particles left.
		if(!effect.IsAlive() || !effect.isPlaying)//粒子死了
        {
            Destroy(gameObject);
        }
    }
}
