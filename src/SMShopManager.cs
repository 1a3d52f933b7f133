/*
 * Drives a shop panel with a talking character. Each time the panel is enabled, Load reads the
 * network time and hides the goods frame when none is available. Otherwise it shows a welcome line
 * and decides which goods are visible. Once the stored reset time has passed, the stored shop
 * state and the goods are reset; before then, only visibility is restored from the stored random
 * pick. Update plays an idle line whenever no line has been shown for a random 6 to 12 seconds,
 * and DuiBaiDongHua restarts that count.
 */
using UnityEngine;
using UnityEngine.UI;

public class SMShopManager : MonoBehaviour {

    public Sprite[] shenTiSprites;
    public Sprite[] xiongBuSprites;
    public Image jiaoSeShenTiImage;
    public Image jiaoSeXiongBuImage;

    [SerializeField]
    private Animator jiaoSeAnimator;
    [SerializeField]
    private Animator duiBaiAnimator;
    [SerializeField]
    private Text duiBaiText;

    /// <summary>
    /// Goods below index 5 are always shown; from index 5 on, only the stored random pick appears.
    /// </summary>
    private const int suiJiIdMin = 5;
    [SerializeField]
    private GameObject[] suoYouShangPin;
    [SerializeField]
    private GameObject shangPinKuang;
    private int suiJiShangPinInt;
    private long chongZhiTime;
    private long dangQianTime;

    [SerializeField]
    private string[] duiBai_HuanYing;
    [SerializeField]
    private string[] duiBai_DaiJi;
    [SerializeField]
    private string[] duiBai_KuaJiang;

    /// <summary>
    /// Seconds since the last dialogue line; every DuiBaiDongHua call sets it back to zero.
    /// </summary>
    private float jianGe;
    /// <summary>
    /// Idle threshold in seconds; it starts at 6 and is redrawn after each idle line.
    /// </summary>
    private float daiJiTime = 6f;
    /// <summary>
    /// 角色跳动
    /// </summary>
    private void JiaoSeDongHua()
    {
        jiaoSeAnimator.SetTrigger("Tiao");
    }
    /// <summary>
    /// 对白
    /// </summary>
    public void DuiBaiDongHua(string duiBai)
    {
        // Resetting here means any line, not just an idle one, postpones the next idle line.
        jianGe = 0;
        duiBaiText.text = duiBai;
        duiBaiAnimator.SetTrigger("DuiBai");
    }

    /// <summary>
    /// 夸奖
    /// </summary>
    public void JiaoSeKuaJiang()
    {
        jiaoSeAnimator.SetTrigger("Tiao");
        DuiBaiDongHua(duiBai_KuaJiang[Random.Range(0, duiBai_KuaJiang.Length)]);
    }
    private void Start()
    {
        // Players with over 100 purchases get a random index from 1 up to the last sprite; others
        // get index 0. The same index picks both sprites, so xiongBuSprites needs at least as many
        // entries as shenTiSprites.
        int index = PlayerDataModel.GetInstance().HeiShiGouMaiCiShu > 100 ? Random.Range(1, shenTiSprites.Length) : 0;
        jiaoSeShenTiImage.sprite = shenTiSprites[index];
        jiaoSeXiongBuImage.sprite = xiongBuSprites[index];
    }
    private void Load()
    {
        // A Time of -1 is treated as having no network time, so purchases are blocked by hiding
        // the goods frame.
        if(TimeGetter.Instance.Time == -1)//断网的情况下
        {
            DuiBaiDongHua("需要连接网络才可以购买哦～");
            shangPinKuang.SetActive(false);
        }
        else
        {
            shangPinKuang.SetActive(true);
            DuiBaiDongHua(duiBai_HuanYing[Random.Range(0, duiBai_HuanYing.Length)]);

            chongZhiTime = PlayerDataModel.GetInstance().QiQiuChongZhiTime;
            // Once the current time reaches the stored reset time the shop is reset; before that,
            // the stored pick is reused.
            if (TimeGetter.Instance.Time >= chongZhiTime)		//重置启球商店
            {
                // Resets the stored shop state first, so the goods read the new day's stock and pick.
                PlayerDataModel.GetInstance().ChongZhiQiQiuShangPin();
                ChongZhiShangDian();
            }
            else
            {
                suiJiShangPinInt = PlayerDataModel.GetInstance().QiQiuSuiJiShangPinID;
                JiHuoSuiJiShangPin(suiJiShangPinInt);
            }
        }

    }
    private void ChongZhiShangDian()
    {
        // When IsJiHuo is true, every item is shown and reset. Otherwise only indices below
        // suiJiIdMin and the stored pick are, and hidden items are not reset.
        if (ShengMingShuDate.GetIntance().IsJiHuo)
        {
            for (int i = 0; i < suoYouShangPin.Length; i++)
            {
                suoYouShangPin[i].SetActive(true);
                suoYouShangPin[i].GetComponent<SMShopShangPin>().ChongZhi();
            }
        }
        else
        {
            suiJiShangPinInt = PlayerDataModel.GetInstance().QiQiuSuiJiShangPinID;
            for (int i = 0; i < suoYouShangPin.Length; i++)
            {
                // Example with eight goods and a stored pick of 6: indices 0 to 4 and 6 are shown
                // and reset, while 5 and 7 are hidden.
                if (i < suiJiIdMin || i == suiJiShangPinInt)
                {
                    suoYouShangPin[i].SetActive(true);
                    suoYouShangPin[i].GetComponent<SMShopShangPin>().ChongZhi();
                }
                else
                {
                    suoYouShangPin[i].SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Applies the same visibility rule as ChongZhiShangDian but without calling ChongZhi, so items
    /// keep their current state.
    /// </summary>
    private void JiHuoSuiJiShangPin(int j)
    {
        if (ShengMingShuDate.GetIntance().IsJiHuo)
        {
            for (int i = 0; i < suoYouShangPin.Length; i++)
            {
                suoYouShangPin[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < suoYouShangPin.Length; i++)
            {
                // i <= 4 is the same bound as i < suiJiIdMin while suiJiIdMin is 5.
                if (i <= 4 || i == j)
                {
                    suoYouShangPin[i].SetActive(true);
                }
                else
                {
                    suoYouShangPin[i].SetActive(false);
                }
            }
        }
    }
    private void OnEnable()
    {
        Load();
    }
    void Update () {
        jianGe += Time.deltaTime;
        // jianGe is not cleared here directly; the DuiBaiDongHua call below does that.
        if (jianGe >= daiJiTime)
        {
            DuiBaiDongHua(duiBai_DaiJi[Random.Range(0, duiBai_DaiJi.Length)]);
            daiJiTime = Random.Range(6f, 12f);
        }
	}
}
