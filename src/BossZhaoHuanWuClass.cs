/*
 * A clickable summoned minion on a UI canvas, reused through BossZhaoHuanPool. ZhaoHuan revives it
 * with full hp, cleared timers and a random position, and each button click removes one hp. While
 * it is alive, Update fills the health bar and advances up to three separate timers: a normal
 * attack on a random hero, a skill, and a self-destruct. Normal death goes through SiWang, which
 * sets isDead, plays the death trigger and 0.4 seconds later returns the object to the pool under
 * zhaoHuanID and deactivates it. Subclasses override OnClick, GongJi, JNGongJi and SiWang to
 * change these steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossZhaoHuanWuClass : MonoBehaviour
{
    [SerializeField]
    protected int zhaoHuanID;
    public GameObject xueTiaoGO;
    public GameObject jiNengTiaoGO;
    private Image xueTiaoImage;
    private Image jiNengTiaoImage;
    protected Animator dongHuaZuJian;
    protected DemonsManager boss;

    protected Button myButton;

    [SerializeField]
    protected bool isGongJi;
    [SerializeField]
    protected float gongJiCD;
    [SerializeField]
    protected long gongJiDamage;

    [SerializeField]
    protected bool isJiNengGongJi;
    [SerializeField]
    protected float jiNengCD;

    [SerializeField]
    protected float ziHuiTime;



    protected int hp;
    [SerializeField]
    protected int hpMax;

    protected bool isDead;
    protected float i_GongJiTime;
    protected float i_JiNengTime;
    protected float i_ZiHuiTime;


    protected void Awake()
    {
        // Needs a scene object named Demons with a DemonsManager, plus an Animator and a Button on
        // this object and a XueTiao child under xueTiaoGO. JiNengTiao is looked up only when the
        // skill is enabled, which is the same condition under which Update reads it.
        boss = GameObject.Find("Demons").GetComponent<DemonsManager>();
        dongHuaZuJian = gameObject.GetComponent<Animator>();

        myButton = this.gameObject.GetComponent<Button>();
        xueTiaoImage = xueTiaoGO.transform.Find("XueTiao").GetComponent<Image>();
        if (isJiNengGongJi)
        {
            jiNengTiaoImage = jiNengTiaoGO.transform.Find("JiNengTiao").GetComponent<Image>();
        }
    }

    //掉血
    protected void DiaoXue(int shangHai)
    {
        // There is no dead check here because OnClick guards it. hp may go below zero, and any
        // value at or under zero dies: with hpMax 3, the third 1-point hit kills it.
        hp -= shangHai;
        dongHuaZuJian.SetTrigger("ShouShang");
        if (hp <= 0)
        {
            SiWang();
        }
    }

    protected virtual void OnClick()
    {
        if (!isDead)
        {
            int sHai = 1;
            DiaoXue(sHai);
            if (PlayerDataModel.GetInstance().IsTeXiao == 0)
            {
                Vector2 scenePos;
                Vector2 guiPos;
                scenePos.x = 0;
                scenePos.y = 100;

                // The popup lands at a random local point, with x in [-50, 50] and y in [50, 150]
                // before the extra 100, so y ends in [150, 250] under TX_Text.
                scenePos.x += Random.Range(-50f, 50f);
                scenePos.y += Random.Range(-50f, 50f);

                guiPos = scenePos;
                guiPos.y = scenePos.y + 100;
                GameObject demageGO = Pool.Instens.GetDemageText;
                Damage_Text demagetext = demageGO.GetComponent<Damage_Text>();
                demagetext.SetDemage(sHai);
                // Parented without keeping its world position, so the localPosition set next is
                // measured in TX_Text's space.
                demageGO.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                demageGO.GetComponent<RectTransform>().localPosition = guiPos;
            }
        }
  
        
    }

    //攻击
    protected virtual void GongJi(long d)
    {
        dongHuaZuJian.SetTrigger("GongJi");
        // The attack animation plays even when there are no heroes. The int overload of
        // Random.Range excludes its upper bound, so every index in the list can be picked.
        if (boss.herosList.Count > 0)
        {
            boss.herosList[Random.Range(0, boss.herosList.Count)].GetComponent<HeroManager>().BossHitHero(d);
        }
    }

    protected virtual void JNGongJi()
    {
        dongHuaZuJian.SetTrigger("GongJi");
        
    }

    //死亡
    protected virtual void SiWang()
    {
        isDead = true;
        dongHuaZuJian.SetTrigger("SiWang");
        // Invoke looks the method up by name, so YinCangZiJi must keep that name. The death
        // trigger gets 0.4 seconds before the object is pooled and hidden.
        Invoke("YinCangZiJi", 0.4f);
    }

    //隐藏自己
    protected void YinCangZiJi()
    {
        BossZhaoHuanPool.Instens.AddPool(zhaoHuanID, gameObject);

        gameObject.SetActive(false);
    }

    //召唤
    public void ZhaoHuan()
    {
        // jiNengTiaoGO must be assigned even for minions without the skill, because it is hidden
        // here.
        if (isJiNengGongJi)
        {
            jiNengTiaoGO.SetActive(true);
        }else
        {
            jiNengTiaoGO.SetActive(false);
        }
        
        //回满血
        isDead = false;
        // hp starts at zero, so this revival must run before the minion is used; with hpMax 5 the
        // bar starts full at 5/5.
        hp = hpMax;
        //重置时间
        i_GongJiTime = 0;
        i_JiNengTime = 0;
        i_ZiHuiTime = 0;

        //播放待机动画
        dongHuaZuJian.SetTrigger("DaiJi");

        //初始化位置
        float x = Random.Range(-200f, 200f);
        // Random local spot within ±200 horizontally and ±300 vertically of the parent's origin.
        float y = Random.Range(-300f, 300f);

        Vector3 suiJiPos = new Vector3(x, y);

        GetComponent<RectTransform>().localPosition = suiJiPos;

    }

    protected void Start()
    {
        // The listener is added once, and OnClick is virtual, so each click runs the subclass
        // override.
        myButton.onClick.AddListener(OnClick);
    }

    protected void Update()
    {
        //如果复活了
        if (!isDead)
        {
            //设置滚动条的值
            xueTiaoImage.fillAmount = ((float)hp) / (float)hpMax;

            //检测攻击
            //如果可以攻击，并且CD大于0
            if (isGongJi && gongJiCD > 0)
            {
                //计时
                i_GongJiTime += Time.deltaTime;
                //如果计时器达到了CD
                if (i_GongJiTime >= gongJiCD)
                {
                    //时间清零
                    i_GongJiTime = 0;
                    //释放攻击
                    GongJi(gongJiDamage);
                }
            }

            //检测技能
            if (isJiNengGongJi && jiNengCD > 0)
            {
                // The timer and the skill bar share one value. With jiNengCD 5, the bar is half
                // full after 2.5 seconds; reaching 5 resets it to 0, drops any overshoot, and
                // fires JNGongJi.
                i_JiNengTime += Time.deltaTime;
                jiNengTiaoImage.fillAmount = i_JiNengTime / jiNengCD;
                if (i_JiNengTime >= jiNengCD)
                {
                    i_JiNengTime = 0;
                    JNGongJi();
                }
            }

            if (ziHuiTime > 0)
            {
                i_ZiHuiTime += Time.deltaTime;
                if (i_ZiHuiTime >= ziHuiTime)
                {
                    // SiWang sets isDead, so self-destruct fires once, and the else branch then
                    // holds every timer at zero.
                    SiWang();
                }

            }
        }
        else
        {
            // Timers stay at zero while dead, so nothing carries over into the next ZhaoHuan.
            i_GongJiTime = 0;
            i_JiNengTime = 0;
            i_ZiHuiTime = 0;
        }

    }
}
