/*
 * Fills the player header (avatar, nickname and TapLevel) and starts five independent web checks,
 * one coroutine each. Each check sends a single GET and silently ignores HTTP and network errors.
 * The four list checks treat a body of exactly 0 as no action. Otherwise they split the body on #
 * and may show a warning, open FengHaoUI, show the forced-update panel or load the Level_ZuoBi
 * scene.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class XianShiNiCheng : MonoBehaviour {
    public Text niChengText;
    public Text dengJiText;
    public Image touXiangImage;
    private Button touXiangButton;
    public GameObject niChengUI;
    public GameObject QiangZhiGengXinUI;
    public Text QiangZhiGengXinTest;
    public Button GengXinButton;
    public GameObject FengHaoUI;
    private int clickCiShu;
    public void SetNiCheng() {
        touXiangImage.sprite = PlayerData.GetInstance().PlayerTouXiang;
        GengXinButton.onClick.AddListener(GengXinYouXi);
        StartCoroutine(GetWanZhengNiCheng());
        StartCoroutine(GetName());
        StartCoroutine(GetName_01());
        StartCoroutine(GetBaoName());
        StartCoroutine(GetGengXin());
    }
    public void GengXinDengJi() {
        dengJiText.text = PlayerDataModel.GetInstance().TapLevel + "级";
    }
    private void OpenSetNiChengUI() {
        niChengUI.gameObject.SetActive(true);
    }
    private void GengXinYouXi() {
        // Opens one of two store pages, depending on whether AnZhuoQuDaoID is 0.
        if (PlayerDataModel.GetInstance().AnZhuoQuDaoID == 0) {
            Application.OpenURL("https://store.example/app/review");
        } else {
            Application.OpenURL("https://store.example/apps/details?id=com.example.TopDemons");
        }
    }
    private string youXiQianMing;
    void Start() {
        // The tap target is a Button on the avatar Image's own GameObject.
        touXiangButton = touXiangImage.gameObject.GetComponent<Button>();
        clickCiShu = 0;
        touXiangButton.onClick.AddListener(OnClick);
        youXiQianMing = Application.identifier;
        SetNiCheng();
        GengXinDengJi();
    }
    void OnClick() {
        clickCiShu++;
        // From the fifteenth tap on, every tap re-checks ShiJiName; the counter resets only when
        // the nickname panel actually opens.
        if (clickCiShu >= 15) {
            if (PlayerData.GetInstance().ShiJiName == string.Empty) {
                clickCiShu = 0;
                OpenSetNiChengUI();
            }
        }
    }
    IEnumerator GetWanZhengNiCheng() {
        // The plain name is shown at once; only a body of exactly 1 appends the player ID in
        // parentheses.
        niChengText.text = PlayerData.GetInstance().XianShiName;
        UnityWebRequest uwr = UnityWebRequest.Get("https://config.example/TapDemons/PanDuan/NiCheng");
        yield return uwr.SendWebRequest();
        if (uwr.isHttpError || uwr.isNetworkError) {

        } else {
            if (uwr.downloadHandler.text == "1") {
                niChengText.text = PlayerData.GetInstance().XianShiName + "(" + PlayerData.GetInstance().GetID() + ")";
            }
        }
    }
    IEnumerator GetName() {
        UnityWebRequest uwr = UnityWebRequest.Get("https://config.example/TapDemons/PanDuan/DeathNote_00");

        yield return uwr.SendWebRequest();
        if (uwr.isHttpError || uwr.isNetworkError) {

        } else {
            // The first character of each entry is an action code, and the rest is compared with
            // XianShiName; for example, entry 1abc matches the name abc with code 1. Code 0 shows
            // the warning prompt, 1 activates FengHaoUI, and any other code loads Level_ZuoBi.
            // Every matching entry acts, not only the first.
            string a = uwr.downloadHandler.text;
            if (a != "0") {
                string[] strings = a.Split('#');
                for (int i = 0; i < strings.Length; i++) {
                    if (PlayerData.GetInstance().XianShiName == strings[i].Substring(1)) {
                        string chuFaType = strings[i].Substring(0, 1);
                        if (chuFaType == "0") {
                            TiShiManager.Instens.SetWenBenTiShi("警告", "你的作弊行为已经被魔王察觉到，你将得到相应的惩罚！！");
                        } else if (chuFaType == "1") {
                            FengHaoUI.SetActive(true);
                        } else {
                            SceneManager.LoadScene("Level_ZuoBi");
                        }
                    }
                }
            }
        }
    }
    IEnumerator GetName_01() {
        UnityWebRequest uwr = UnityWebRequest.Get("https://config.example/TapDemons/PanDuan/DeathNote_01");

        yield return uwr.SendWebRequest();
        if (uwr.isHttpError || uwr.isNetworkError) {

        } else {
            // Uses the same format and actions as GetName, but the rest of each entry is compared
            // with the ID from GetID.
            string a = uwr.downloadHandler.text;
            if (a != "0") {
                string[] strings = a.Split('#');
                for (int i = 0; i < strings.Length; i++) {
                    if (PlayerData.GetInstance().GetID() == strings[i].Substring(1)) {
                        string chuFaType = strings[i].Substring(0, 1);
                        if (chuFaType == "0") {
                            TiShiManager.Instens.SetWenBenTiShi("警告", "你的作弊行为已经被魔王察觉到，你将得到相应的惩罚！！");
                        } else if (chuFaType == "1") {
                            FengHaoUI.SetActive(true);
                        } else {
                            SceneManager.LoadScene("Level_ZuoBi");
                        }
                    }
                }
            }
        }
    }
    IEnumerator GetBaoName() {

        UnityWebRequest uwr = UnityWebRequest.Get("https://config.example/TapDemons/PanDuan/QianMing");

        yield return uwr.SendWebRequest();
        if (uwr.isHttpError || uwr.isNetworkError) {

        } else {
            // Field 0 is the mode, and the remaining fields are accepted identifiers compared with
            // youXiQianMing, which Start sets. If none match, mode 1 shows a warning, mode 2 loads
            // Level_ZuoBi, and any other mode does nothing.
            string a = uwr.downloadHandler.text;
            if (a != "0") {
                string[] strings = a.Split('#');
                int youXiCiShu = 0;
                for (int i = 1; i < strings.Length; i++) {
                    if (youXiQianMing == strings[i]) {
                        youXiCiShu++;
                    }
                }
                if (youXiCiShu == 0) {
                    if (strings[0] == "1") {
                        TiShiManager.Instens.SetWenBenTiShi("警告", "您正在玩破解版，如果喜欢这款游戏，请去TapTap下载正版。");
                    } else if (strings[0] == "2") {
                        SceneManager.LoadScene("Level_ZuoBi");
                    }
                }
            }
        }
    }
    IEnumerator GetGengXin() {

        UnityWebRequest uwr = UnityWebRequest.Get("https://config.example/TapDemons/PanDuan/TiShiGengXin");

        yield return uwr.SendWebRequest();
        if (uwr.isHttpError || uwr.isNetworkError) {
        } else {
            // The body is version#text. Both versions lose their dots and are parsed as integers,
            // so installed 1.2.3 becomes 123 and 1.3.0 becomes 130. Since 123 < 130, the update
            // panel opens with the text. A non-numeric version makes Convert.ToInt32 throw, which
            // ends the coroutine.
            string a = uwr.downloadHandler.text;
            if (a != "0") {
                string[] strings = a.Split('#');
                string banBenHao = strings[0];
                string text = strings[1];
                int quChuJieMianBanBenHao = Convert.ToInt32(Application.version.Replace(".", string.Empty));
                int jianChaBanBenHao = Convert.ToInt32(banBenHao.Replace(".", string.Empty));
                if (quChuJieMianBanBenHao < jianChaBanBenHao) {
                    QiangZhiGengXinTest.text = text;
                    QiangZhiGengXinUI.SetActive(true);
                } else {
                    QiangZhiGengXinUI.SetActive(false);
                }
            }
        }
    }
}
