/*
 * Offers two paid actions. The manual one costs 10 ChongWuSiLiao. The automatic one costs 25
 * ChongWuSiLiao plus 15 BaoShi, and its button shows only while ShengMingShuDate reports IsJiHuo.
 * Each action has an open step that checks the cost and shows a confirmation panel, and a confirm
 * step that checks again, deducts and acts. The manual confirmation hands this GameObject to
 * XuanZeGuanKa after a short delay; the automatic one resolves at once with a random entry from
 * ChongWuPool.KeZhuaChongWu. Cost labels turn red when the player cannot pay.
 */
using UnityEngine;
using UnityEngine.UI;
public class ZhuaChongUI : MonoBehaviour {
    [SerializeField]
    private Text needSiLiaoText;
    public Text ziDongNeedSiLiaoText;
    public Text ziDongNeedZuanShiText;
    private const int shouZhuaNeedSiLiao = 10;
    private const int ziDongZhuaNeedSiLiao = 25;
    private const int ziDongZhuaNeedZuanShi = 15;

    public Button zhuaBuButton, ziDongZhuaButton;

    public GameObject shouDongUI;
    public GameObject ziDongUI;

    [SerializeField] private ShuaChongWuDian shuaChongDian;



    private void Start() {
        SetTextColer();
        zhuaBuButton.interactable = true;
    }

    /// <summary>
    /// Runs on every re-show, refreshing the cost labels and re-enabling zhuaBuButton after
    /// QueDingZhua has disabled it.
    /// </summary>
    private void OnEnable() {
        SetTextColer();
        zhuaBuButton.interactable = true;
    }

    private void SetTextColer() {
        needSiLiaoText.text = shouZhuaNeedSiLiao.ToString();
        if (PlayerDataModel.GetInstance().ChongWuSiLiao < shouZhuaNeedSiLiao) {
            needSiLiaoText.color = Color.red;
        } else {
            needSiLiaoText.color = Color.white;
        }

        if (ShengMingShuDate.GetIntance().IsJiHuo) {
            ziDongZhuaButton.gameObject.SetActive(true);
            ziDongNeedSiLiaoText.text = ziDongZhuaNeedSiLiao.ToString();
            ziDongNeedZuanShiText.text = ziDongZhuaNeedZuanShi.ToString();
            if (PlayerDataModel.GetInstance().ChongWuSiLiao < ziDongZhuaNeedSiLiao) {
                ziDongNeedSiLiaoText.color = Color.red;
            } else {
                ziDongNeedSiLiaoText.color = Color.white;
            }

            if (PlayerDataModel.GetInstance().BaoShi < ziDongZhuaNeedZuanShi) {
                ziDongNeedZuanShiText.color = Color.red;
            } else {
                ziDongNeedZuanShiText.color = Color.white;
            }
        } else {
            ziDongZhuaButton.gameObject.SetActive(false);
        }
    }

    public void ZhuaChong() {
        if (PlayerDataModel.GetInstance().ChongWuSiLiao >= shouZhuaNeedSiLiao) {
            shouDongUI.SetActive(true);
        } else {
            TiShiManager.Instens.SetCuoWuTiShi("饲料不足！！");
        }
    }

    /// <summary>
    /// Funds are checked again because they may have changed since the panel opened; zhuaBuButton
    /// then stays disabled until OnEnable runs again.
    /// </summary>
    public void QueDingZhua() {
        if (PlayerDataModel.GetInstance().ChongWuSiLiao >= shouZhuaNeedSiLiao) {
            zhuaBuButton.interactable = false;
            PlayerDataModel.GetInstance().RemoveSiLiao(shouZhuaNeedSiLiao);
            ChongWuPool.Instens.AddCiShu();
            ShuaChongWuDian.Instens.SuiJiDiDian();
            SetTextColer();
            // JianZiYuan runs 0.1 s later and passes this GameObject to
            // XuanZeGuanKa.Instens.GoChongWuSence.
            Invoke("JianZiYuan", 0.1f);

        } else {
            TiShiManager.Instens.SetCuoWuTiShi("饲料不足！！");
        }
    }

    /// <summary>
    /// When both costs fall short, the feed shortage is reported, because it is checked first.
    /// </summary>
    public void ZiDongZhuaChong() {
        if (PlayerDataModel.GetInstance().ChongWuSiLiao >= ziDongZhuaNeedSiLiao && PlayerDataModel.GetInstance().BaoShi >= ziDongZhuaNeedZuanShi) {
            ziDongUI.SetActive(true);
        } else if (PlayerDataModel.GetInstance().ChongWuSiLiao < ziDongZhuaNeedSiLiao) {
            TiShiManager.Instens.SetCuoWuTiShi("饲料不足！！");
        } else {
            TiShiManager.Instens.SetCuoWuTiShi("钻石不足！！");
        }
    }

    /// <summary>
    /// Hides the panel and this UI before spending; the rest of the method still runs after
    /// SetActive(false).
    /// </summary>
    public void QueDingYiJianZhua() {
        if (PlayerDataModel.GetInstance().ChongWuSiLiao >= ziDongZhuaNeedSiLiao && PlayerDataModel.GetInstance().BaoShi >= ziDongZhuaNeedZuanShi) {
            ziDongUI.SetActive(false);
            this.gameObject.SetActive(false);
            PlayerDataModel.GetInstance().RemoveSiLiao(ziDongZhuaNeedSiLiao);
            PlayerDataModel.GetInstance().RemoveZuanShi(ziDongZhuaNeedZuanShi);
            ChongWuPool.Instens.AddCiShu();
            ShuaChongWuDian.Instens.SuiJiDiDian();
            // Random.Range with int arguments excludes the upper bound, so every index of
            // KeZhuaChongWu has an equal chance.
            ChongWuClass c = ChongWuPool.Instens.KeZhuaChongWu[Random.Range(0, ChongWuPool.Instens.KeZhuaChongWu.Count)];
            ChongWuPool.Instens.ZhuBuChengGong(c);
            TiShiManager.Instens.SetTiShi("恭喜抓到 " + c.CWName);
            // Bonus roll with about a 10% chance: a coin flip picks AddOuQiShu or AddFeiQiShu, and
            // Random.Range(1, 3) grants 1 or 2.
            if (Random.Range(0f, 1f) <= 0.1f) {
                if (Random.Range(0, 2) == 0) {
                    int i = Random.Range(1, 3);
                    PlayerDataModel.GetInstance().AddOuQiShu(i);
                    TiShiManager.Instens.SetTiShi("恭喜获得 欧气+" + i);
                } else {
                    int i = Random.Range(1, 3);
                    PlayerDataModel.GetInstance().AddFeiQiShu(i);
                    TiShiManager.Instens.SetTiShi("恭喜获得 非气+" + i);
                }
            }
        } else if (PlayerDataModel.GetInstance().ChongWuSiLiao < ziDongZhuaNeedSiLiao) {
            TiShiManager.Instens.SetCuoWuTiShi("饲料不足！！");
        } else {
            TiShiManager.Instens.SetCuoWuTiShi("钻石不足！！");
        }
    }

    public void CloseUI(GameObject g) {
        g.SetActive(false);
    }

    private void JianZiYuan() {
        XuanZeGuanKa.Instens.GoChongWuSence(this.gameObject);
    }



}
