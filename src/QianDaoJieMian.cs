/*
 * Runs a sign-in panel that also hosts a level-teleport popup. Start wires the teleport button to
 * TiaoZhuan, which uses the level ID stored by OpenTiaoZhuanUI, so the popup has to be opened
 * through that method before the button is pressed. Every frame, Update switches between the hint
 * object and the task panel depending on whether TimeGetter reports a time of -1, and rewrites the
 * title with the sign-in level. CeShiWangLuo switches the same two objects after a web request,
 * and ShanChuCunDang deletes five sign-in PlayerPrefs keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//签到界面
public class QianDaoJieMian : MonoBehaviour
{
    [SerializeField]
    private GameObject tiShiGO;//时间没设置提示
    [SerializeField]
    private GameObject renWuMianBianGO;//任务面板
    public GameObject TiaoZhuanUI;//传送UI
    public Button TiaoZhuanButton;//传送
    /// <summary>
    /// Stays 0 until OpenTiaoZhuanUI sets it; TiaoZhuan uses whichever value was stored last.
    /// </summary>
    private int levelID;//传送ID
    public Text qianDaoBiaoTiText;//签到标题
    private bool shiBai_Bool;

    private void Awake()
    {
        shiBai_Bool = false;
    }

    void Start()
    {
        //传送按钮
        TiaoZhuanButton.onClick.AddListener(TiaoZhuan);
    }

    //打开传送界面
    public void OpenTiaoZhuanUI(int ID)
    {
        levelID = ID;

        TiaoZhuanUI.SetActive(true);
    }

    /// <summary>
    /// 传送
    /// </summary>
    private void TiaoZhuan()
    {
        // Unlock check: with GuanKaLevel 3, IDs up to 3 pass, and ID 4 shows the "not unlocked"
        // error hint.
        if (PlayerDataModel.GetInstance().GuanKaLevel >= levelID)
        {
            // The target level is stored and saved, difficulty is reset to 0 and HuiFuJiaCheng
            // runs, all before LoadScene switches to the loading scene.
            PlayerDataModel.GetInstance().LoadLevel_Int = levelID;
            PlayerDataModel.GetInstance().SaveLoadLevel();
            PlayerDataModel.GetInstance().SetGameNanDu(0);
            GameGUI.instance.HuiFuJiaCheng();
            UnityEngine.SceneManagement.SceneManager.LoadScene("Level_Loading");
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("您还未解锁该关卡！");
        }
    }

    //关闭传送界面
    public void CloseTiaoZhuanUI()
    {
        TiaoZhuanUI.SetActive(false);
    }

    private void OnEnablie()
    {
        StartCoroutine(CeShiWangLuo());
    }

    /// <summary>
    /// 判断网络
    /// </summary>
    private void JianChaWangLuo()
    {
        // A time of -1 from TimeGetter shows the hint and hides the task panel; any other value
        // does the reverse.
        if (TimeGetter.Instance.Time == -1)
        {
            tiShiGO.SetActive(true);
            renWuMianBianGO.SetActive(false);
        }
        else
        {
            tiShiGO.SetActive(false);
            renWuMianBianGO.SetActive(true);
        }

        qianDaoBiaoTiText.text = "每日签到任务【等级：" + PlayerDataModel.GetInstance().QianDaoLevel + "】";
    }

    /// <summary>
    /// 删除签到存档
    /// </summary>
    public void ShanChuCunDang()
    {
        // These keys are removed from plain PlayerPrefs; nothing here refreshes the panel
        // afterward.
        PlayerPrefs.DeleteKey("QianDaoZongShu_Key");
        PlayerPrefs.DeleteKey("QianDaoTianShu_Key");
        PlayerPrefs.DeleteKey("QianDaoJinDu_Key");
        PlayerPrefs.DeleteKey("QianDaoDengDai_Key");
        PlayerPrefs.DeleteKey("QianDaoMuBiaoTime_Key");
    }

    void Update()
    {
        JianChaWangLuo();
    }

    IEnumerator CeShiWangLuo()
    {
        // The hint is shown and the task panel hidden while the request is pending; on an HTTP or
        // network error nothing more is changed, and on success they are swapped and the title is
        // set.
        tiShiGO.SetActive(true);
        renWuMianBianGO.SetActive(false);

        UnityEngine.Networking.UnityWebRequest uwr = UnityEngine.Networking.UnityWebRequest.Get("http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=1");
        yield return uwr.SendWebRequest();

        if (uwr.isHttpError || uwr.isNetworkError)
        {
        }
        else
        {
            tiShiGO.SetActive(false);
            renWuMianBianGO.SetActive(true);

            qianDaoBiaoTiText.text = "每日签到任务【等级：" + PlayerDataModel.GetInstance().QianDaoLevel + "】";
        }
    }
}
