/*
 * Shows the offline-earnings panel. SetLiXianZiYuan takes the offline time in milliseconds and the
 * wood and ore earned, fills the texts, and shows each resource row only when its amount is
 * positive. A full-storage banner shows when either current stockpile has reached its cap. The
 * panel opens only if something was earned. At level 50 or higher, with at least three hours
 * offline, it also starts a save upload and shows a prompt. Awake publishes the instance through
 * Instens, so callers can reach it only after this object has woken.
 */
using UnityEngine;
using UnityEngine.UI;

public class LiXianZiYuanUIManager : MonoBehaviour {

    private static LiXianZiYuanUIManager instens;

    public static LiXianZiYuanUIManager Instens
    {
        get
        {
            return instens;
        }
        private set
        {
            instens = value;
        }
    }


    public GameObject liXianUIGO;//离线界面
    public GameObject muCaiGO;
    public GameObject kuangShiGO;
    public GameObject manCangGO;
    public Text muCaiText;
    public Text kuangShiText;
    public Text liXianTimeText;

    private void Awake()
    {
        Instens = this;

    }

    // Use this for initialization
    void Start () {

        
	}

    public void CloseUI(GameObject g)
    {
        g.SetActive(false);
    }

    public void SetLiXianZiYuan(long t, long m, long k)
    {
        // t arrives in milliseconds and is divided by 1000 before formatting, e.g. 7,200,000
        // becomes 7200 seconds.
        liXianTimeText.text = "您离线时间为:" + TimeGetter.Instance.JiSuanTime(t/1000) + "获得离线资源如下：";

        //------------------木材
        muCaiGO.SetActive(m > 0);
        muCaiText.text = PlayerDataModel.HumanReadableByteCount(m);

        //---------------矿石
        kuangShiGO.SetActive(k > 0);
        kuangShiText.text = PlayerDataModel.HumanReadableByteCount(k);

        //----------------------满仓
        if(ShengChanDataModel.GetInstance().MuCaiShuLiang >= ShengChanDataModel.GetInstance().FaMuChangKuCun_Max
            || ShengChanDataModel.GetInstance().KuangShiShuLiang >= ShengChanDataModel.GetInstance().KuangShiChangKuCun_Max)
        {
            // The banner checks the current stock against the caps, not the amounts just earned,
            // so it reflects storage after the offline gain was added.
            manCangGO.SetActive(true);
        }
        else
        {


            manCangGO.SetActive(false);
        }

        //自动激活
        liXianUIGO.SetActive((m > 0 || k > 0));

        if(m > 0 || k > 0)
        {
            // The upload needs GuanKaLevel of at least 50 and t of at least 10,800,000 ms, which
            // is three hours; shorter absences only open the panel.
            if (PlayerDataModel.GetInstance().GuanKaLevel > 49)
            {
                //满足了自动上传条件
                if(t >= 10800000)
                {
                    //提示
                    TiShiManager.Instens.SetTiShi("自动上传存档中。。。");
                    ShuJuDate.Instance.ShangChuanCunDang();
                }
                

            }
        }

    }

}
