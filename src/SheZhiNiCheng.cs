/*
 * Collects a nickname and a gender choice on the character-creation screen. Update enables the
 * confirm button only while the input field holds text. A click runs the sensitive-word check on a
 * sibling MinGanCiGuoLu component, then asks PlayerData to store the name, and loads Level_00 only
 * when both succeed. Any failure is shown through the ChuangJianPlayer reference. Gender buttons
 * call SetXingBie, which stores the choice and redraws the selection frames.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;

public class SheZhiNiCheng : MonoBehaviour {

    [SerializeField] ChuangJianPlayer chuangJian;
    [SerializeField] InputField inputField;
    [SerializeField] Button button;
    string niChengString;
    MinGanCiGuoLu minGanCi;
    [SerializeField] GameObject[] xuanKuang;

    void Start() {
        // MinGanCiGuoLu must sit on the same GameObject, because PanDuan uses it without a null
        // check.
        minGanCi = gameObject.GetComponent<MinGanCiGuoLu>();
        button.onClick.AddListener(PanDuan);
        XuanKuang();
    }

    void PanDuan() {
        niChengString = inputField.text;
        if (minGanCi.PanDuanHeFa()) {//判断敏感字
            // A false return from SetPlayerName is reported as illegal characters, separately from
            // the sensitive-word result.
            if (PlayerData.GetInstance().SetPlayerName(niChengString)) {
                SceneManager.LoadScene("Level_00");
            }
            else {
                chuangJian.SetTiShi_01("昵称中包含非法字符，请重新输入！", 0);
            }
        }
        else {
            chuangJian.SetTiShi_01("昵称中包含敏感字，请重新输入！", 0);
        }
    }

    public void SetXingBie(int x) {
        PlayerData.GetInstance().SetXingBie(x);
        XuanKuang();
    }

    /// <summary>
    /// xuanKuang needs at least three entries, in Male, Famale, Neutral order; at most one frame is
    /// shown, the one matching the stored gender.
    /// </summary>
    void XuanKuang() {
        xuanKuang[0].SetActive(PlayerData.GetInstance().PlayerXingBie == Xingbie.Male);
        xuanKuang[1].SetActive(PlayerData.GetInstance().PlayerXingBie == Xingbie.Famale);
        xuanKuang[2].SetActive(PlayerData.GetInstance().PlayerXingBie == Xingbie.Neutral);
    }

    void Update() {
        niChengString = inputField.text;
        if (niChengString.Length > 0) {
            button.interactable = true;
        }
        else {
            button.interactable = false;
        }
    }

}
