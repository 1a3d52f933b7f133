/*
 * Holds one reward chest. Start calls SetBaoXiang, which resets the opened and peeked flags, takes
 * a nine-slot drop array from MoShiKuManager, resolves slot 3 into a gem and slot 4 into a pet,
 * and shows the closed sprite and glint effect. TianJiaBaoXiang and YiChuBaoXiang register and
 * unregister it with the manager, and KuiShiBaoXiang only marks it as peeked. OpenBaoXiang
 * switches it to the opened look and grants every non-empty slot, recording each grant in the
 * manager's income tally.
 */
using UnityEngine;
using UnityEngine.UI;

public class MSK_JLBaoXiang : MonoBehaviour
{
    /// <summary>
    /// Slot layout as OpenBaoXiang reads it: 0 MuCai, 1 KuangShi, 2 gem fragments, 3 gem flag, 4
    /// pet index, 5 evolution stone element code, 6 MoShi amount, 7 diamonds, 8 MoWu fragments.
    /// </summary>
    long[] jiangPin = new long[9];

    public long[] JiangPin
    {
        get { return jiangPin; }
    }
    ShenQiBaoShiClass baoShi;
    ChongWuClass chongWu;
    public ShenQiBaoShiClass BaoShi
    {
        get { return baoShi; }
    }
    public ChongWuClass ChongWu
    {
        get { return chongWu; }
    }
    bool isKuiShi = false;
    public bool IsKuiShi
    {
        get { return isKuiShi; }
    }
    bool isOpen = false;
    public bool IsOpen
    {
        get { return isOpen; }
    }
    public Image baoXiangImage;
    public Sprite[] baoXiangSprites;//箱子图片

    public GameObject shanGuangTXGO;//闪光TX

    public BoxCollider2D baoXiangCollider;
    public void SetBaoXiang()
    {
        isOpen = false;
        isKuiShi = false;
        baoXiangCollider.enabled = true;
        // After this the field holds whatever array LZBXDiaoLuo returns, so every slot read later
        // comes from it.
        jiangPin = MoShiKuManager.Instens.LZBXDiaoLuo;
        // Slot 3 only acts as a yes/no flag: its value is never used, and the gem itself is chosen
        // for the current difficulty level.
        baoShi = jiangPin[3] == 0 ? null : ShenQiBaoShiDateModel.Instens.GetMoshiKuBaoShi(MoShiKuManager.Instens.MoShiKuNanDu_DangQian);
        // Slot 4 is cast to int and used as an index into SuoYouChongWu, so a non-zero value must
        // be a valid index there.
        chongWu = jiangPin[4] == 0 ? null : ChongWuPool.Instens.SuoYouChongWu[(int)jiangPin[4]];

        // Sprite 0 is the closed chest and sprite 1 the opened one, so baoXiangSprites needs at
        // least two entries.
        baoXiangImage.sprite = baoXiangSprites[0];
        baoXiangImage.color = Color.white;
        shanGuangTXGO.SetActive(true);
    }

    public void TianJiaBaoXiang()
    {
        MoShiKuManager.Instens.AddJLBaoXiang(this);
    }
    public void YiChuBaoXiang()
    {
        MoShiKuManager.Instens.RemoveJLBaoXiang();
    }

