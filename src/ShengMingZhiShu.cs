/*
 * Shows the life tree and its fruit on the main screen. PlayDongHua picks the tree sprite, name
 * and animator trigger from the active and golden flags in ShengMingShuDate. Update reruns it with
 * an error message once an active tree expires while a network time is available. The fruit button
 * is shown only with a network time, an active tree and a fruit not yet collected, and Load first
 * resets collection once the stored reset time has passed. Collecting hides the button, records
 * the pick, opens the reward panel and adds the fruit amount as diamonds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ShengMingZhiShu : MonoBehaviour {

    [SerializeField] Image shuImage;
    [SerializeField] Sprite[] shuSprites;
    [SerializeField] Text shengMingShuName;
    [SerializeField] Button guoShiButton;
    [SerializeField] Image guoShiImage;
    [SerializeField] Sprite[] guoShiSprites;

    /// <summary>
    /// Reset time read from ShengMingShuDate; a network time later than this makes Load reset the
    /// fruit.
    /// </summary>
    long chongZhiTime;

    #region 领取果实生成UI

    [SerializeField] GameObject shouHuoUI;
    [SerializeField] Text jiangLiMingCheng;
    [SerializeField] Image guoShiIconImage;
    [SerializeField] Sprite[] guoShiIconSprites;
    [SerializeField] Text jiangLiShuLiangText;

    #endregion

    /// <summary>
    /// Local copy of whether the current fruit has already been collected.
    /// </summary>
    bool isShouHuo;
    // Taken where it is used: the panel above plays it from its OnEnable, before this object's Awake or Start.
    Animator dongHua { get { return this.gameObject.GetComponent<Animator>(); } }
    /// <summary>
    /// True while the withered state is shown, which stops Update from repeating the expiry
    /// message.
    /// </summary>
    bool guoQi;

    void Start() {
        PlayDongHua();
        PanDuanShouHuo();
        guoShiButton.onClick.AddListener(ShouHuo);
    }

    void PanDuanShouHuo() {
        // TimeGetter uses -1 when it has no time; in that case the button stays hidden.
        if (TimeGetter.Instance.Time != -1 && ShengMingShuDate.GetIntance().IsJiHuo) {
            Load();
            if (isShouHuo) {
                guoShiButton.gameObject.SetActive(false);
            } else {
                guoShiButton.gameObject.SetActive(true);
                // Sprite index 1 is the golden fruit and 0 the normal one.
                guoShiImage.sprite = guoShiSprites[ShengMingShuDate.GetIntance().IsHuangJin ? 1 : 0];
            }
        } else {
            guoShiButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 领取和开启领取UI
    /// </summary>
    void ShouHuo() {
        guoShiButton.gameObject.SetActive(false);
        isShouHuo = true;
        // ZhaiGuoShi runs before GuoShi is read, so the shown amount and the diamonds added are
        // the values after the pick.
        ShengMingShuDate.GetIntance().ZhaiGuoShi();
        OpenShouHuo(ShengMingShuDate.GetIntance().GuoShi.ToString());
        jiangLiMingCheng.text = ShengMingShuDate.GetIntance().IsHuangJin ? "黄金生命果实" : "生命果实";
        guoShiIconImage.sprite = guoShiIconSprites[ShengMingShuDate.GetIntance().IsHuangJin ? 1 : 0];
        PlayerDataModel.GetInstance().AddZuanShi(ShengMingShuDate.GetIntance().GuoShi);
    }

    void OpenShouHuo(string neiRong) {
        XuanZeGuanKa.Instens.OpenCloseUI(shouHuoUI);
        jiangLiShuLiangText.text = "+" + neiRong;
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    public void PlayDongHua() {
        if (ShengMingShuDate.GetIntance().IsJiHuo) {
            // shuSprites index 2 is golden, 1 normal and 0 withered, so the array needs three
            // entries.
            dongHua.SetTrigger("JiHuo");
            guoQi = false;
            if (ShengMingShuDate.GetIntance().IsHuangJin) {
                shengMingShuName.text = "黄金生命之树";
                shuImage.sprite = shuSprites[2];
            } else {
                shengMingShuName.text = "生命之树";
                shuImage.sprite = shuSprites[1];

            }
        } else {
            dongHua.SetTrigger("KuWei");
            guoQi = true;
            shengMingShuName.text = "枯萎的生命之树";
            shuImage.sprite = shuSprites[0];
        }
    }

    private void Update() {
        // Skipped while already withered or without a network time; PlayDongHua sets guoQi to true
        // only once the tree is no longer active, which is what stops the repeat.
        if (guoQi==false && ShengMingShuDate.GetIntance().IsGuoQi()&& TimeGetter.Instance.Time!=-1) {
            TiShiManager.Instens.SetCuoWuTiShi("生命之树生命用尽已经枯萎，增益效果消失！！");
            PlayDongHua();
        }
    }

    /// <summary>
    /// 读取数据
    /// </summary>
    void Load() {
        if (TimeGetter.Instance.Time == -1) {
            guoShiButton.gameObject.SetActive(false);
            return;
        }
        isShouHuo = ShengMingShuDate.GetIntance().GuoShiIsLingQu;
        chongZhiTime = ShengMingShuDate.GetIntance().ChongZhiGuoShiTime;
        // After ChongZhiGuoShi both values are read again from the data class, so the flag and the
        // next reset time reflect the reset.
        if (TimeGetter.Instance.Time > chongZhiTime) {
            ShengMingShuDate.GetIntance().ChongZhiGuoShi();
            isShouHuo = ShengMingShuDate.GetIntance().GuoShiIsLingQu;
            chongZhiTime = ShengMingShuDate.GetIntance().ChongZhiGuoShiTime;
        }
    }
}
