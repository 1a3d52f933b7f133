/*
 * Controls the map button for the BaMao entry. The button shows only when the time is not -1,
 * ShengMingShuDate reports IsHuangJin and the saved IsBaMao flag is false; otherwise the button
 * and duiBaiGO are both hidden. Load resets the saved flag through ChongZhiBaMao once the current
 * time reaches ChongZhiBaMaoTime.
 */
using UnityEngine.UI;
using UnityEngine;

public class DiTu_BaMao:MonoBehaviour
{
    /// <summary>
    /// 霸霸预览界面
    /// </summary>
    [SerializeField]
    private GameObject baMaoYuLanUIGO;
    [SerializeField]
    private Button baMaoButton;
    /// <summary>
    /// 底图对白
    /// </summary>
    public GameObject duiBaiGO;
    /// <summary>
    /// 重置时间
    /// </summary>
    private long chongZhiTime;

    /// <summary>
    /// 是否霸过一次了
    /// </summary>
    private bool isBaGuo;

    /// <summary>
    /// 打开霸霸预览界面
    /// </summary>
    public void OpenBaMaoJieMian()
    {
        XuanZeGuanKa.Instens.OpenCloseUI(baMaoYuLanUIGO);
    }

    /// <summary>
    /// 进入霸霸
    /// </summary>
    public void JinRuBaMao()
    {
        // PanDuanBaMao re-reads IsBaMao through Load, so the button hides only if BaMao has stored
        // the flag.
        isBaGuo = true;
        PlayerDataModel.GetInstance().BaMao();
        PanDuanBaMao();
        XuanZeGuanKa.Instens.JinRuBaMao();
    }


    private void Start()
    {
        PanDuanBaMao();
        baMaoButton.onClick.AddListener(OpenBaMaoJieMian);
    } 

    private void PanDuanBaMao()
    {
        // Load is called only on the IsHuangJin branch. The other branches hide the button without
        // reading saved data.
        if (TimeGetter.Instance.Time != -1)
        {
            if (ShengMingShuDate.GetIntance().IsHuangJin)
            {
                Load();

                baMaoButton.gameObject.SetActive(!isBaGuo);//未霸过显示
            }
            else
            {
                baMaoButton.gameObject.SetActive(false);
                duiBaiGO.SetActive(false);
            }
        }
        else
        {
            baMaoButton.gameObject.SetActive(false);
            duiBaiGO.SetActive(false);
        }


    }

    private void ZuoZheJingGao()
    {
        if (PlayerData.GetInstance().XianShiName == "示例玩家")
        {
            duiBaiGO.SetActive(!isBaGuo);
        }
        else
        {
            duiBaiGO.SetActive(false);
        }
    }

    private void Load()
    {
        if (TimeGetter.Instance.Time == -1)
        {
            baMaoButton.gameObject.SetActive(false);
        }
        else
        {
            isBaGuo = PlayerDataModel.GetInstance().IsBaMao;
            chongZhiTime = PlayerDataModel.GetInstance().ChongZhiBaMaoTime;

            // After a reset, the flag and reset time are read again so that the fields match the
            // stored values.
            if (TimeGetter.Instance.Time >= chongZhiTime)
            {
                PlayerDataModel.GetInstance().ChongZhiBaMao();
                isBaGuo = PlayerDataModel.GetInstance().IsBaMao;
                chongZhiTime = PlayerDataModel.GetInstance().ChongZhiBaMaoTime;
            }
        }

    }
}
