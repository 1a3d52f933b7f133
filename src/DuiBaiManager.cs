/*
 * Drives a dialogue panel: public calls set the background, portrait, name and text on child UI
 * elements and fire Animator triggers on the root and on the "NeiRong" child. DuiBaiChuXian opens
 * the panel and pauses the game by setting Time.timeScale to 0. DuiBaiHuanJiao and DuiBaiQieHuan
 * change the speaker or the line. DuiBaiXiaoShi closes the panel and sets timeScale back to 1.
 * Init, run from Start, caches every reference these calls use, so the public methods depend on
 * Start having run first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class DuiBaiManager : MonoBehaviour {
    private Animator duiBai_JiaoSe_Animator;
    private Animator duiBai_Kuang_Animator;

    private Image beiJing_Image;
    private Image jiaoSe_Image;

    private Text nameText;
    private Text duiHuaText;

    public bool isTake;
    
    //------------下面是新增的判断-------------//
    public bool isOver;         //是否结束（上一剧情）
    //----------------新增的判断 ---------------//
    public Button nextButton;   // 下一剧情按钮

    private int duiBaiIndex = 1;

    private void Start()
    {
        Init();
    }

    private void Init()
    {
        isOver = false;

        duiBai_JiaoSe_Animator = gameObject.GetComponent<Animator>();
        // Each lookup uses a path relative to this object; if a child is missing, Find returns
        // null and GetComponent throws, which stops Init before the later fields are set.
        duiBai_Kuang_Animator = gameObject.transform.Find("NeiRong").GetComponent<Animator>();

        jiaoSe_Image = gameObject.transform.Find("JiaoSe_Image").GetComponent<Image>();
        beiJing_Image = gameObject.transform.Find("BeiJing_Image").GetComponent<Image>();

        nameText = gameObject.transform.Find("NeiRong/Name_DuiBai/Name_Text").GetComponent<Text>();
        duiHuaText = gameObject.transform.Find("NeiRong/Kuang_DuiBai/DuiBai_Text").GetComponent<Text>();

        nextButton = gameObject.transform.Find("NeiRong/Button_Next").GetComponent<Button>();
    }

    //活动外部调用函数
    public void DuiBaiChuXian(Sprite beiJing, Sprite jiaoSe, string name, string neiRong)
    {
        // Pausing first means a coroutine waiting in scaled time would stall; WaitAndPrint handles
        // this through the isTake field.
        setTimeScale(true);
        SetImage_BeiJing(beiJing);
        SetImage_JiaoSe(jiaoSe);
        SetName(name);
        SetDuiBai(neiRong);

        DongHua_JiaoSe_ChuXian();
        DongHua_WenBenKuang_ChuXian();
    }

    public void DuiBaiHuanJiao(Sprite jiaoSeImage,string jiaoSeName,string neiRong)
    {
        DongHua_JiaoSe_HuanJiao();
        DongHua_WenBenKuang_HuanJiao();

        // The new portrait, name and text are applied 0.25 seconds after the swap triggers fire,
        // not in this call.
        StartCoroutine(WaitAndPrint(0.25f,jiaoSeImage,jiaoSeName,neiRong));
    }

    public void DuiBaiQieHuan(string neiRong)
    {
        DongHua_WenBenKuang_QieHuan();
        // Unlike a speaker change, the line text is replaced at once, in the same frame the
        // trigger is set.
        SetDuiBai(neiRong);    
    }

    public void DuiBaiXiaoShi()
    {
        DongHua_JiaoSe_XiaoShi();
        DongHua_WenBenKuang_XiaoShi();
        setTimeScale(false);
       
    }


    //按状态机的动画
    private void DongHua_JiaoSe_ChuXian()
    {
        duiBai_JiaoSe_Animator.SetTrigger("JiaoSe_ChuXian");
    }

    private void DongHua_JiaoSe_HuanJiao()
    {
        duiBai_JiaoSe_Animator.SetTrigger("JiaoSe_HuanJiao");
    }

    private void DongHua_JiaoSe_XiaoShi()
    {
        duiBai_JiaoSe_Animator.SetTrigger("JiaoSe_XiaoShi");
    }

    private void DongHua_WenBenKuang_ChuXian()
    {
        duiBai_Kuang_Animator.SetTrigger("WenBen_ChuXian");
    }

    private void DongHua_WenBenKuang_QieHuan()
    {
        duiBai_Kuang_Animator.SetTrigger("WenBen_QieHuan");
    }

    private void DongHua_WenBenKuang_HuanJiao()
    {
        duiBai_Kuang_Animator.SetTrigger("WenBen_HuanJiao");
    }

    private void DongHua_WenBenKuang_XiaoShi()
    {
        duiBai_Kuang_Animator.SetTrigger("WenBen_XiaoShi");

    }



    //按内容修改相应的组件内容
    private void SetName(string name)
    {
        nameText.text = name;
    }

    private void SetDuiBai(string neiRong)
    {
        duiHuaText.text = neiRong;
    }

    public void SetImage_JiaoSe(Sprite jiaoSe)
    {
        jiaoSe_Image.sprite = jiaoSe;
    }

    private void SetImage_BeiJing(Sprite beiJing)
    {
        beiJing_Image.sprite = beiJing;
    }


    private IEnumerator WaitAndPrint(float waitTime, Sprite jiaoSeImage, string jiaoSeName, string neiRong)
    {
        // WaitForSeconds counts scaled time, so with timeScale at 0 it would never finish; when
        // isTake is true the wait instead polls unscaled Time.realtimeSinceStartup once per frame.
        // Example: started at 10.0 seconds of real time, the loop yields until 10.25.
        if (isTake)
        {
            float start = Time.realtimeSinceStartup;
            while (Time.realtimeSinceStartup < start + waitTime)
            {
                yield return null;
            }
        }
        else
        {
            yield return new WaitForSeconds(waitTime);
        }

        SetImage_JiaoSe(jiaoSeImage);
        SetName(jiaoSeName);
        SetDuiBai(neiRong);
    }

    //对timeScale的控制
    public void setTimeScale(bool isTake)
    {
        // The parameter only selects 0 or 1; it shadows the isTake field read by WaitAndPrint and
        // leaves that field unchanged.
        if (isTake)
            Time.timeScale = 0;
        else
            Time.timeScale = 1;
    }

}
