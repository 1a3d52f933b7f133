/*
 * Battle-scene UI hub reached through a static instance set in Awake. It forwards tips to
 * TiShiManager and switches tagged panels. It opens the failure and reward screens, and plays
 * dialogue by setting the text and then firing an animator trigger. It resets the trap and sheep
 * bonuses before a replay. Start shifts the battle UI's top edge for tall screens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 战斗界面的UI，挂在战斗场景的 GameManager 物体上
/// </summary>
public class GameGUI : MonoBehaviour
{
    public static GameGUI instance { get; private set; }

    public GameObject fuHuo;//复活界面
    public GameObject GuangGaoZheZhaoGO;//广告遮罩

    [SerializeField] private GameObject gameOverGO;//挑战失败界面
    [SerializeField] private TongGuanJieMian tongGuanJieMian;//通关奖励界面
    [SerializeField] private RectTransform zhanDouUI;

    //对白
    [SerializeField] private Animator duiBaiAnimator;
    [SerializeField] private Text duiBaiText;
    [SerializeField] private string[] liXianDuiBai;//离线对白：0 普通，1 满24小时
    [SerializeField] private string[] jieSuoDuiBai;//英雄加入队伍的对白，按英雄序号

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        SetPingMu();
    }

    public void SetTiShi(string neiRong, float a)
    {
        TiShiManager.Instens.SetTiShi(neiRong);
    }

    public void SetTiShi_01(string neiRong, float a)
    {
        TiShiManager.Instens.SetCuoWuTiShi(neiRong);
    }

    /// <summary>
    /// FindGameObjectsWithTag returns only active objects, so this hides every other open panel and
    /// then toggles the target. At most one tagged panel stays open, and calling it twice on the
    /// same panel closes it.
    /// </summary>
    public void OpenCloseUI(GameObject gameObject)
    {
        GameObject[] go = GameObject.FindGameObjectsWithTag("Panel");
        for (int i = 0; i < go.Length; i++)
        {
            if (go[i] != gameObject)
                go[i].SetActive(false);
        }
        gameObject.SetActive(!gameObject.activeSelf);
    }

    //挑战失败
    public void OpenGameOver()
    {
        gameOverGO.SetActive(true);
    }

    //通关奖励
    public void OpenJiangLiJieMian(ZhuangBei[] zhuangBei, float diaoLuoLv, float time)
    {
        tongGuanJieMian.gameObject.SetActive(true);
        tongGuanJieMian.OpenJiangLiJieMian(zhuangBei, diaoLuoLv, time);
    }

    //离线奖励对白  1 普通，2 满24小时
    public void LiXianDuiBai(int i)
    {
        // The argument is 1-based, so 1 reads index 0 and 2 reads index 1.
        DuiBai(liXianDuiBai[i - 1]);
    }

    //英雄加入队伍对白
    public void JieSuoDuiBai(int heroID)
    {
        // The hero ID is used directly as the array index, so the array must hold an entry for
        // every hero ID passed in.
        DuiBai(jieSuoDuiBai[heroID]);
    }

    private void DuiBai(string duiBai)
    {
        duiBaiText.text = duiBai;
        duiBaiAnimator.SetTrigger("DuiBai");
    }

    /// <summary>
    /// 恢复加成：离开战斗前把陷阱和变羊的加成恢复为1，免得带到下一场战斗
    /// </summary>
    public void HuiFuJiaCheng()
    {
        PlayerDataModel.GetInstance().SetXianJingJiaCheng(1);
        PlayerDataModel.GetInstance().SetBianYangJiaCheng(1);
    }

    //再刷本关
    public void ChongShua()
    {
        HuiFuJiaCheng();
        // Bonuses are reset first so the replayed level starts from 1.
        PlayerDataModel.GetInstance().SaveLoadLevel();
        SceneManager.LoadScene("Level_Loading");
    }

    //UI刘海屏适配
    public void SetPingMu()
    {
        // A 1080x2340 screen gives about 0.46, which passes when the full-screen flag is set, so
        // the top edge drops 70 units. Other screens keep an offset of 0.
        if ((float)Screen.width / (float)Screen.height <= 0.5 && PlayerDataModel.GetInstance().isQuanMianPing)
        {
            zhanDouUI.offsetMax = new Vector2(zhanDouUI.offsetMax.x, -70);
        }
        else
        {
            zhanDouUI.offsetMax = new Vector2(zhanDouUI.offsetMax.x, 0);
        }
    }
}
