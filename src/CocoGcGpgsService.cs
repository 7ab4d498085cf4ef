/*
 * Gates the platform social service (sign-in, leaderboards, achievements) behind an age prompt and
 * an audience check. ShowAgeGatePopup authenticates at once when an age is already stored in the
 * record state. Otherwise it opens one modal popup and authenticates after the popup finishes
 * closing. Authentication is skipped for children audience modes; otherwise it hooks the service's
 * authenticate event and calls Init. Score and progress calls turn config names into ids and pass
 * them to the injected social service.
 */
using UnityEngine;
using System;
using TabTale;
using System.Collections.Generic;
using TabTale.Plugins.PSDK;
using Game;

public class CocoGcGpgsService : GameView
{
	public CocoGcGpgsService() { }

	[Inject] public Game.GameRecordStateModel recordStateModel {get; set;}
	[Inject] public IModalityManager modalityManager { get; set; }
	[Inject] public ISocialService socialService { get; set; }
	[Inject] public NetworkCheck networkCheck { get; set; }
	[Inject] public LeaderboardConfigModel leaderboardConfigModel { get; set; }
	[Inject] public RequestShowLeaderboardSignal showLeaderboardSignal { get; set; }
	[Inject] public AchievementsConfigModel achieveConfigModel { get; set; }
	[Inject] public RequestShowAchievementsSignal showAchievementsSignal { get; set; }

	//Pop-up assets
	private const string ageGatePopupPath = "GameAgeGatePopup";
	private const string ageGateAgeKey = "GameAgeGateAgeKey";
	private bool processingAgeGate = false;
	private IModalHandle ageGateModalHandle = null;

	/// <summary>
	/// Backing field for Instance, which builds a GameObject on first access and marks it
	/// DontDestroyOnLoad so it survives scene loads; OnDestroy clears the field so a later access
	/// builds a fresh object.
	/// </summary>
	static CocoGcGpgsService instance = null;
	public static CocoGcGpgsService Instance
	{
		get
		{
			if (instance == null)
			{
				var goObj = new GameObject ("CocoGcGpgsService");
				instance = goObj.AddComponent<CocoGcGpgsService> ();
				UnityEngine.Object.DontDestroyOnLoad (goObj);
			}
			return instance;
		}
	}

	protected override void OnRegister()
	{
		base.OnRegister ();
		// Lets the injected signal open the achievements screen; OnUnRegister removes the same
		// handler, so the two must stay paired.
		showAchievementsSignal.AddListener (ShowAchievements);
	}

	protected override void OnUnRegister()
	{
		showAchievementsSignal.RemoveListener (ShowAchievements);
		base.OnUnRegister();
	}

	protected override void OnDestroy()
	{
		instance = null;
		base.OnDestroy ();
	}

	#region Age-Gate Popup
	public void ShowAgeGatePopup()
	{
		// Once any age has been stored, the popup is never shown again and sign-in starts
		// directly.
		if (AgeGateAgeSelected)
		{
			AuthenticateGcGpgs ();
			return;
		}
		// Keeps a second popup from stacking while one is open; OnAgeGatePopupClose resets the
		// flag.
		if (processingAgeGate)
			return;
		processingAgeGate = true;
		ageGateModalHandle = modalityManager.Add(new AppModalHandle(ageGatePopupPath, IModalMaskType.NonMasked), true, false);
		ageGateModalHandle.CloseCompleteEvent += OnAgeGatePopupClose;
	}

	/// <summary>
	/// Authenticates on close whatever happened in the popup, then unhooks itself and drops the
	/// handle so the next ShowAgeGatePopup starts clean.
	/// </summary>
	private void OnAgeGatePopupClose(IModalHandle pHandle)
	{
		AuthenticateGcGpgs ();
		processingAgeGate = false;
		ageGateModalHandle.CloseCompleteEvent -= OnAgeGatePopupClose;
		ageGateModalHandle = null;
	}

	public void SetAgeGateAge(int pAge)
	{
		var data = new Dictionary<string, object> ();
		data.Add ("Age", pAge);
		// AgeGateAgeSelected checks only that this key exists, not the stored age.
		recordStateModel.SetData (ageGateAgeKey, pAge);
	}

	public bool AgeGateAgeSelected {
		get { return recordStateModel.HasKey (ageGateAgeKey); }
	}
	#endregion

	#region Logic
	/// <summary>
	/// False only for the CHILDREN and MIXED_CHILDREN audience modes; every other mode allows the
	/// social features.
	/// </summary>
	public bool IsGcGpgsAllowed {
		get {
			var audience = PSDKMgr.Instance.GetAudience ();
			if(audience.GetAudienceMode() == PSDKAudienceMode.CHILDREN || audience.GetAudienceMode() == PSDKAudienceMode.MIXED_CHILDREN)
				return false;
			return true;
		}
	}

	public void AuthenticateGcGpgs()
	{
		if (!IsGcGpgsAllowed)
			return;
		
		Debug.LogError("Initialize social service");
		socialService.onAuthenticateEvent += onAuthenticateEvent;
		Debug.LogError("SocialService.Init");
		socialService.Init();
	}

	private void onAuthenticateEvent(bool success)
	{
		Debug.LogError("onAuthenticateEvent " + success);
		if (success) {
		}
	}

	public bool IsGcGpgsReady {
		get {
			bool val = socialService.IsAuthenticated;
			return val;
		}
	}

	public void ShowLeaderboard()
	{
		socialService.ShowLeaderboard ();
	}

	public void ShowAchievements()
	{
		socialService.ShowAchievements ();
	}

	/// <summary>
	/// Resolves the id through the leaderboard config, then reports through the id overload.
	/// </summary>
	public void SetLeaderboardScoreByName(string pLeaderboardName, int pScore)
	{
		string leaderboardId = leaderboardConfigModel.GetLeaderboardId(pLeaderboardName);
		SetLeaderboardScoreById( leaderboardId, pScore );
	}

	public void SetLeaderboardScoreById(string pLeaderboardId, int pScore)
	{
		socialService.SetPlayerScore (pLeaderboardId, pScore);
	}

	/// <summary>
	/// Progress defaults to 100 when omitted; the name is resolved through the achievement config
	/// before reporting.
	/// </summary>
	public void SetAchievementProgressByName(string pAchievemenName, int pProgress = 100)
	{
		string achievementId = achieveConfigModel.GetAchievementId(pAchievemenName);
		this.SetAchievementProgressById( achievementId, pProgress );
    }

    public void SetAchievementProgressById(string pAchievemenId, int pProgress)
    {
        socialService.ReportProgress(pAchievemenId, pProgress);
    }
    #endregion
}
