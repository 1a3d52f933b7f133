/*
 * Runs the first-battle tutorial as a chain of dialogue scenes and gameplay prompts. Two counters
 * share the work. takeLevel is the stage: Update waits for its trigger (a one-second delay,
 * experience of 15 or 40, the hero losing HP, a full rage bar, hero level 3) and then opens a
 * scene. index is the position in neiRong, which OnClick advances on each press of the dialogue
 * button. Each scene's last click closes the dialogue, raises takeLevel and shows a prompt for the
 * player's next action. After the final scene, 1 is stored under DuiBai_Key, so this and later
 * runs show the hero and buttons and destroy this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Take_01 : MonoBehaviour
{
    private GameManager gameManager;
    private GameGUI gameGUI;
    private DuiBaiManager duiBaiManager;
    private DemonsManager demonsManager;
    [SerializeField]
    private GameObject jianTouGO;//引导箭头
    [SerializeField]
    private GameObject UPHero01GO;//主角模块
    [SerializeField]
    private GameObject demonsGO;//怪物模块
    private UP_Heros UPHero01;//主角模块
    public AudioClip[] playerSound_DuiBai;//玩家对白声音
    public AudioClip[] bossSound_DuiBai;//怪物对白声音
    public AudioClip playerSound_ShouShang;//玩家受伤声音
    /// <summary>
    /// Tutorial stage, from 0 to 6; Update has a trigger for stages 0 to 5, and OnClick raises the
    /// stage as each scene closes.
    /// </summary>
    private int takeLevel;
    public Sprite[] image_BeiJing;//对白背景图片
    public Sprite[] image_JiangSe;//对白任务图片
    public Sprite[] image_Damons;//对白怪物图片
    /// <summary>
    /// Index 0 is the monster's speaker name and index 1 the hero's; stage 0 sets the hero's to ???
    /// until the click at index 3 restores it.
    /// </summary>
    private string[] name = { "皮皮虾怪", "莉安卡" };//对白角色名字
    /// <summary>
    /// Next neiRong entry to show on click; starts at 1 because stage 0 opens the first scene with
    /// entry 0.
    /// </summary>
    public int index = 1;
    /// <summary>
    /// The '...' entries are never shown: Update steps index over each one before opening the next
    /// scene, e.g. stage 1 moves index from 6 to 7, shows entry 7 and leaves index at 8. Entry 3
    /// reads PlayerData's XianShiName once, when this component is created.
    /// </summary>
    private string[] neiRong =
    {
        "哇哈哈哈～～愚蠢的人类，你竟敢挑战我？ （怪物仔细打量着你。。。） " +
        "哼！！骨瘦如柴，我对牙签不感兴趣。趁我肚子不饿赶紧逃吧。",
    
        "区区一个皮皮虾竟如此嚣张！！！ （语音仅供参考，请以文字为准。。。）",
    
        "哎呦～这个妹子不错。 皮皮虾？睁大你的双眼！" +
        " 我的坐骑是只大龙虾！！",
    
        "嗨～"+PlayerData.GetInstance().XianShiName+"，你好～我叫莉安卡，是一名战士。 看得出你是个新手，不用紧张，我来教你如何战斗！",
    
        "不过，看你的身体状态确实不适合出来走走，" +
        " 更不是什么练武奇才。不过左臂还是蛮健壮的嘛。 啊！！！难。。。难道这是传说中的 麒！ 麟！ 臂！！！ ？",
    
        "快！！！让我见识下！！！（点击怪物进行攻击。）",
    
        "...",

        "哦呦～～你的小拳拳捶的我好舒服啊。 继续！！再靠下点。。。",
    
        "呃～～确实没有想象中强啊。。。这么长时间都白练了吗？看来你需要加强训练！！升级你的麒麟臂让他变的更强吧" +
        " （每次攻击怪物都会获得经验。收集经验可以对你的麒麟臂进行升级）。",
    
        "...",
    
        "嗯～～变强了那么一丢丢，不过要想吃到你面前的皮皮虾，火候太小了。" +
        " 让我加入你的队伍，与你并肩作战！",

        "战斗力不足5的渣渣们～ 踩扁你们就跟踩扁蚂蚁一样容易。",

        "呃～～皮皮虾还真是皮！！！少废话，看剑！！",

        "...",

        "啊～～我被怪物弄伤了！！！这样下去我会死的，" +
        " 如果你不忍心这样的话，快戳我给我疗伤。",

        "...",

        "喝啊～～我现在浑身充满的力量，感觉马上就要爆发出来了。" +
        " 快点击左上角蓝色技能按钮释放我的技能。",
    
        "...",
    
        "看来你已经熟练掌握要领了，" +
        " 以后就靠你了，请多关照。",
        
        "去死吧！！ 虫砸啊！！！",
    };

    //UI与脚本
    public GameObject nextButtonGO;//对白UI
    public GameObject hero01;//Hero01模型
    public GameObject GongNengAnNiu;//角色功能按钮
    public GameObject wenBenTiShiGO;//文本提示
    private Text wenBenTiShi_Text;//文本提示文本
    private HeroManager heroManager;//Hero01的管理器
    private Heros hero;//Hero01的数据
    private Button nextButton;


    float time;
    /// <summary>
    /// True while a scene is open; every trigger in Update checks it, so a scene is not opened
    /// again while one is showing.
    /// </summary>
    private bool takeIsStart;//是否开始对白

    private Canvas canvas;//UI层
    public GameObject Canvas_GO;//UI层的物体
    private RectTransform rectTransform;
    private Vector2 pos;

    /// <summary>
    /// 1 once the tutorial has been completed, read from PlayerPrefs in Start.
    /// </summary>
    private int duiBai;
    private void Start()
    {
        // Init runs first because the listener and the sprite swap below need nextButton and
        // gameManager.
        Init();
        duiBai = PlayerPrefs.GetInt("DuiBai_Key", 0);

        nextButton.onClick.AddListener(() => { OnClick(); });

        // Every scene uses background slot 0, so this makes all of them show GameManager's
        // background.
        image_BeiJing[0] = gameManager.BeiJingSprite;
    }

    public void OnClick()
    {
        // Only index values that are reached at click time have a case; any other value makes a
        // click do nothing. DuiBaiHuanJiao switches portrait and speaker name, while DuiBaiQieHuan
        // keeps the speaker and only changes the text. The closing cases (6, 9, 13, 15, 17, 20)
        // hide the dialogue and move to the next stage without changing index.
        switch (index)
        {
            case 1:
                MusicManager.instance.RandomizeSfx_PlayerHit(playerSound_DuiBai);
                duiBaiManager.DuiBaiHuanJiao(image_JiangSe[0], name[1], neiRong[index]);
                index++;
                break;
            case 2:
                MusicManager.instance.RandomizeSfx_PlayerHit(bossSound_DuiBai);
                duiBaiManager.DuiBaiHuanJiao(image_Damons[0], name[0], neiRong[index]);
                index++;
                break;
            case 3:
                // Restores the hero's name, which stage 0 replaced with ???.
                name[1] = "莉安卡";
                MusicManager.instance.RandomizeSfx_PlayerHit(playerSound_DuiBai);
                duiBaiManager.DuiBaiHuanJiao(image_JiangSe[0], name[1], neiRong[index]);
                index++;
                break;
            case 4:
                MusicManager.instance.RandomizeSfx_PlayerHit(playerSound_DuiBai);
                duiBaiManager.DuiBaiQieHuan(neiRong[index]);
                index++;
                break;
            case 5:
                MusicManager.instance.RandomizeSfx_PlayerHit(playerSound_DuiBai);
                duiBaiManager.DuiBaiQieHuan(neiRong[index]);
                index++;
                break;
            case 6:
                duiBaiManager.DuiBaiXiaoShi();
                duiBaiManager.isTake = false;
                takeIsStart = false;
                takeLevel++;
                wenBenTiShi_Text.text = "点击怪物，进行攻击！";
                // Places the prompt at anchored position (0, 195); case 15 moves it to (0, 533)
                // for the healing hint.
                pos.x = 0f;
                pos.y = 195f;
                wenBenTiShiGO.GetComponent<RectTransform>().anchoredPosition = pos;
                wenBenTiShiGO.SetActive(true);
                break;
            case 8:
                MusicManager.instance.RandomizeSfx_PlayerHit(playerSound_DuiBai);
                duiBaiManager.DuiBaiHuanJiao(image_JiangSe[0], name[1], neiRong[index]);
                index++;
                break;
            case 9:
                duiBaiManager.DuiBaiXiaoShi();
                duiBaiManager.isTake = false;
                takeIsStart = false;
                takeLevel++;
                GongNengAnNiu.SetActive(true);
                wenBenTiShi_Text.text = "点击角色按钮，并提升主角的等级，使其变得更强！";
                jianTouGO.SetActive(true);
                wenBenTiShiGO.SetActive(true);
                break;
            case 11:
                jianTouGO.SetActive(false);
                MusicManager.instance.RandomizeSfx_PlayerHit(bossSound_DuiBai);
                duiBaiManager.DuiBaiHuanJiao(image_Damons[0], name[0], neiRong[index]);
                index++;
                break;
            case 12:
                MusicManager.instance.RandomizeSfx_PlayerHit(playerSound_DuiBai);
                duiBaiManager.DuiBaiHuanJiao(image_JiangSe[0], name[1], neiRong[index]);
                index++;
                break;
            case 13:
                duiBaiManager.DuiBaiXiaoShi();
                duiBaiManager.isTake = false;
                takeIsStart = false;
                takeLevel++;
                wenBenTiShiGO.SetActive(false);
                // Activates the first hero in HeroPool, initialises the upgrade module and shows
                // the model; from here heroManager's HP, rage and level drive stages 3 to 5.
                HeroPool.Instens.SuoYouHero[0].JiHuoHero();
                UPHero01.Init();
                hero01.SetActive(true);
                
                gameGUI.SetTiShi("莉安卡 加入队伍中。", 1f);
                break;
            case 15:
                duiBaiManager.DuiBaiXiaoShi();
                duiBaiManager.isTake = false;
                takeIsStart = false;
                takeLevel++;
                wenBenTiShi_Text.text = "点击英雄头像，给她加血。";
                pos.x = 0f;
                pos.y = 533f;
                wenBenTiShiGO.GetComponent<RectTransform>().anchoredPosition = pos;
                wenBenTiShiGO.SetActive(true);
                break;
            case 17:
                duiBaiManager.DuiBaiXiaoShi();
                duiBaiManager.isTake = false;
                takeIsStart = false;
                takeLevel++;
                wenBenTiShi_Text.text = "点击屏幕左上边的蓝色技能图标，释放英雄技能！并让你的英雄升到3级。";
                jianTouGO.SetActive(true);
                wenBenTiShiGO.SetActive(true);
                break;
            case 19:
                jianTouGO.SetActive(false);
                MusicManager.instance.RandomizeSfx_PlayerHit(bossSound_DuiBai);
                duiBaiManager.DuiBaiHuanJiao(image_Damons[0], name[0], neiRong[index]);
                index++;
                break;
            case 20:
                duiBaiManager.DuiBaiXiaoShi();
                duiBaiManager.isTake = false;
                takeIsStart = false;
                takeLevel++;
                wenBenTiShiGO.SetActive(false);
                // Storing 1 makes the next Update, and every later start, show the hero and
                // buttons and destroy this object.
                duiBai = 1;
                PlayerPrefs.SetInt("DuiBai_Key", duiBai);
                break;
        }


    }

    private void Init()
    {
        takeLevel = 0;
        // GameManager and DuiBai are looked up by object name, so the scene needs objects with
        // exactly these names.
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameGUI = GameObject.Find("GameManager").GetComponent<GameGUI>();
        demonsManager = demonsGO.GetComponent<DemonsManager>();
        duiBaiManager = GameObject.Find("DuiBai").GetComponent<DuiBaiManager>();
        nextButton = nextButtonGO.GetComponent<Button>();
        heroManager = hero01.GetComponent<HeroManager>();
        hero = HeroPool.Instens.SuoYouHero[0];
        UPHero01 = UPHero01GO.GetComponent<UP_Heros>();

        // The prompt text is the Text on the child named Text_TiShi.
        wenBenTiShi_Text = wenBenTiShiGO.transform.Find("Text_TiShi").GetComponent<Text>();
        canvas = Canvas_GO.GetComponent<Canvas>();
        rectTransform = Canvas_GO.transform as RectTransform;
    }

    void Update()
    {
        // Completed tutorial: the hero and the function buttons are shown directly and the
        // tutorial object removes itself.
        if (duiBai == 1)
        {
            hero01.SetActive(true);
            GongNengAnNiu.SetActive(true);
            Destroy(gameObject);
        }
        else
        {
            switch (takeLevel)
            {
                case 0:
                    time += Time.deltaTime;
                    // After one second the first scene opens with the monster's entry 0, and time
                    // is reset for the later stages.
                    if (time >= 1f && !takeIsStart)
                    {
                        MusicManager.instance.RandomizeSfx_PlayerHit(bossSound_DuiBai);
                        duiBaiManager.isTake = true;
                        name[1] = "???";
                        duiBaiManager.DuiBaiChuXian(image_BeiJing[0], image_Damons[0], name[0], neiRong[0]);
                        takeIsStart = true;
                        time = 0f;
                    }
                    break;

                case 1:
                    // At EXP 15 the monster speaks entry 7; index ends at 8 for the next click.
                    if (PlayerDataModel.GetInstance().EXP >= 15 && !takeIsStart)
                    {
                        MusicManager.instance.RandomizeSfx_PlayerHit(bossSound_DuiBai);
                        duiBaiManager.isTake = true;
                        index++;
                        duiBaiManager.DuiBaiChuXian(image_BeiJing[0], image_Damons[0], name[0], neiRong[index]);
                        takeIsStart = true;
                        index++;
                    }
                    break;

                case 2:
                    // At EXP 40 the hero speaks entry 10; index ends at 11.
                    if (PlayerDataModel.GetInstance().EXP >= 40 && !takeIsStart)
                    {
                        MusicManager.instance.RandomizeSfx_PlayerHit(playerSound_DuiBai);
                        duiBaiManager.isTake = true;
                        index++;
                        duiBaiManager.DuiBaiChuXian(image_BeiJing[0], image_JiangSe[0], name[1], neiRong[index]);
                        takeIsStart = true;
                        index++;
                    }
                    break;

                case 3:
                    // time only grows while the hero is below full HP, so the one-second wait
                    // pauses if HP is full again and resumes without a reset.
                    if (heroManager.HeroHP < hero.HeroHpMax && !takeIsStart)
                    {
                        time += Time.deltaTime;
                        if (time >= 1f && !takeIsStart)
                        {
                            MusicManager.instance.RandomizeSfx_PlayerHit(playerSound_ShouShang);
                            duiBaiManager.isTake = true;
                            index++;
                            duiBaiManager.DuiBaiChuXian(image_BeiJing[0], image_JiangSe[0], name[1], neiRong[index]);
                            takeIsStart = true;
                            index++;
                            time = 0f;
                        }
                    }
                    break;

                case 4:
                    // Waits half a second once the rage bar reaches 1, then shows entry 16 and
                    // leaves index at 17.
                    if (heroManager.HeroNuQiTiao_Float >= 1f && !takeIsStart)
                    {
                        time += Time.deltaTime;
                        if (time >= 0.5f && !takeIsStart)
                        {
                            MusicManager.instance.RandomizeSfx_PlayerHit(playerSound_DuiBai);
                            duiBaiManager.isTake = true;
                            index++;
                            duiBaiManager.DuiBaiChuXian(image_BeiJing[0], image_JiangSe[0], name[1], neiRong[index]);
                            takeIsStart = true;
                            index++;
                            time = 0f;
                        }
                    }
                    break;

                case 5:
                    // Hero level 3 opens the last hero scene with entry 18; the clicks at 19 and
                    // 20 finish the tutorial.
                    if (heroManager.HeroLevel >= 3 && !takeIsStart)
                    {
                        time += Time.deltaTime;
                        if (time >= 1f && !takeIsStart)
                        {
                            MusicManager.instance.RandomizeSfx_PlayerHit(playerSound_DuiBai);
                            duiBaiManager.isTake = true;
                            index++;
                            duiBaiManager.DuiBaiChuXian(image_BeiJing[0], image_JiangSe[0], name[1], neiRong[index]);
                            takeIsStart = true;
                            index++;
                            time = 0f;
                        }
                    }
                    break;
            }
        }

    }
}
