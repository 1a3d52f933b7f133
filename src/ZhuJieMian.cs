/*
 * Title screen. Start initializes PlayerDataModel, keeps the display awake, applies the saved mute
 * flag to the background music and shows the app version. After six seconds the skip button
 * appears and the agreement toggle is ticked. StartGame loads Level_Loading only while that toggle
 * is on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ZhuJieMian : MonoBehaviour
{
    

    [SerializeField]
    private GameObject tiaoGuoButtonGO;
    [SerializeField]
    private GameObject CanvasGO;
    private Animator dongHua_Animator;

    private void Start()
    {
        PlayerDataModel.Init();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // A saved value of 1 mutes BGM; any other value, including the default 0, leaves it
        // audible.
        isJingYin= CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("JingYin_Key", 0);
        if (isJingYin == 1)
        {
            //开启静音
            BGM.mute = true;
        }else
        {
            BGM.mute = false;
        }
        tiaoGuoButtonGO.SetActive(false);
        dongHua_Animator = CanvasGO.GetComponent<Animator>();
        banBenText.text = "版本：" + Application.version;
        // Invoke calls XianShiAnNiu by name after six seconds.
        Invoke("XianShiAnNiu", 6f);
    }

    public void TiaoGuoJuQing()
    {
        // Skips the intro by firing the Canvas animator's trigger.
        dongHua_Animator.SetTrigger("DongHua_TiaoGuo");
        tiaoGuoButtonGO.SetActive(false);
    }

    private void XianShiAnNiu()
    {
        YongHuXieYi.isOn = true;
        tiaoGuoButtonGO.SetActive(true);
    }

    public void YinCangAnNiu()
    {
        tiaoGuoButtonGO.SetActive(false);
    }

    public void ChaKanXieYi()
    {
        // Opens the user agreement page in the system browser.
        Application.OpenURL("http://www.gamestudio.example/agreement.html");
    }

    public void StartGame()
    {
        if (YongHuXieYi.isOn)
        {
            SceneManager.LoadScene("Level_Loading");
        }else
        {
            // Otherwise the player is told to read and accept the agreement first.
            TiShiManager.Instens.SetCuoWuTiShi("请阅读并同意《用户协议》，才可以继续游戏");
        }
       
    }

    public GameObject YunCunDangUI;
    public Toggle YongHuXieYi;
    public void OpenYunCunDangUI()
    {
        this.YunCunDangUI.SetActive(true);
    }
    private int isJingYin;
    public Text banBenText;
    [SerializeField]
    private AudioSource BGM;
}
