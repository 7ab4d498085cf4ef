using System.Collections;

namespace ZenmeNia
{
	/// <summary>Waits for coroutines.</summary>
	public static class TallenorWait
	{
		/// <summary>Yield this in a coroutine to wait the given number of frames.</summary>
		public static IEnumerator WaitForFrame(int frames)
		{
			for (int i = 0; i < frames; i++)
				yield return null;
		}
	}
}
