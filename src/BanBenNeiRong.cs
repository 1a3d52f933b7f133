/*
 * Shows a version notice panel. On start it fetches a text file over HTTP and splits it into the
 * latest version number and a notice. It compares that number with the running app's version, then
 * either disables the update button or enables it so it can open a store page and close the panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;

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

    /// <summary>
    /// Picks one of two store pages by the player's channel id, 0 choosing the first and any other
    /// value the second, then hides the panel.
    /// </summary>
    private void GengXinYouXi()
    {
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

    public static int BiJiaoBanBen(string x, string y)
    {
        string[] xs = x.Split('.');
        string[] ys = y.Split('.');
        for (int k = 0; k < Math.Max(xs.Length, ys.Length); k++)
        {
            int xv = k < xs.Length ? Convert.ToInt32(xs[k]) : 0;
            int yv = k < ys.Length ? Convert.ToInt32(ys[k]) : 0;
            if (xv != yv) return xv.CompareTo(yv);
        }
        return 0;
    }


    IEnumerator SendRequest()
    {
        // These placeholder texts stay until the coroutine resumes after the request finishes.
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
            // The response body is expected as the version, a '#', then the notice text; anything
            // after a second '#' is dropped.
            string[] a = uwr.downloadHandler.text.Split('#');
            banBenHao = a[0];
            gongBaoNeiRong = a[1];
            // Versions are compared part by part as integers, e.g. "1.2.10" is newer than
            // "1.2.9"; missing parts count as 0, and it throws if any part is not a number.
            int c = BiJiaoBanBen(Application.version, banBenHao);
            // c >= 0 means the running build is equal to or newer than the published one.
            if (c >= 0)    //保证不会小于原来的版本
            {
                neiRongText.text = "\n最新版本：" + banBenHao + "\n" + gongBaoNeiRong + "\n";

                gengXinButton.interactable = false;
                // The button's own label is found by the child name "Text" and is separate from
                // anNiuText.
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
