using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;

/// <summary>
/// Fetches a text file shaped "version#notice" and enables the update button only when that version
/// is newer than the installed one.
/// </summary>
public class BanBenNeiRong : MonoBehaviour
{

    public Text taiTouText;         //顶部的标题文本
    public Text neiRongText;        //公告的邢内容
    public Text anNiuText;          //按钮的文本
    public Button gengXinButton;    //更新按钮

    //公告的内容
    private string banBenHao;     //版本
    private string gongBaoNeiRong;    //公告内容    

    public GameObject BanBenXinXiUIGO;

    void Start()
    {
        StartCoroutine(SendRequest());
        gengXinButton.onClick.AddListener(GengXinYouXi);
    }

    private void GengXinYouXi()
    {
        // Channel ID 0 opens the TapTap page; any other value opens the Google Play page.
        if (PlayerDataModel.GetInstance().AnZhuoQuDaoID == 0)
        {
            Application.OpenURL("https://www.taptap.com/app/TAPTAP_APP_ID/review");
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=GOOGLE_PLAY_APP_ID");
        }

        CloseGongGao();
    }
    public void CloseGongGao()
    {
        BanBenXinXiUIGO.SetActive(false);

    }


    IEnumerator SendRequest()
    {
        neiRongText.text = "\n正在获取内容，请稍等...\n";
        anNiuText.text = "游戏版本";

        UnityWebRequest uwr = UnityWebRequest.Get("https://updates.example/raw/master/XinXi/BanBenXinXi");           //需要去掉版本号里面的“.”
        yield return uwr.SendWebRequest();
        if (uwr.isHttpError || uwr.isNetworkError)
        {
            neiRongText.text = "\n网络请求失败！或者网络错误！\n";
        }
        else
        {
            // The file must contain a '#'; without one, a[1] throws and the coroutine stops with
            // the loading text still shown.
            string[] a = uwr.downloadHandler.text.Split('#');
            banBenHao = a[0];
            gongBaoNeiRong = a[1];
            // Versions are compared as integers after removing the dots, e.g. "1.2.10" becomes
            // 1210. This only orders correctly while each part keeps the same number of digits,
            // and it throws if any non-digit character remains.
            int o = Convert.ToInt32(Application.version.Replace(".", string.Empty));
            int i = Convert.ToInt32(banBenHao.Replace(".", string.Empty));
            if (o >= i)    //保证不会小于原来的版本
            {
                neiRongText.text = "\n最新版本：" + banBenHao + "\n" + gongBaoNeiRong + "\n";

                gengXinButton.interactable = false;
                gengXinButton.gameObject.transform.Find("Text").GetComponent<Text>().text = "当前是最新版本";
            }
            else
            {
                neiRongText.text = "\n当前版本：" + Application.version + "，最新版本：" + banBenHao + "\n" + gongBaoNeiRong + "\n";

                gengXinButton.interactable = true;
                gengXinButton.gameObject.transform.Find("Text").GetComponent<Text>().text = "更新版本";
                anNiuText.text = "游戏版本(有新版本)";
            }
        }

    }
}
