using TabTale;

/// <summary>
/// The achievements popup that ViewAchievementsPopup's "showachievement" opens by name: once shown it
/// hands the request to show the achievements to the social service (RequestShowAchievementsSignal,
/// which CocoGcGpgsService answers); its close button and the back key close it.
/// </summary>
public class AchievementPopup : CommonGenericPopup
{
	[Inject]
	public RequestShowAchievementsSignal showAchievementsSignal { get; set; }

	protected override void OnShowFinished()
	{
		base.OnShowFinished();
		showAchievementsSignal.Dispatch();
	}
}
