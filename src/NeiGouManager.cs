/*
 * Fetches the current in-app purchase event from a web endpoint when the object starts, and keeps
 * itself across scene loads. The response JSON fills NeiGouHuoDongClass. IsHuoDong then reports
 * whether that event is still running by comparing its end time with TimeGetter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
public class NeiGouManager : MonoBehaviour
{
    public static NeiGouManager Instance { get; private set; }

    /// <summary>
    /// Starts as an empty instance with an end time of 0, so until the request finishes IsHuoDong
    /// is false for any positive current time.
    /// </summary>
    NeiGouHuoDongClass neiGouHuoDong = new NeiGouHuoDongClass();
    
    private void Awake()
    {
        Instance = this;

    }


    // Start is called before the first frame update
    void Start()
    {
        GetHuoDong();
        DontDestroyOnLoad(this.gameObject);
    }

    public NeiGouHuoDongClass NeiGouHuoDong { get { return neiGouHuoDong; } }

    public void GetHuoDong()
    {
        StartCoroutine(GetNeiGouHuoDongXinXi());
    }

    public bool IsHuoDong()
    {
        if (TimeGetter.Instance.Time != -1 && neiGouHuoDong != null)
        {
            // A current time equal to the end time still counts as active; only a later time ends
            // the event.
            if (TimeGetter.Instance.Time > neiGouHuoDong.HuoDongJieShuTime)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            return false;
        }
    }

    IEnumerator GetNeiGouHuoDongXinXi()
    {
        UnityWebRequest uwr = UnityWebRequest.Get("https://config.example/TapDemons/HuoDong/NeiGouHuoDongXinXi");
        yield return uwr.SendWebRequest();

        // A failed request, or a body of exactly "0", leaves no event, and IsHuoDong then returns
        // false.
        if (uwr.isHttpError || uwr.isNetworkError)
        {
            neiGouHuoDong = null;
        }
        else
        {
            // 连接成功后的处理函数
            string backStr = uwr.downloadHandler.text;

            if (backStr != "0")
            {
                // JsonUtility matches the JSON keys to the public field names below, so renaming a
                // field drops that value silently.
                neiGouHuoDong = JsonUtility.FromJson<NeiGouHuoDongClass>(backStr);
            }
            else
            {
                neiGouHuoDong = null;
            }

        }

    }
}



[System.Serializable]
public class NeiGouHuoDongClass
{
    public string HuoDongLeiXing;

    /// <summary>
    /// Compared directly with TimeGetter.Instance.Time, so it must be in the same units.
    /// </summary>
    public long HuoDongJieShuTime;

    public string HuoDongName;

    public int HuoDongBeiShu;

    public string HuoDongJieShao;
}
