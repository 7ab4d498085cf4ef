using System.Collections;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>
	/// The screen shown while CocoMainController switches scenes: TransitionInAsync covers the old
	/// scene before it is unloaded, TransitionOutAsync uncovers the new one. It is shown during the
	/// switch and hidden after.
	/// </summary>
	public class CocoSceneTransitionBase : MonoBehaviour
	{
		public virtual IEnumerator TransitionInAsync()
		{
			yield break;
		}

		public virtual IEnumerator TransitionOutAsync()
		{
			yield break;
		}
	}
}
