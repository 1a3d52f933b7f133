/*
 * Dialog for the tower stored in MoShiKuManager.ZengYiTa. OpenUI sets time scale to 0 and writes a
 * title and description based on the tower's type. The touch button opens the tower and then
 * closes the dialog. The give-up button only closes it, and both paths set time scale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MSK_ZengYiTaUI : MonoBehaviour
{
    public Button openButton;
    public Button fangQiButton;

    public Text taiTouText;
    public Text neiRongText;
    public void SetWenBen()
    {
        string str;
        string str2;
        switch(MoShiKuManager.Instens.ZengYiTa.TaLeiXing)
        {
            case ZengYiTaEnum.liLiang:
                str = "红色水晶之塔";
                str2 = "【攻击力强化】";
                break;
            case ZengYiTaEnum.minJie:
                str = "黄色水晶之塔";
                str2 = "【攻击速度强化】";
                break;
            case ZengYiTaEnum.shouHu:
                str = "蓝色水晶之塔";
                str2 = "【防御力强化】";
                break;
            default:
                str = "没有水晶的塔";
                str2 = "【无强化】";
                break;
        }

        taiTouText.text = str;
        neiRongText.text = "你发现了一座神秘的塔，上面写满了古代文字，触摸它会获得一段时间的水晶祝福：" + str2 + "注意：同一时间只能激活一种增益效果！";
    }

    public void OpenUI()
    {
        Time.timeScale = 0;

        SetWenBen();
    }
    public void ChuMoTa()
    {
        // The tower is opened before the dialog closes, so its message is sent while the game is
        // still paused.
        MoShiKuManager.Instens.ZengYiTa.OpenZengYiTa();
        GuanBiTa();
    }
    void GuanBiTa()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1;
    }
    // Use this for initialization
    void Start()
    {
        // Listeners are added once in Start, so each click calls its handler once.
        openButton.onClick.AddListener(ChuMoTa);
        fangQiButton.onClick.AddListener(GuanBiTa);
    }


}
