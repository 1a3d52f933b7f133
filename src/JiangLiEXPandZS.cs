/*
 * Grants one reward and shows it on the label each time the object is enabled, with jiangLiID
 * choosing the kind. Cases 1 and 2 work out the amount from the loaded stage (LoadLevel_Int) and
 * the difficulty. The fixed cases use amounts set in the inspector or through the setter methods,
 * which must be called before the object is enabled for the new value to count. Since OnEnable
 * grants again, re-enabling the same object adds the reward again.
 */
using UnityEngine;
using UnityEngine.UI;


public class JiangLiEXPandZS : MonoBehaviour
{
    private Text neiRongText;

    /// <summary>
    /// 1=随机经验上限 2=随机钻石 3=指定经验 4=指定钻石 5=随机饲料 6=指定饲料 7=盗贼之钥
    /// </summary>
    public int jiangLiID;

    [SerializeField] private long jiangLiExpShuLiang;

    [SerializeField] private int jiangLiZuanShiShuLiang;

    private int jiangLiSiLiaoShuLiang;

    /// <summary>
    /// Sets the fixed experience for case 3. It takes effect on the next SetJiangLi call.
    /// </summary>
    public void JiangLiExpShuLiang(long l)
    {
        jiangLiExpShuLiang = l;
    }

    public void JiangLiSiLiaoShuLiang(int s)
    {
        jiangLiSiLiaoShuLiang = s;
    }

    void OnEnable()
    {
        Init();

        SetJiangLi();
    }

    private void Init()
    {
        neiRongText = gameObject.transform.Find("Name/Name_Text").GetComponent<Text>();       
    }

    public void SetJiangLi()
    {
        // A jiangLiID outside 1 to 7 matches no case, so the label is not changed and nothing is
        // granted.
        switch (jiangLiID)
        {

            case 1:
                // Experience is stage × 4000 × (NanDu + 1)². For example, stage 5 with boss NanDu
                // 1 gives 5 × 4000 × 2 × 2 = 80000. The boss is read at index stage − 1, so the
                // stage must be at least 1.
                long jingYan = PlayerDataModel.GetInstance().LoadLevel_Int * 4000 * (BossPool.Instens.SuoYouBoss[PlayerDataModel.GetInstance().LoadLevel_Int - 1].NanDu + 1) * (BossPool.Instens.SuoYouBoss[PlayerDataModel.GetInstance().LoadLevel_Int - 1].NanDu + 1);

                neiRongText.text = "经验+" + PlayerDataModel.HumanReadableByteCount(jingYan);

                PlayerDataModel.GetInstance().AddJingYan(jingYan);



                break;

            case 2:

                int zuanShi = 1;

                // Gem reward by stage: up to stage 49 it is the stage number, or stage + 49 when
                // LevelNanDu is 1. Later stages give stage + 49, or stage + 61 when LevelNanDu is
                // 1. For example, stage 30 with LevelNanDu 1 gives 79, and stage 50 at normal
                // difficulty gives 99.
                if (PlayerDataModel.GetInstance().LoadLevel_Int <= 49)
                {
                    if (PlayerDataModel.GetInstance().LevelNanDu == 1)
                    {
                        zuanShi = PlayerDataModel.GetInstance().LoadLevel_Int + 49;
                    }
                    else
                    {
                        zuanShi = PlayerDataModel.GetInstance().LoadLevel_Int;
                    }
                }
                else
                {
                    if (PlayerDataModel.GetInstance().LevelNanDu == 1)
                    {
                        zuanShi = PlayerDataModel.GetInstance().LoadLevel_Int + 61;
                    }
                    else
                    {
                        zuanShi = PlayerDataModel.GetInstance().LoadLevel_Int + 49;
                    }
                }

                neiRongText.text = "钻石+" + zuanShi.ToString();

                PlayerDataModel.GetInstance().AddZuanShi(zuanShi);

                break;

            case 3:

                neiRongText.text = "经验+" + PlayerDataModel.HumanReadableByteCount(jiangLiExpShuLiang);

                PlayerDataModel.GetInstance().AddJingYan(jiangLiExpShuLiang);

                break;

            case 4:

                neiRongText.text = "钻石+" + jiangLiZuanShiShuLiang.ToString();

                PlayerDataModel.GetInstance().AddZuanShi(jiangLiZuanShiShuLiang);

                break;

            case 5:

                // Case 5 grants exactly one feed; case 6 uses jiangLiSiLiaoShuLiang.
                neiRongText.text = "宠物饲料+1";

                PlayerDataModel.GetInstance().AddSiLiao(1);

                break;

            case 6:

                neiRongText.text = "宠物饲料+" + jiangLiSiLiaoShuLiang.ToString();

                PlayerDataModel.GetInstance().AddSiLiao(jiangLiSiLiaoShuLiang);

                break;


            case 7:

                neiRongText.text = "盗贼的钥匙+1";

                PlayerDataModel.GetInstance().AddYaoShi(1);

                break;

        }
    }


}
