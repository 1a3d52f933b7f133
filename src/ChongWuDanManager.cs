/*
 * Runs the egg screen. Breaking an egg requires GuanKaLevel of 50 or more and a time other than
 * -1. It then also needs at least one entry in ChongWuPool's KeZhuaChongWu and needZuanShi of
 * BaoShi; the cost is spent and ZaDan is called on dan[0] only. On each enable, the level decides
 * whether dianJiButton is interactable. Once the current time reaches ChongWuPool's reset time,
 * the pool is reset and then every egg's ChongZhiDan runs. The break button stays visible only
 * while dan[0] is unopened.
 */
using UnityEngine.UI;
using UnityEngine;

public class ChongWuDanManager : MonoBehaviour
{
    [SerializeField]
    private GameObject zhuJieMianGO;//主界面置灰
    [SerializeField]
    private Button dianJiButton;//点击按钮
    [SerializeField]
    private GameObject jieShaoUIGO;//介绍界面

    /// <summary>
    /// 提醒钻石
    /// </summary>
    [SerializeField]
    private Text tiShiText;

    /// <summary>
    /// 3个蛋
    /// </summary>
    [SerializeField]
    private Dan[] dan;
    [SerializeField]
    private Button zaDanButton;

    /// <summary>
    /// 钻石数量文本
    /// </summary>
    [SerializeField]
    private Text zuanShiText;

    private long dangQianTime;
    private long chongZhiTime;

    /// <summary>
    /// 需要钻石
    /// </summary>
    private int needZuanShi = 60;


    /// <summary>
    /// 扎蛋
    /// </summary>
    private void OpenDan()
    {
        if (PlayerDataModel.GetInstance().GuanKaLevel > 49 && TimeGetter.Instance.Time != -1) 
        {
            // The pool check comes first because Dan.GetSuiJiChongWu draws a random index from
            // KeZhuaChongWu, which needs a non-empty list.
            if (ChongWuPool.Instens.KeZhuaChongWu.Count > 0)
            {
                if (PlayerDataModel.GetInstance().BaoShi >= needZuanShi)
                {
                    //钻石减去
                    PlayerDataModel.GetInstance().RemoveZuanShi(needZuanShi);

                    dan[0].ZaDan();
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("钻石不足！！");
                }
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("宠物已经被你抓完了！");
            }

            // Refreshed after every attempt that passes the level and time gate, so the button
            // hides once dan[0] is open.
            zaDanButton.gameObject.SetActive(!dan[0].IsOpen);
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("未联网或者未解锁宠物系统！");
        }

    }

    #region 积分墙

    public void OpenJieShaoUI()
    {
        jieShaoUIGO.SetActive(true);
    }

    public void CloseJieShaoUI()
    {
        jieShaoUIGO.SetActive(false);
    }

    #endregion

    private void Start()
    {
        zaDanButton.onClick.AddListener(OpenDan);
        zaDanButton.gameObject.SetActive(!dan[0].IsOpen);
    }

    private void OnEnable()
    {
        if(PlayerDataModel.GetInstance().GuanKaLevel>49)
        {
            dianJiButton.interactable = true;
        }
        else
        {
            dianJiButton.interactable = false;
        }

        if (TimeGetter.Instance.Time == -1)
        {
            zhuJieMianGO.SetActive(false);
            tiShiText.gameObject.SetActive(false);
        } 
        else
        {
            zhuJieMianGO.SetActive(true);
            tiShiText.gameObject.SetActive(true);

            chongZhiTime = ChongWuPool.Instens.ChongZhiDanTime;

            if (TimeGetter.Instance.Time >= chongZhiTime)
            {
                // The pool's reset runs first, and then each egg gets a new random colour and
                // animation trigger.
                ChongWuPool.Instens.ChongZhiDan();

                ChongZhiDan();
            }
        }

        zaDanButton.gameObject.SetActive(!dan[0].IsOpen);
    }


    /// <summary>
    /// 重置蛋
    /// </summary>
    private void ChongZhiDan()
    {
        for(int i=0;i<dan.Length;i++)
        {
            dan[i].ChongZhiDan();
        }
    }

    /// <summary>
    /// 判断钻石数量颜色
    /// </summary>
    void PanDuanZuanShiShuLiangYanSe()
    {
        if (PlayerDataModel.GetInstance().BaoShi < needZuanShi)
        {
            zuanShiText.color = Color.red;
        }
        else
        {
            zuanShiText.color = Color.white;
        }
    }
}
