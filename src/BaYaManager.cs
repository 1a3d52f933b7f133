/*
 * Runs a tooth-pulling bonus round. One of twelve teeth is picked at random as the bad one. A
 * click on a tooth plays its animation and, after a short delay, ends in one of two ways: a
 * success raises the count and the reward, and a failure ends the round with no diamonds. The
 * player can cash out at any time through the QueRenUI confirmation, and the round cashes out by
 * itself after 11 successful pulls. JieSuan picks a message by outcome and count, pays teeth and
 * diamonds into PlayerDataModel and shows the result panel, while the mute preference read in
 * Start gates every effect.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//拔牙游戏管理器
public class BaYaManager : MonoBehaviour
{
    public AudioSource BGM;
    public AudioSource YinXiao;
    public AudioClip[] BaYaSEs;
    public AudioClip YaoSE;
    /// <summary>
    /// 0 means sound on; any other value mutes.
    /// </summary>
    private int isJingYin;
    public QueRenUI queRenUI;

    public Text dangQianText;//当前的分
    public Text nestText;//下一等的分
    public Text yaChiText;//牙齿的概率文本
    public Text zuanShiText;//钻石

    public GameObject jiangLiGO;//奖励的物体，主要是隐藏
    public GameObject jieSuanUIGO;//结算UIGameObject
    public GameObject shuoMingUIGO;//说明UIGameObject

    public GameObject wanMeiTiShiGO;//完美提示GO

    public Text jieSuanTiShiText;//让你多做什么的Text
    public Text baYaCiShuText;//拔牙次数Text
    public Text huoDeZuanShiShuText;//获得的钻石数

    public Animator moWaDongHua;
    public Animator jiangLiDongHua;

    /// <summary>
    /// Tooth whose pull is in progress; while it is non-null, further clicks are ignored, so only
    /// one pull resolves at a time. Success clears it, while failure leaves it set and so blocks
    /// any further pick.
    /// </summary>
    private YaChi dangQianYaChi;

    private int baYaShu;//拔牙的次数

    /// <summary>
    /// Diamonds to pay at settlement; set from jiangLis on each success and zeroed on failure.
    /// </summary>
    private int huoDeZuanShi;

    /// <summary>
    /// Reward indexed by success count: after 3 pulls it is 3, after 5 it is 8, after 11 it is
    /// 1024. GengXinJiangLi also reads one entry ahead for the next-reward text.
    /// </summary>
    private int[] jiangLis = new int[] { 0, 1, 2, 3, 4, 8, 16, 32, 64, 128, 256, 512, 1024 };
    public int[] JiangLis { get { return jiangLis; } }


    private int suiJiYaChiID;//坏了的牙齿的ID

    private string[] jieSuanTiShi_00 = new string[] { "我还能说什么呢？人背不能怪游戏！\n也不亏，起码有非气拿～" };
    private string[] jieSuanTiShi_01 = new string[]{ "你人没了！知道不？说过多少次了，\n不！要！贪！！！",
                                                     "你人已在怪物肚子里，给后人留下遗言：\n见好就结算，钻石堆成山！" };
    private string[] jieSuanTiShi_02 = new string[]{ "这就对了，趁着怪物还没有醒，\n赶快拿好你的战利品离开这里吧！",
                                                     "你个胆小鬼！应该再贪一下啊！！\n下一次奖励那么多呢！",
                                                     "有总比没有好，反正已经闲鱼了～",
                                                     "人要有追求！下次再贪一些，\n你值得拥有～"};
    private string[] jieSuanTiShi_03 = new string[]{ "牛哔！！！不贪怎么能赢？话说你要这么多牙齿做什么！难道有别的作用？",
                                                     "一直贪，一直爽啊～舒服了～\n话说最高分为什么没有欧气拿？" };

    private void Start()
    {
        // Integer Range excludes the upper bound, so the bad tooth ID is 0 to 11, matching twelve
        // tooth IDs.
        suiJiYaChiID = UnityEngine.Random.Range(0, 12);//随机产生坏了的牙齿的ID

        baYaShu = 0;
        yaChiText.text = baYaShu.ToString() + "/11";
        huoDeZuanShi = 0;
        zuanShiText.text = PlayerDataModel.GetInstance().BaoShi.ToString();

        // The instructions panel opens at the start of every round.
        OpenCloseShuoMing(true);

        isJingYin = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("JingYin_Key", 0);

        // BGM plays only when not muted; the effect source is also muted here, and the Play
        // helpers check isJingYin again.
        if (isJingYin == 0)
        {
            BGM.Play();
            YinXiao.mute = false;
        }
        else
        {
            YinXiao.mute = true;
        }
    }

    //选择牙齿
    public void XuanZeYaChi(YaChi yaChi)
    {
        //如果当前选择的牙齿为null
        if (dangQianYaChi == null)
        {
            dangQianYaChi = yaChi;//当前牙齿等于传入的牙齿
            dangQianYaChi.BaYaDongHua();//牙齿播放拔牙动画

            //如果拔的牙齿的ID跟选择的ID一致，拔牙失败
            if (dangQianYaChi.YaChiID == suiJiYaChiID)
            {
                // The 0.6 s delay lets the pull animation play before the outcome; Invoke finds
                // the method by this string, so it must match the method name.
                Invoke("BaYaShiBai", 0.6f);//0.6f 之后去拔牙失败
            }
            else//不一致就调用拔成功的方法
            {
                Invoke("BaYaChengGong", 0.6f);
            }
        }
    }

    //拔牙成功
    private void BaYaChengGong()
    {

        PlayYinXiao_BaYa();
        baYaShu++;//拔牙的次数加1
        yaChiText.text = baYaShu + "/11";
        // Reward follows the new count, e.g. the 4th success sets 4 and the 6th sets 16.
        huoDeZuanShi = jiangLis[baYaShu];
        // At 11 successes the round settles by itself as a full clear; below that, only the reward
        // display updates.
        if (baYaShu < 12)   //拔牙的次数小于12
        {
            if (baYaShu == 11)//如果拔牙的次数等于11
            {
                jiangLiGO.SetActive(false);
                JieSuan(true);
            }
            else//下面都是拔牙的情况
            {
                GengXinJiangLi();//更新奖励
            }
        }

        // Cleared last, so the next click is accepted only after this outcome is applied.
        dangQianYaChi = null;//拔牙成功之后让当前的牙齿为null
    }

    //拔牙失败
    private void BaYaShiBai()
    {
        PlayYinXiao_YaoZhu();
        moWaDongHua.SetTrigger("BaYaShiBai");
        // A failed pull forfeits every diamond earned; the pulled-teeth count is still paid in
        // JieSuan.
        huoDeZuanShi = 0;

        // Settlement waits one more second so the monster animation and sound can play.
        Invoke("OpenShiBaiJieSuan", 1f);
    }

    private void OpenShiBaiJieSuan()
    {
        JieSuan(false);
    }

    //更新奖励
    private void GengXinJiangLi()
    {
        jiangLiDongHua.SetTrigger("JiangLi");

        dangQianText.text = jiangLis[baYaShu].ToString();
        // Shows what the next pull would pay; baYaShu is below 11 here, so baYaShu + 1 stays
        // inside the table.
        nestText.text = jiangLis[baYaShu + 1].ToString();
    }

    //结算 bool值为true是成功，false是失败
    private void JieSuan(bool b)
    {
        // The reward display hides in both outcomes; b selects only the message family and color,
        // and the payout steps below run the same.
        jiangLiGO.SetActive(false);
        string tiShi;
        if (b)//成功
        {
            // Cash-out messages: zero pulls gets a fixed line, a full 11 gets a random
            // jieSuanTiShi_03 line, and any count between gets a random jieSuanTiShi_02 line.
            switch (baYaShu)
            {
                case 0:
                    tiShi = "你是来是干什么的？\n你好想什么也没有做啊？好好看看说明再来。";
                    break;
                case 11:
                    tiShi = jieSuanTiShi_03[UnityEngine.Random.Range(0, jieSuanTiShi_03.Length)];
                    break;
                default:
                    tiShi = jieSuanTiShi_02[UnityEngine.Random.Range(0, jieSuanTiShi_02.Length)];
                    break;
            }
        }
        else//失败
        {
            // Failure messages depend on how far the player got; only failing on the very first
            // pull grants one point through AddFeiQiShu. Counts 1 to 4 get fixed lines, and 5 or
            // more get a random jieSuanTiShi_01 line.
            switch (baYaShu)
            {
                case 0:
                    tiShi = jieSuanTiShi_00[UnityEngine.Random.Range(0, jieSuanTiShi_00.Length)];
                    PlayerDataModel.GetInstance().AddFeiQiShu(1);

                    TiShiManager.Instens.SetTiShi("获得 非气+1");
                    break;
                case 1:
                    tiShi = "下次来记得洗脸！";
                    break;
                case 2:
                    tiShi = "光洗脸还不行，也要记得洗手啊！";
                    break;
                case 3:
                    tiShi = "哎呦～手可真臭！！";
                    break;
                case 4:
                    tiShi = "下次找松动的牙齿拔，\n这是攻略，记下来。";
                    break;
                default:
                    tiShi = jieSuanTiShi_01[UnityEngine.Random.Range(0, jieSuanTiShi_01.Length)];
                    break;
            }
        }

        // The perfect hint shows only for a full 11-tooth clear, which is also recorded by
        // AddWanMeiBaYa.
        wanMeiTiShiGO.SetActive(baYaShu == 11 ? true : false);

        //拔完11颗牙
        if (baYaShu == 11)
        {
            PlayerDataModel.GetInstance().AddWanMeiBaYa();
        }

        jieSuanTiShiText.text = tiShi;//第几次的结算提示词
        jieSuanTiShiText.color = b ? Color.yellow : Color.red;
        baYaCiShuText.text = baYaShu.ToString();//完成的拔牙次数

        // Pulled teeth are paid even on failure; diamonds are zero then because BaYaShiBai reset
        // them.
        PlayerDataModel.GetInstance().AddYaChi(baYaShu);//奖励牙齿数

        huoDeZuanShiShuText.text = huoDeZuanShi.ToString();//获得的钻石数

        PlayerDataModel.GetInstance().AddZuanShi(huoDeZuanShi);//添加钻石个数
        // Refreshes the header total after the payout.
        zuanShiText.text = PlayerDataModel.GetInstance().BaoShi.ToString();//拔完牙，更新钻石文本显示

        jieSuanUIGO.SetActive(true);
    }

    //打开关闭说明的方法
    public void OpenCloseShuoMing(bool b)
    {
        shuoMingUIGO.SetActive(b);
    }

    //弹出的返回提示方法
    public void QueDingFanHuiTiShi()
    {
        // Confirming runs FanHuiGuanKaJieMian, which leaves the scene without JieSuan, so nothing
        // from this round is paid.
        queRenUI.SetTiShiUI("如果现在返回关卡界面，你这次的拔牙数据将无法保存！确定吗？", "已决定", "后悔了", FanHuiGuanKaJieMian);
        queRenUI.gameObject.SetActive(true);
    }


    //弹出的结算提示方法
    public void QueDingJieSuanTiShi()
    {
        // Confirming settles as a success with the current count and reward; the other button only
        // hides the dialog, so play continues.
        queRenUI.SetTiShiUI("确定现在结算目前的奖励吗？", "确定", "再贪一下", QueDingJieSuan);
        queRenUI.gameObject.SetActive(true);
    }

    //弹出提示之后点击确定调用的方法
    private void QueDingJieSuan()
    {
        JieSuan(true);
    }

    //返回关卡界面
    public void FanHuiGuanKaJieMian()
    {
        // Single mode unloads this scene entirely.
        SceneManager.LoadScene("Level_GuanKa", LoadSceneMode.Single);
    }

    //播放拔牙音效
    public void PlayYinXiao_BaYa()
    {
        if (isJingYin == 0)
        {
            // Picks one of the pull clips at random each time.
            YinXiao.clip = BaYaSEs[UnityEngine.Random.Range(0, BaYaSEs.Length)];
            YinXiao.Play();
        }
    }

    //播放拔牙失败的音效
    public void PlayYinXiao_YaoZhu()
    {
        if (isJingYin == 0)
        {
            YinXiao.clip = YaoSE;
            YinXiao.Play();
        }
    }
}