    public void KuiShiBaoXiang()
    {
        isKuiShi = true;
    }
    public void OpenBaoXiang()
    {
        isOpen = true;
        // With the collider off, the opened chest can no longer be clicked.
        baoXiangCollider.enabled = false;
        baoXiangImage.sprite= baoXiangSprites[1];
        baoXiangImage.color = Color.grey;
        shanGuangTXGO.SetActive(false);
        if (JiangPin[0] > 0)
        {
            ShengChanDataModel.GetInstance().AddMuCaiShuLiang(JiangPin[0]);
            MoShiKuManager.Instens.AddShouYiTongJi(MoShiKuDiaoLuo.MuCai, JiangPin[0]);
        }
        if (JiangPin[1] > 0)
        {
            ShengChanDataModel.GetInstance().AddKuangShiShuLiang(JiangPin[1]);
            MoShiKuManager.Instens.AddShouYiTongJi(MoShiKuDiaoLuo.KuangShi, JiangPin[1]);
        }
        if (JiangPin[2] > 0)
        {
            ShenQiBaoShiDateModel.Instens.AddBaoShiSuiPian((ulong)JiangPin[2]);
            MoShiKuManager.Instens.AddShouYiTongJi(MoShiKuDiaoLuo.BaoShiSuiPian, JiangPin[2]);
        }
        if (baoShi != null)
        {
            ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
            MoShiKuManager.Instens.AddShouYiTongJi(MoShiKuDiaoLuo.BaoShi, 1);
        }
        if (chongWu != null)
        {
            // A pet at JinJie 10 or more is not given again. If IsKeZhuaBool is false, it is only
            // tallied as a pet and a message is shown. Otherwise it is exchanged for 100 MoWu
            // fragments. A pet below 10 goes through ZhuBuChengGong.
            if (chongWu.JinJie >= 10)
            {
                if (!chongWu.IsKeZhuaBool)
                {
                    MoShiKuManager.Instens.AddShouYiTongJi(MoShiKuDiaoLuo.ChongWu, 1);
                    TiShiManager.Instens.SetTiShi("你的" + chongWu.ChongWuName + "已经满阶,无法再获得");
                }
                else
                {
                    MoShiKuManager.Instens.AddMoWuSuiPian(100);
                    MoShiKuManager.Instens.AddShouYiTongJi(MoShiKuDiaoLuo.MoWuSuiPian, 100);
                    TiShiManager.Instens.SetTiShi("你的" + chongWu.ChongWuName + "已经满阶,兑换成魔物碎片+100");
                }
            }
            else
            {
                ChongWuPool.Instens.ZhuBuChengGong(chongWu);
                MoShiKuManager.Instens.AddShouYiTongJi(MoShiKuDiaoLuo.ChongWu, 1);
            }
        }
        if (JiangPin[5] > 0)
        {
            long i = JiangPin[5];
            // Codes 1 to 6 map to Shui, Huo, Feng, Di, Guang, An. For example, 3 becomes case 2
            // and gives one Feng stone. A positive code above 6 gives nothing but is still tallied
            // once below.
            if (i >= 1 && i <= 6)
            {
                switch (i-1)
                {
                    case 0:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Shui, 1);
                        break;
                    case 1:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Huo, 1);
                        break;
                    case 2:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Feng, 1);
                        break;
                    case 3:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Di, 1);
                        break;
                    case 4:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Guang, 1);
                        break;
                    case 5:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.An, 1);
                        break;
                    default:
                        break;
                }
            }
            MoShiKuManager.Instens.AddShouYiTongJi(MoShiKuDiaoLuo.JinHuaShi_SuiJi, 1);
        }
        if (JiangPin[6] > 0)
        {
            MoShiKuManager.Instens.AddMoShiShuLiang(JiangPin[6]);
            MoShiKuManager.Instens.AddShouYiTongJi(MoShiKuDiaoLuo.MoShiSuiPian, JiangPin[6]);
        }
        if (JiangPin[7] > 0)
        {
            // The diamond count is narrowed to int before it is added.
            PlayerDataModel.GetInstance().AddZuanShi((int)JiangPin[7]);
            MoShiKuManager.Instens.AddShouYiTongJi(MoShiKuDiaoLuo.ZuanShi, JiangPin[7]);
        }
        if (jiangPin[8] > 0)
        {
            MoShiKuManager.Instens.AddMoWuSuiPian(jiangPin[8]);
            MoShiKuManager.Instens.AddShouYiTongJi(MoShiKuDiaoLuo.MoWuSuiPian, jiangPin[8]);
        }

    }

    private void Start()
    {
        SetBaoXiang();
    }
}
