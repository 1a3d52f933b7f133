/*
 * Animates an upgrade hint. At Start it caches references, then sets min to the smallest of the
 * first hero's NeedExp and every value in shuZu. Each frame it fires TiShi_ShengJi when the
 * player's EXP reaches min, and TiShi_XiaoShi otherwise.
 */
using UnityEngine;

public class UpgradePrompt : MonoBehaviour {

    private GameManager gameManager;
    private UP_Tap tapUp01;
    private Heros hero01;
    private Heros hero02;
    private Heros hero03;
    private Heros hero04;
    private Heros hero05;
    private Heros hero06;

    public GameObject gameManagerGo;
    public GameObject dianJi01;

    private Animator animator;

    // Use this for initialization
    void Start()
    {
        Init();

        SetShuZu();
    }
    void Init()
    {
        gameManager = gameManagerGo.GetComponent<GameManager>();
        tapUp01 = dianJi01.GetComponent<UP_Tap>();

        // HeroPool must already hold at least six heroes when Start runs, otherwise these indexes
        // throw.
        hero01 = HeroPool.Instens.SuoYouHero[0];
        hero02 = HeroPool.Instens.SuoYouHero[1];
        hero03 = HeroPool.Instens.SuoYouHero[2];
        hero04 = HeroPool.Instens.SuoYouHero[3];
        hero05 = HeroPool.Instens.SuoYouHero[4];
        hero06 = HeroPool.Instens.SuoYouHero[5];

        animator = gameObject.GetComponent<Animator>();
    }

    //放到数组中，以便比较
    public long[] shuZu;

    public void SetShuZu()
    {
        GetMin();
    }

    //取最小值
    public long min;

    public void GetMin()
    {
        // min starts from hero 0's NeedExp, so an empty shuZu leaves it at that value. It is
        // computed once, so later changes need another GetMin call.
        min = HeroPool.Instens.SuoYouHero[0].NeedExp;
        for (int i = 0; i < shuZu.Length; ++i)
        {
            if (shuZu[i] < min)
            {
                min = shuZu[i];
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        //判断到最小值，就触发AniMator

        if (PlayerDataModel.GetInstance().EXP >= min)
        {
            // One of the two triggers is set on every frame, not only when the comparison changes.
            animator.SetTrigger("TiShi_ShengJi");
        }
        else
        {
            animator.SetTrigger("TiShi_XiaoShi");
        }


    }
}
