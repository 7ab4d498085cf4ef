using TabTale;

namespace ZenmeNia
{
	/// <summary>What CocoMainController.popManager offers beyond the modality manager's Add.</summary>
	public static class CocoModalityExtensions
	{
		/// <summary>Closes every open popup, the top one first.</summary>
		public static void CloseAllModals(this IModalityManager manager)
		{
			ModalityManager modality = manager as ModalityManager;
			if (modality == null)
				return;
			for (int i = modality.Open.Count - 1; i >= 0; i--)
			{
				if (i < modality.Open.Count)
					modality.Open[i].Close();
			}
		}
	}
}
