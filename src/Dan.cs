/*
 * Represents one egg. On enable it reads its open flag from ChongWuPool.Instens.DanIsOpens by
 * danID, loads its saved colour, tints every image in danImage and fires an animator trigger for
 * the opened or idle state. ZaDan is called by the manager: it marks the egg open in the pool,
 * plays the break trigger, and draws a random pet from KeZhuaChongWu, passing it to ZhuBuChengGong
 * and showing its sprite. ChongZhiDan picks and saves a new random colour.
 */
using UnityEngine.UI;
using UnityEngine;

public class Dan : MonoBehaviour
{
    [SerializeField]
    private ChongWuDanManager chongWuDan;
    /// <summary>
    /// ES2保存密钥
    /// </summary>
    private string danYanSe_Key_New;
    /// <summary>
    /// 向量初始化
    /// </summary>
    const string danIV = "DAN12345";

    [SerializeField]
    private int danID;

    /// <summary>
    /// 3个蛋图集
    /// </summary>
    [SerializeField]
    private Image[] danImage;

    [SerializeField]
    private Animator animator;

    /// <summary>
    /// 蛋是否已经被扎
    /// </summary>
    private bool isOpen;
    public bool IsOpen
    {
        get { return isOpen; }
    }

    /// <summary>
    /// 捕捉到的宠物
    /// </summary>
    private ChongWuClass chongWu;

    /// <summary>
    /// 捕捉到的宠物图片
    /// </summary>
    [SerializeField]
    private Image chongWuImage;

    /// <summary>
    /// The tint is loaded or generated per egg, and it is white when no saved value exists.
    /// </summary>
    private Color color;//当前显示颜色

    /// <summary>
    /// 蛋被扎一下后调用
    /// </summary>
    public void ZaDan()
    {
        isOpen = true;
        ChongWuPool.Instens.ZaDan(danID);
        animator.SetTrigger("ZaKai");

        GetSuiJiChongWu();
    }

    private void GetSuiJiChongWu()
    {
        // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
        // Count-1 and the list must not be empty.
        chongWu = ChongWuPool.Instens.KeZhuaChongWu[Random.Range(0, ChongWuPool.Instens.KeZhuaChongWu.Count)];
        ChongWuPool.Instens.ZhuBuChengGong(chongWu);
        TiShiManager.Instens.SetTiShi("恭喜获得" + chongWu.CWName);
        chongWuImage.sprite = chongWu.JingLingTu;
        chongWuImage.gameObject.GetComponent<Animator>().SetTrigger("ZaKai");
    }

    private void IsZaKan()
    {
        if (isOpen)//已经被扎，进行动画操作
        {
            animator.SetTrigger("YiKai");
        }
        else//没有被扎，则进行播放动画                          
        {
            animator.SetTrigger("DaiJi");
        }
    }

    private void Load()
    {
        // The storage key is built from the plain name and then passed through JiaMi.Encrypt_New;
        // for example, danID 3 gives ChongWuDanYanSe03_Key.
        danYanSe_Key_New = JiaMi.Encrypt_New("ChongWuDanYanSe" + danID.ToString("00") + "_Key",danIV);

        isOpen = ChongWuPool.Instens.DanIsOpens[danID];

        if (ES2.Exists(danYanSe_Key_New) == true)
        {
            color = ES2.Load<Color>(danYanSe_Key_New);
        }
        else if(ES2.Exists("ChongWuDanYanSe" + danID.ToString("00") + "_Key"))
        {
            color = ES2.Load<Color>("ChongWuDanYanSe" + danID.ToString("00") + "_Key");
            ES2.Save<Color>(color, danYanSe_Key_New);
            ES2.Delete("ChongWuDanYanSe" + danID.ToString("00") + "_Key");
        }
        else
        {
            color = Color.white;
        }

    }
    /// <summary>
    /// 设置颜色
    /// </summary>
    private void SetColor()
    {
        for (int i = 0; i < danImage.Length; i++)
        {
            danImage[i].color = color;
        }
    }

    public void ChongZhiDan()
    {
        danYanSe_Key_New = JiaMi.Encrypt_New("ChongWuDanYanSe" + danID.ToString("00") + "_Key",danIV);
        // Each channel is drawn from 0 to 1 and saved at once. The images are not retinted here,
        // only on the next OnEnable through SetColor.
        color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
        ES2.Save<Color>(color, danYanSe_Key_New);

        DongHua();
    }
    #region 动画

    private void DongHua()
    {
        if (isOpen)//已经被扎，进行动画操作
        {
            animator.SetTrigger("YiKai");
        }
        else//没有被扎，则进行播放动画                          
        {
            animator.SetTrigger("DaiJi");
        }
    }

    #endregion

    /// <summary>
    /// Order matters here, because Load sets color and isOpen, which SetColor and DongHua then use.
    /// </summary>
    private void OnEnable()
    {
        Load();
        SetColor();
        DongHua();
    }
}
