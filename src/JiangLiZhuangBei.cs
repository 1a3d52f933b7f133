/*
 * Gives levels to one hero's equipment when the object is enabled and shows which badge applies.
 * Init caches the name text and three badge children. It sets the level count from the loaded
 * boss's difficulty and takes the equipment from the pool by heroID and 1-based zhuangBeiID.
 * AddZhuangBeiLevel then labels the item, calls LevelUP and turns on one badge.
 */
using UnityEngine;
using UnityEngine.UI;


public class JiangLiZhuangBei : MonoBehaviour
{
    private Text nameText;

    private GameObject jieSuoGO;

    private GameObject shengJiGO;

    private GameObject levelMaxGO;

    private ZhuangBei zhuangBei;

    public int heroID;

    public int zhuangBeiID;

    public int zhuangBeiGeShu = 1;

    void OnEnable()
    {
        Init();

        AddZhuangBeiLevel();
    }

    public void AddZhuangBeiLevel()
    {
        nameText.text = zhuangBei.ZhuangBeiName + "+" + zhuangBeiGeShu.ToString();

        zhuangBei.LevelUP(zhuangBeiGeShu);

        // After LevelUP, level 1 shows the unlock badge, LevelMax shows the max badge and any
        // other level shows the upgrade badge. This method only turns badges on and never turns
        // them off.
        if (zhuangBei.Level == 1)
        {
            jieSuoGO.SetActive(true);
        }
        else if (zhuangBei.Level == zhuangBei.LevelMax)
        {
            levelMaxGO.SetActive(true);
        }
        else
        {
            shengJiGO.SetActive(true);
        }
    }

    private void Init()
    {
        nameText = gameObject.transform.Find("Name/Name_Text").GetComponent<Text>();
        jieSuoGO = gameObject.transform.Find("JieSuo_Image").gameObject;
        shengJiGO = gameObject.transform.Find("ShengJi_Image").gameObject;
        levelMaxGO = gameObject.transform.Find("Max_Image").gameObject;


        // When a stage is loaded, difficulty 0 grants 1 level and any other difficulty grants 5.
        // With LoadLevel_Int at 0 the count keeps its current value.
        if (PlayerDataModel.GetInstance().LoadLevel_Int > 0)
        {
            if (BossPool.Instens.SuoYouBoss[PlayerDataModel.GetInstance().LoadLevel_Int - 1].NanDu == 0)
            {
                zhuangBeiGeShu = 1;
            }
            else
            {
                zhuangBeiGeShu = 5;
            }
        }


        switch (heroID)
        {
            case 1:
                zhuangBei = ZhuangBeiPool.Instens.Hero01ZhuangBei[zhuangBeiID - 1];

                break;

            case 2:

                zhuangBei = ZhuangBeiPool.Instens.Hero02ZhuangBei[zhuangBeiID - 1];

                break;

            case 3:

                zhuangBei = ZhuangBeiPool.Instens.Hero03ZhuangBei[zhuangBeiID - 1];

                break;

            case 4:

                zhuangBei = ZhuangBeiPool.Instens.Hero04ZhuangBei[zhuangBeiID - 1];

                break;

            case 5:

                zhuangBei = ZhuangBeiPool.Instens.Hero05ZhuangBei[zhuangBeiID - 1];

                break;

            case 6:

                zhuangBei = ZhuangBeiPool.Instens.Hero06ZhuangBei[zhuangBeiID - 1];

                break;
        }
    }
}
