/*
 * Drives one skill-choice button in the skill settings panel. heroID 1 to 6 refers to a hero in
 * HeroPool, whose selected skill and artifact level are read. heroID 7 is the pet in ChongWuPool,
 * whose only choice is whether auto-release is on or off. Every frame the button re-reads the
 * selection, shows or hides its highlight frame, and sets its label and whether it can be clicked.
 * A change made through SetJiNengXuanZe therefore appears on the next Update without any extra
 * refresh call.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiNengXuanZeAnNiu : MonoBehaviour
{
    public GameObject UI_JiNengSheZhiGO;

    public int heroID;

    public int jiNengID;

    int shenQiLevel;

    private int jiNengXuanZe;

    GameObject xuanZeKuangGO;

    Button myButton;

    string jiNengName;

    Text jinengText;

    void Start()
    {
        xuanZeKuangGO = gameObject.transform.Find("XuanZe").gameObject;

        myButton = gameObject.GetComponent<Button>();

        jinengText = gameObject.transform.Find("Text").GetComponent<Text>();

        GetJiNengXuanZe();

        PanDuanXuanZe();

        PanDuanButton();
    }

    /// <summary>
    /// 获取技能ID
    /// </summary>
    void GetJiNengXuanZe()
    {
        if (heroID != 7)
        {
            // Heroes are looked up at heroID − 1. jiNengID 0 is the manual/auto slot and never
            // indexes hero.JiNeng; slots 1 and up read hero.JiNeng[jiNengID − 1].
            Heros hero = HeroPool.Instens.SuoYouHero[heroID - 1];

            jiNengXuanZe = hero.JiNengXuanZe;

            shenQiLevel = ZhuangBeiPool.Instens.ShenQi[heroID-1].ShenQiLevel;

            if (jiNengID == 0)
            {
                jiNengName = "自动";
            }
            else
            {
                jiNengName = GetJiNengXinXi.Instens().JiNengName(hero.JiNeng[jiNengID - 1]);
            }
        }
        else
        {
            jiNengName = "自动";
        }
    }

    /// <summary>
    /// 判断技能选择
    /// </summary>
    void PanDuanXuanZe()
    {
        if(heroID==7)
        {
            // For the pet, slot 0 matches auto-release off and slot 1 matches it on. For example,
            // IsZiDongShiFang true gives 1, so the button with jiNengID 1 is highlighted.
            int IsZiDong = ChongWuPool.Instens.IsZiDongShiFang ? 1 : 0;

            if(jiNengID== IsZiDong)
            {
                xuanZeKuangGO.SetActive(true);
            }
            else
            {
                xuanZeKuangGO.SetActive(false);
            }
        }
        else
        if (jiNengID == jiNengXuanZe)
        {
            xuanZeKuangGO.SetActive(true);
        }
        else
        {
            xuanZeKuangGO.SetActive(false);
        }
    }

    /// <summary>
    /// 判断技能按钮是否可用，神器0级时技能2不可用
    /// </summary>
    void PanDuanButton()
    {
        // Slot 0 returns before the artifact check, so it stays clickable and labelled 手动 whatever
        // the artifact level is.
        if (jiNengID == 0)
        {
            myButton.interactable = true;

            jinengText.text = "手动";

            return;
        }

        // Skill 2 stays locked and shown as ??? until the hero's artifact (ShenQi) level is above
        // 0.
        if (jiNengID == 2 && shenQiLevel == 0)
        {
            myButton.interactable = false;

            jinengText.text = "???";
        }
        else
        {
            myButton.interactable = true;

            jinengText.text = jiNengName;
        }
    }

    /// <summary>
    /// 按钮方法，技能选择
    /// </summary>
    public void SetJiNengXuanZe(int j)
    {

        if (heroID == 7)
        {
            // Any j other than 0 turns the pet's auto-release on.
            if(j==0)
            {
                ChongWuPool.Instens.SetZiDong(false);
            }
            else
            {
                ChongWuPool.Instens.SetZiDong(true);
            }
        }
        else
        {
            HeroPool.Instens.SuoYouHero[heroID - 1].SetJiNengXuanZe(j);
        }
            
    }

    /// <summary>
    /// 关闭技能设置界面
    /// </summary>
    public void CloseJiNengSheZhi()
    {
        UI_JiNengSheZhiGO.SetActive(false);

        // Setting timeScale back to 1 resumes scaled time for animations, physics and any code
        // that uses deltaTime.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Order matters here: GetJiNengXuanZe refreshes jiNengXuanZe, shenQiLevel and jiNengName
    /// before the two display checks read them.
    /// </summary>
    void Update()
    {
        GetJiNengXuanZe();

        PanDuanXuanZe();

        PanDuanButton();
    }
}
