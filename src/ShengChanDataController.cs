/*
 * Persists across scene loads and drives ShengChanDataModel. It runs the model's per-frame
 * production once loading has finished, and saves the model's time and the game when the app
 * pauses or quits. On resume it settles offline resources. Loading has two steps, Load now and
 * LoadOver one second later. Offline settlement needs TimeGetter to hold a time other than -1 and
 * only applies in two named scenes, where a large enough gap also opens the offline-resource UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class ShengChanDataController : MonoBehaviour
{
    public static ShengChanDataController Instance { get; private set; }
    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            ShengChanDataModel.GetInstance().SaveTime();
            Debug.Log("进入后台");
            ShuJuDate.Instance.SaveGame();
        }
        else 
        {

            // Invoke finds the method by its name string, so renaming HouTaiLiXianZiYuan breaks
            // this call; settlement starts 0.2 seconds after resuming.
            Invoke("HouTaiLiXianZiYuan", 0.2f);
            Debug.Log("进入游戏");

        }
     
    }

    private void OnApplicationQuit()
    {
        // Quitting performs the same two saves as pausing.
        ShengChanDataModel.GetInstance().SaveTime();
        ShuJuDate.Instance.SaveGame();
    }

    public void HouTaiLiXianZiYuan()
    {
        // Skips everything while TimeGetter reports -1; otherwise the two totals are read before
        // HuoQuLiXianZiYuan runs, so the UI gets them as they stood before that call.
        if (TimeGetter.Instance.Time != -1)
        {

            ShengChanDataModel.GetInstance().LiXianZiYuan();
            long L_Muzhi = ShengChanDataModel.GetInstance().LiXianMuCai;
            long L_Kuangshi = ShengChanDataModel.GetInstance().LiXianKuangShi;

            Scene currentScene = SceneManager.GetActiveScene();
            // Outside these two scenes the values are computed but HuoQuLiXianZiYuan is not
            // called.
            if (currentScene.name == "Level_GuanKa" || currentScene.name == "Level_01")
            {
                long Time = TimeGetter.Instance.Time - ShengChanDataModel.GetInstance().ZiYuanLiXianTime;
                // With Time 1,000,000 and ZiYuanLiXianTime 930,000 the gap is 70,000, so resources
                // are granted and the UI opens; with 950,000 the gap is 50,000, so they are
                // granted without the UI.
                if (Time >= 60000)
                {
                    ShengChanDataModel.GetInstance().HuoQuLiXianZiYuan();
                    LiXianZiYuanUIManager.Instens.SetLiXianZiYuan(Time, L_Muzhi, L_Kuangshi);
                }
                else
                {
                    ShengChanDataModel.GetInstance().HuoQuLiXianZiYuan();
                }
            }
        }
        
    }

 

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Keeps this object alive across scene loads, so pause, quit and Update handling continue
        // in every scene.
        DontDestroyOnLoad(gameObject);
    }

    #region 加载数据
    public void LoadShengChanDate()
    {
        ShengChanDataModel.GetInstance().Load();
        // LoadOver is invoked by name one second after Load.
        Invoke("LoadOver", 1.0f);
    }
    void LoadOver()
    {
        ShengChanDataModel.GetInstance().LoadOver();
    }
    #endregion

    void Update()
    {
        // Production runs once per frame, but only while the model's IsLoadOver flag is true.
        if (ShengChanDataModel.GetInstance().IsLoadOver)
        {
            ShengChanDataModel.GetInstance().ShengChanZiYuan();
        }
    }
    IEnumerator GetLiXianZiYuan()
    {
        UnityWebRequest uwr = UnityWebRequest.Get("http://time.example/time.asp");
        yield return uwr.SendWebRequest();
        // The response body is not read; a successful request only triggers the same settlement as
        // HouTaiLiXianZiYuan, without its -1 time check.
        if (uwr.isHttpError || uwr.isNetworkError)
        {
            

        }
        else
        {
           
            ShengChanDataModel.GetInstance().LiXianZiYuan();
            long L_Muzhi = ShengChanDataModel.GetInstance().LiXianMuCai;
            long L_Kuangshi = ShengChanDataModel.GetInstance().LiXianKuangShi;

            Scene currentScene = SceneManager.GetActiveScene();
            if (currentScene.name == "Level_GuanKa" || currentScene.name == "Level_01") {
                long Time = TimeGetter.Instance.Time - ShengChanDataModel.GetInstance().ZiYuanLiXianTime;
                if (Time >= 60000)
                {
                    ShengChanDataModel.GetInstance().HuoQuLiXianZiYuan();
                    LiXianZiYuanUIManager.Instens.SetLiXianZiYuan(Time, L_Muzhi, L_Kuangshi);
                }
                else
                {
                    ShengChanDataModel.GetInstance().HuoQuLiXianZiYuan();
                }
            }
        }
    }

}
