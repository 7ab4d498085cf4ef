/*
 * Builds a fixed 50-row leaderboard and fills a list with copies of a template row. Start
 * generates all the row data first and then hands it to a coroutine, which creates the rows one
 * per frame. Row 1 always carries the current player's role name, and every other row gets a name
 * picked at random from a built-in list. Fan counts fall by a fixed step for each rank.
 */
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using Game;
using strange.extensions.context.api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain record for one generated row; rank and head both take the row's position.
/// </summary>
public class GameRankData
{
    public int m_rank;
    public int m_head;
    public string m_name;
    public int m_fans;
}

public class RankPopup : CommonGenericPopup
{
    [SerializeField]
    private Transform m_parent;
    [SerializeField]
    private RankItem m_template;

    /// <summary>
    /// Created in Start before the coroutine begins, because the coroutine adds to it.
    /// </summary>
    private List<RankItem> m_itemList;
    private GridLayoutGroup m_grid;

    /// <summary>
    /// Random picks can repeat, and the list itself holds some duplicate entries, so two rows may
    /// show the same name.
    /// </summary>
    private string[] GamePlayersName = new string[]
    {
        "Laura", "Amanda", "Georgia", "Tina", "Shakira ", "Mindy", "Madison", "Vanessa", "Jasmine", "Melissa", "Lisa", "Karen", "Lucy",
        "Kate", "Beth", "Jane", "Paula", "Rachel", "Shelly", "Rebecca", "Lumina", "Jordan", "Emma", "Lily", "Gabriella", "Christina",
        "Abby", "Sharon", "Sarine", "Debra", "Candice", "Kelly", "Jessie", "Sam", "Phoebe", "Tara", "Leigh", "Angelina","Joy", "Jennifer",
        "Olivia", "Ava", "Leah", "Emily", "Lee", "Isabella", "Elle", "Mia", "Charlotte", "Amelia", "Riley", "Miley", "Jamie","Sam",
        "Missy", "Giselle", "Cindy", "Aria", "Zoe", "Madelyn", "Chloe", "Adelyn", "Scarlett", "Layla", "Ellie", "Bella", "Elle","Nora",
        "Hannah", "Michelle", "Abigail", "Esther", "Maria", "Eliana", "Grace", "Victoria", "Camilla", "Natalie", "Skyler", "Violet","Charlie",
        "Reagan", "Juliana", "Jordana", "Hazel", "Cora", "Vivian", "Melanie", "Maya", "Sophia", "Luna", "Tiana", "Tanya", "Nancy", "Meryl",
        "Harriet", "Everly", "Beverly", "Gina"
    };

    [Inject]
    public Game.GameGlobalData GameGlobalData { get; set; }

    [Inject]
    public Game.GameRecordStateModel recordStateModuel { get; set; }


    protected override void Start()
    {
        base.Start();

        var records = GetRandomRankList();

        m_itemList = new List<RankItem>();

        StartCoroutine(CrateRankData(records));
    }

    /// <summary>
    /// Creates one row per frame so that building all 50 rows does not stall a single frame. When
    /// no template is assigned, no rows are created.
    /// </summary>
    private IEnumerator CrateRankData(List<GameRankData> list)
    {
        if (m_template != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                var item = CocoLoad.Instantiate<RankItem>(m_template.gameObject, m_parent, CocoLoad.TransStayOption.Local);

                item.SetRank(list[i].m_rank);
                item.SetFans(list[i].m_fans);
                item.SetHead(list[i].m_head);
                item.SetRoleName(list[i].m_name);
                // The clone is activated explicitly, so the template object can stay inactive in
                // the scene.
                item.gameObject.SetActive(true);
                m_itemList.Add(item);
                yield return new WaitForEndOfFrame();
            }
        }
    }

    private List<GameRankData> GetRandomRankList()
    {
        List<GameRankData> list = new List<GameRankData>();

        // Ranks run from 1 to 50 inclusive, so the rank number also serves directly as the
        // head-icon index.
        for (int i = 1; i <= 50; i++)
        {
            GameRankData data = new GameRankData();
            data.m_rank = i;
            data.m_head = i;
            // Each step down the ranking costs 100000 fans: rank 1 gets 4900000, rank 2 gets
            // 4800000, and rank 50 gets 0.
            data.m_fans = (50 - i) * 100000;
            if (i == 1)
            {
                data.m_name = recordStateModuel.GetRoleNameByRoleID(GameGlobalData.CurGameRoleId);
            }
            else
            {
                // Unity's integer Random.Range excludes the upper bound, so any index of the name
                // array can be picked.
                data.m_name = GamePlayersName[Random.Range(0, GamePlayersName.Length)];
            }
            list.Add(data);
        }

        return list;
    }
}
