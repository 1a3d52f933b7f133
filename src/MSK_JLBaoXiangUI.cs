/*
 * Modal panel for the chest that MoShiKuManager.JiangLiBaoXiang holds. OpenUI sets time scale to 0
 * and fills each reward row: row 3 with the gem object, row 4 with the pet, and the rest with raw
 * slot counts. It then refreshes the lock and masks. The open button spends one golden key and the
 * peek button spends one mirror. CloseUI hides the panel and sets time scale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MSK_JLBaoXiangUI : MonoBehaviour
{
    public GameObject[] zheZhaoGO;//遮罩
    public GameObject suoGO;//锁

    public BaoXiangJiangLi[] baoXiangJiangLis;

    public Button daKaiButton;//打开按钮
    public Button touKuiButton;//窥探按钮

    public void OpenUI()
    {
        Time.timeScale = 0;
        // Rows other than 3 and 4 index JiangPin with the same i, so there must be no more rows
        // than drop slots.
        for (int i = 0; i < baoXiangJiangLis.Length; i++)
        {
            if (i == 3)
            {
                baoXiangJiangLis[i].SetJiangLi(MoShiKuManager.Instens.JiangLiBaoXiang.BaoShi);
            }
            else if (i == 4)
            {
                baoXiangJiangLis[i].SetJiangLi(MoShiKuManager.Instens.JiangLiBaoXiang.ChongWu);
            }
            else
            {
                baoXiangJiangLis[i].SetJiangLi(MoShiKuManager.Instens.JiangLiBaoXiang.JiangPin[i]);
            }

        }
        PanDuanJiangPinIsOpen();
    }
    public void CloseUI()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    void OpenBaoXiang()
    {
        if (MoShiKuManager.Instens.JiangLiBaoXiang.IsOpen)
        {
            //打开过啦
            TiShiManager.Instens.SetCuoWuTiShi("宝箱已经打开！");
        }
        else
        {

            // The chest opens and the lock hides only when RemoveJinYaoShi reports that a key was
            // taken.
            if (MoShiKuManager.Instens.RemoveJinYaoShi(1))
            {
                MoShiKuManager.Instens.JiangLiBaoXiang.OpenBaoXiang();
                suoGO.SetActive(false);
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("金钥匙不足！");
            }
        }
    }
    void TouKui()
    {
        if (MoShiKuManager.Instens.JiangLiBaoXiang.IsKuiShi)
        {
            //窥探过了
            TiShiManager.Instens.SetCuoWuTiShi("这个宝箱已经窥探过了！");
        }
        else
        {
            if (MoShiKuManager.Instens.RemoveMoJing(1))
            {
                MoShiKuManager.Instens.JiangLiBaoXiang.KuiShiBaoXiang();
                // The masks are refreshed right after peeking so the contents show at once.
                PanDuanJiangPinIsOpen();
                TiShiManager.Instens.SetTiShi("宝箱里的物品已经浮现在你眼前！");
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("需要魔镜才可以！");
            }
        }

    }
    void PanDuanJiangPinIsOpen()
    {
        bool b = true;
        if (MoShiKuManager.Instens.JiangLiBaoXiang.IsOpen)
        {
            //打开过啦
            suoGO.SetActive(false);
        }
        else
        {
            suoGO.SetActive(true);
            // While the chest is closed exactly one mask is active: index 0 once peeked, index 1
            // before that. After opening, only the lock is hidden and the masks keep their last
            // state.
            zheZhaoGO[0].SetActive(MoShiKuManager.Instens.JiangLiBaoXiang.IsKuiShi == b);
            zheZhaoGO[1].SetActive(!MoShiKuManager.Instens.JiangLiBaoXiang.IsKuiShi);
        }
    }
    // Use this for initialization
    void Start()
    {
        // Listeners are added once in Start. If they were added again, one click would spend a key
        // or mirror twice.
        daKaiButton.onClick.AddListener(OpenBaoXiang);
        touKuiButton.onClick.AddListener(TouKui);
    }

}
