/*
 * Polls a remote text resource when the component starts and again every 10 seconds. Each response
 * is parsed into an ID, an optional target and a message. A button, a marker object, an animator
 * flag and the button sprite are then set from whether that ID differs from the one saved in
 * PlayerPrefs. Opening the panel saves the latest ID, which clears the marker until a different ID
 * arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class YouXiGongGao : MonoBehaviour
{
    public Button GongGaoButton;
    Animator GongGaoDongHua;

    public Sprite[] GongGaoSprites;

    public GameObject New;

    public GameObject GongGaoUI;
    public Text GongGaoNeiRong;

    string dangQianID;
    string newID;
    string niChengID;

    float g;
   
    public void OpenGongGaoUI()
    {
        

        // Once the IDs are synced, dangQianID equals newID, so the lines below hide the marker,
        // clear IsNew and pick sprite 0.
        if (dangQianID != newID)
        {
            dangQianID = newID;
            PlayerPrefs.SetString("DangQianGongGaoIDKey", dangQianID);
        }

        New.SetActive(dangQianID != newID);

        GongGaoDongHua.SetBool("IsNew", dangQianID != newID);
        GongGaoButton.GetComponent<Image>().sprite = GongGaoSprites[dangQianID != newID?1:0];

        XuanZeGuanKa.Instens.OpenCloseUI(GongGaoUI);
    }


    void Start()
    {
        GongGaoDongHua = GetComponent<Animator>();
        // GetString returns an empty string when nothing has been saved yet, so any fetched ID
        // then counts as different.
        dangQianID = PlayerPrefs.GetString("DangQianGongGaoIDKey");

        GongGaoButton.onClick.AddListener(OpenGongGaoUI);

        StartCoroutine(GetGongGao());
        
    }
    private void Update()
    {
        // g is reset to 0 rather than reduced by 10, so each poll starts a fresh 10-second count.
        g += Time.deltaTime;
        if (g >= 10)
        {
            StartCoroutine(GetGongGao());
            g = 0;
        }
    }

    IEnumerator GetGongGao()
    {
        UnityWebRequest uwr = UnityWebRequest.Get("https://notice.example/TapDemons/raw/master/XinXi/GongGao");

        yield return uwr.SendWebRequest();

        if (uwr.isHttpError || uwr.isNetworkError)
        {
            GongGaoButton.gameObject.SetActive(false);
            New.SetActive(false);
            GongGaoDongHua.SetBool("IsNew", false);
            GongGaoButton.GetComponent<Image>().sprite = GongGaoSprites[0];
        }
        else
        {
           
                // A body of exactly "0" hides everything. Otherwise the body is split on '#':
                // "12#abc#text" gives newID "12", target "abc" and shown text "text", and with two
                // parts the target falls back to "0". newID must be numeric for Convert.ToInt64.
                if (uwr.downloadHandler.text != "0")
                {
                    string[] s = uwr.downloadHandler.text.Split('#');
                   
                    newID = s[0];
                    niChengID = s.Length == 3 ? s[1]:"0";
                    GongGaoNeiRong.text = (s[s.Length -1]) + "\n" +  TimeGetter.Instance.ZhuanHuanRiQi(System.Convert.ToInt64(newID));

                    // A target of "0" shows to everyone; any other target must match the display
                    // name or the player ID. On a mismatch the button keeps whatever state it had.
                    if (niChengID == "0" || niChengID ==  PlayerData.GetInstance().XianShiName|| niChengID == PlayerData.GetInstance().GetID())
                    {
                        GongGaoButton.gameObject.SetActive(true);

                        New.SetActive(dangQianID != newID);

                        GongGaoDongHua.SetBool("IsNew", dangQianID != newID);
                        GongGaoButton.GetComponent<Image>().sprite = GongGaoSprites[dangQianID != newID ? 1 : 0];
                    }                
                }
                else
                {
                    GongGaoButton.gameObject.SetActive(false);
                    New.SetActive(false);
                    GongGaoDongHua.SetBool("IsNew", false);
                    GongGaoButton.GetComponent<Image>().sprite = GongGaoSprites[0];
                }


          
           
        }

         
    }
}
