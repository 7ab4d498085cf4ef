/*
 * Animates hearts flying to a target on the win popup and sets the gift box sprite. Init stores a
 * score and starts FlyHeart, which spawns hearts 0.2 s apart until the score is used up. Each
 * heart gets a random size and curve, plays a pop sound and is destroyed on arrival. AddListeners
 * picks the box sprite from the record model's previous level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TabTale;
using ZenmeNia;
using UnityEngine;
using UnityEngine.UI;
using Game;

public class DateGameWinPopupHeartControl : GameView
{
    [Inject]
    public global::Game.GameRecordStateModel StateModel { get; set; }

    [SerializeField]
    private Transform m_HeartRoot;

    [SerializeField]
    private Transform m_Target;

    [SerializeField]
    private Transform m_TargetMiddle001;

    [SerializeField]
    private Transform m_TargetMiddle002;

    [SerializeField]
    private Transform m_TargetMiddle003;

    [SerializeField]
    private Transform m_TargetMiddle004;

    [SerializeField]
    private Transform m_TargetMiddle005;

    [SerializeField]
    private Transform m_TargetMiddle006;

    [SerializeField]
    private Image m_GiftBoxImage;

    private float m_MoveTime = 0.5f;

    /// <summary>
    /// Score left for FlyHeart to use up in steps; it can end below zero.
    /// </summary>
    private int _Score;

    protected override void AddListeners()
    {
        base.AddListeners();
        SetGiftBoxSprite();
    }

    public void Init(int tScore)
    {
        _Score = tScore;
        StartCoroutine(FlyHeart());
    }

    void CreatHeart()
    {
        GameObject tGo = CocoLoad.Instantiate("winpopupheart", m_HeartRoot, CocoLoad.TransStayOption.Non);


        tGo.transform.localPosition = Vector3.zero;
        // Each heart gets a random scale between 0.6 and 1.
        tGo.transform.localScale = Vector3.one * UnityEngine.Random.Range(0.6f, 1f);
        float tMiddle001X = Mathf.Lerp(m_TargetMiddle001.position.x, m_TargetMiddle002.position.x, UnityEngine.Random.value);
        float tMiddle001Y = Mathf.Lerp(m_TargetMiddle001.position.y, m_TargetMiddle002.position.y, UnityEngine.Random.value);
        Vector3 tMiddle001 = new Vector3(tMiddle001X, tMiddle001Y, m_TargetMiddle001.position.z);

        Vector3 tMiddle002X = Vector3.Lerp(m_TargetMiddle003.position, m_TargetMiddle004.position, UnityEngine.Random.value);
        Vector3 tMiddle002Y = Vector3.Lerp(m_TargetMiddle005.position, m_TargetMiddle006.position, UnityEngine.Random.value);
        Vector3 startPos = tGo.transform.position;
        Vector3 tagetPos = m_Target.transform.position;
        List<Vector3> tPath = new List<Vector3>(){ startPos, tMiddle002X , tMiddle002X, tMiddle001 };
        // The path that is played runs from the spawn point through a random point between markers
        // 005 and 006 to m_Target.
        List<Vector3> tPath2 = new List<Vector3>() { startPos, tMiddle002Y, tMiddle002Y, tagetPos };
        CocoAudio.PlayOnTarget(tGo, "sound_effect/pop", false);
        // The flight lasts 0.7 s, and the heart is destroyed when it ends.
        LeanTween.move(tGo, tPath2.ToArray(), 0.7f).setOnComplete(()=> 
        {
            Destroy(tGo);
        });
    }

    IEnumerator FlyHeart()
    {
        // The step is a seventh of the score, at least 1, so about seven hearts spawn: 35 gives 7
        // and 36 gives 8, a score of 6 steps by 1 and gives 6, and zero gives none.
        int tCount = Mathf.Max(1, _Score / 7);
        while (_Score > 0)
        {
            _Score -= tCount;
            CreatHeart();
            yield return new WaitForSeconds(0.2f);
        }
    }

    void SetGiftBoxSprite()
    {
        // Chooses between two sprite assets by whether the record model's previous level counts as
        // a gold gift.
        string tPrefabName = CupidLevelControl.GetInstance().IsGoldGift(StateModel.PreLevel) ? "Gift_01" : "gift_red";

        // If no image is assigned, the sprite is not loaded at all.
        if (m_GiftBoxImage != null)
        {
            m_GiftBoxImage.sprite = CocoLoad.InstantiateOrCreateAssets<Sprite>(tPrefabName);
        }     
    }
}
