/*
 * Holds one pet's configured stats and its saved progress (level, jinJie, jinHua, carried flag,
 * adventure slot), and computes every displayed stat and cost from those counters. Load must run
 * first: it reads progress from the ShuJuDate table or from ES2 keys built by JiaMi.Encrypt_New,
 * then registers the pet with ChongWuPool and MoShiKuManager based on those counters. LevelUp,
 * JinJieUp and JinHuaUp each charge resources, raise one counter, save it at once and ask
 * PlayerDataModel.GetZhanDouLi to recompute. The carry and adventure methods save their flag and
 * update the pools, and DeleteSave resets everything to the unowned state.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;

/// <summary>
/// 宠物基类
/// </summary>
public class ChongWuClass : MonoBehaviour
{
    //------------------可编辑部分------------------------
    [SerializeField]
    protected int chongWuID;                                //宠物id
    /// <summary>
    /// Indexed by jinHua for the current display name, so its length sets the evolution cap.
    /// Element 0 is part of every save key built below, so changing it makes existing saved
    /// progress unreachable.
    /// </summary>
    [SerializeField]
    protected string[] chongWuname;                         //宠物名字
    [SerializeField]
    protected string chongWuHuaShi;                         //宠物的话
    [SerializeField]
    protected bool isXianLiangBool;                         //是否是稀有宠物
    [SerializeField]
    protected bool isKeZhuaBool;                            //是否在地图中刷新
    [SerializeField]
    protected bool isHeChengBool;                           //是否可以合成
    [SerializeField]
    protected bool isZhanDou;                               //是否可战斗
    [SerializeField]
    protected JiNeng xieDaiJiNeng;                          //携带技能
    [SerializeField]
    protected float hitCD;                                  //普通攻击CD
    [SerializeField]
    protected float jiNengCD;                               //技能攻击CD
    /// <summary>
    /// Load sets this to -1 when the pet has no saved adventure slot.
    /// </summary>
    protected int maoXianWeiZhi;                            //冒险该拥有的位置
    protected bool isMaoXian;                               //是否冒险
    [SerializeField]
    protected XiYouDu xiYouDu;                              //稀有度
    //---------------------加密存储-------------------------
    protected string chongWuKey_Level_New;                  //存等级的Key  加密
    protected string chongWuKey_JinJie_New;                 //存阶的Key    加密
    protected string chongWuKey_JinHua_New;                 //存进化的Key  加密
    protected string chongWuKey_XieDai_New;                 //存携带的Key  加密     
    protected string maoXianWeiZhi_Key;                     //将宠物存储模式卡中的位置Key   加密
    protected string isMaoXian_Key;                         //存储状态的Key   加密
    /// <summary>
    /// Passed as the second argument to every JiaMi.Encrypt_New call in this class.
    /// </summary>
    protected const string chongWuIV = "CWMIMA@9";          //宠物密码
    //---------------------保存数据-------------------------
    protected int level;                                    //当前等级
    /// <summary>
    /// Per-stage base; the public LevelMax multiplies it by jinHua+1.
    /// </summary>
    [SerializeField]
    private int levelMax;                                   //等级上限
    /// <summary>
    /// Base costs; the public Need* properties scale them by level or by jinHua.
    /// </summary>
    [SerializeField]
    protected long needEXP;                                 //升级需要的经验
    [SerializeField]
    protected long needMuCai;                               //升级需要的木材
    [SerializeField]
    protected long needKuangShi;                            //升级需要的矿石
    [SerializeField]
    protected int needSiLiao;                               //升级需要的饲料
    [SerializeField]
    protected int needZuanShi;                              //升级需要的钻石
    //---------------------动态数据------------------------
    [SerializeField]
    protected int jinJie;                                   //阶
    protected int jinHua;                                   //进化
    /// <summary>
    /// Stored as an int: 1 when carried, 0 otherwise.
    /// </summary>
    protected int xieDai;                                   //是否携带   
    //依据等级的属性
    [SerializeField]
    protected int hp;                                       //血量
    [SerializeField]
    protected ShuXing shuXing;                              //属性
    [SerializeField]
    protected Sprite shuXingSprite;                         //属性图片
    [SerializeField]
    protected int gongJiFanWei = 1;                         //攻击范围范围
    [SerializeField]
    protected long damegeUp;                                //伤害提升
    [SerializeField]
    protected long hPUp;                                    //血量提升
    [SerializeField]
    protected float speedUp;                                //普通攻击速度
    [SerializeField]
    protected float spellSpeedUp;                           //技能攻击速度
    [SerializeField]
    protected float duoBiUp;                                //普通攻击躲避
    [SerializeField]
    protected float spellDuoBiUp;                           //技能攻击躲避
    [SerializeField]
    protected float baoJiUp;                                //爆击
    [SerializeField]
    protected float bossSpeedDown;                          //普通攻击Boss速度减少
    [SerializeField]
    protected float bossSpellSpeedDown;                     //技能攻击Boss速度减少
    [SerializeField]
    protected float bossDuoBiDown;                          //普通攻击Boss躲避减少
    [SerializeField]
    protected float bossSpellDuoBiDown;                     //技能攻击Boss躲避减少
    internal int xYD;                                        //稀有度  0：普通   1：稀有  2：史诗 3：传说
    [SerializeField]
    protected float bossDiaoLuoUp;                          //Boss掉落提升
    [SerializeField]
    protected float waBaoShiUp;                             //挖宝石的量增加
    [SerializeField]
    protected float baoShiLevelUpUp;                        //宝石升级的几率增加
    [SerializeField]
    protected float needBaoShiSuiPianDown;                  //宝石碎片的下降
    [SerializeField]
    protected float chuanShuoBaoShiUp;                      //传说宝石的几率增加
    [SerializeField]
    protected float yuanGuBaoShiUp;                         //远古宝石的几率增加
    [SerializeField]
    protected float qunDiWeiUp;                             //群体伤害增加   
    //字段属性获取---------------------------------------
    public int ChongWuID { get { return chongWuID; } }

    public string[] ChongWuName { get { return chongWuname; } }
    /// <summary>
    /// Throws when jinHua is at or past chongWuname.Length; only the ShuJuDate branch of Load
    /// clamps jinHua.
    /// </summary>
    public string CWName { get { return chongWuname[jinHua]; } }//宠物名字

    public string ChongWuHuaShi { get { return chongWuHuaShi; } }

    public bool IsXianLiangBool { get { return isXianLiangBool; } }

    public bool IsKeZhuaBool { get { return isKeZhuaBool; } }

    public bool IsHeChengBool { get { return isHeChengBool; } }

    public bool IsZhanDou { get { return isZhanDou; } }

    public JiNeng XieDaiJiNeng { get { return xieDaiJiNeng; } }

    public float HitCD { get { return hitCD; } }

    public float JiNengCD { get { return jiNengCD; } }

    public int GongJiFanWei { get { return gongJiFanWei; } }//攻击范围

    public int MaoXianWeiZhi { get { return maoXianWeiZhi; } }//冒险的位置

    public bool IsMaoXian { get { return isMaoXian; } }//是否是冒险宠物

    public XiYouDu XiYouDu { get { return xiYouDu; } }//稀有度

    public string XiYouDu_String { get { return XiYouDuString(); } }//稀有度字符串

    /// <summary>
    /// Any rarity value not matched by a case falls back to "普通".
    /// </summary>
    protected string XiYouDuString()//稀有度字符串处理
    {
        switch (xiYouDu)
        {
            case XiYouDu.PuTong:
                {
                    return "普通";
                }
            case XiYouDu.XiYou:
                {
                    return "稀有";
                }
            case XiYouDu.ShiShi:
                {
                    return "史诗";
                }
            case XiYouDu.ChuanShuo:
                {
                    return "传说";
                }
        }
        return "普通";
    }
    public int Level { get { return level; } }//宠物等级
    /// <summary>
    /// For example, levelMax 20 with jinHua 1 gives a cap of 40.
    /// </summary>
    public int LevelMax { get { return levelMax * (jinHua + 1); } }//宠物的等级上限
    /// <summary>
    /// Grows with the square of level: needEXP 10 at level 3 with jinHua 1 gives 10*3*3*2 = 180.
    /// </summary>
    public long NeedEXP { get { return needEXP * level * level * (JinHua + 1); } }//升级需要的经验
    /// <summary>
    /// Wood and ore scale linearly with level only, not with jinHua.
    /// </summary>
    public long NeedMuCai { get { return needMuCai * level; } }//升级需要的木材
    public long NeedKuangShi { get { return needKuangShi * level; } }//升级需要的矿石
    /// <summary>
    /// Feed and diamond costs scale with the evolution stage only, so they are flat within a stage.
    /// </summary>
    public int NeedSiLiao { get { return needSiLiao * (jinHua + 1); } }//升级需要的饲料
    public int NeedZuanShi { get { return needZuanShi * (jinHua + 1); } }//升级需要的钻石
    /// <summary>
    /// DamageUp already includes jinJie and jinHua once, so they count again here. Example:
    /// damegeUp 5, level 4, jinJie 2, jinHua 1 gives DamageUp 5*4*2*2 = 80 and Damage 80*4*2 = 640.
    /// </summary>
    public long Damage { get { return DamageUp * ((jinHua + 1) * (jinHua + 1)) * jinJie; } }//伤害
    /// <summary>
    /// Combat power is DamageUp cast to ulong, so it uses the subclass override where one exists.
    /// </summary>
    public ulong ZhanDouLi { get { return (ulong)DamageUp; } }//宠物战斗力
    public int JinJie { get { return jinJie; } }//进阶
    public int JinHua { get { return jinHua; } }//进化
    public int XieDai { get { return xieDai; } }//携带
    /// <summary>
    /// True only at the last evolution stage and with level exactly at that stage's LevelMax.
    /// </summary>
    public bool IsBeiHeCheng()//是否能被合成
    {
        if (jinHua == ChongWuName.Length - 1 && level == LevelMax)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Saves xieDai as 1 under the player-specific key, then adds the pet to the carried list in
    /// ChongWuPool.
    /// </summary>
    public void XieDaiChongWu(){//携带宠物

        chongWuKey_XieDai_New = JiaMi.Encrypt_New((string)PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_XieDaiKey", chongWuIV);

        xieDai = 1;
        ES2.Save(xieDai, chongWuKey_XieDai_New);
        ChongWuPool.Instens.AddXieDaiChongWu(this);
    }
    /// <summary>
    /// Writes only the saved flag and leaves ChongWuPool untouched; BuXieDai does both.
    /// </summary>
    public void QuXiaoXieDai()//取消携带
    {
        chongWuKey_XieDai_New = JiaMi.Encrypt_New((string)PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_XieDaiKey", chongWuIV);
        xieDai = 0;
        ES2.Save(xieDai, chongWuKey_XieDai_New);
    }
    public void BuXieDai()//补携带
    {
        QuXiaoXieDai();
        ChongWuPool.Instens.QuXiaoXieDaiChongWu();
    }

    /// <summary>
    /// Unlike the level, jinJie, jinHua and carry keys, both adventure keys omit PlayerKey. Both
    /// values are saved before MoShiKuManager is updated, and removal uses the weiZhi passed in.
    /// </summary>
    public void SetMaoXian(int weiZhi,bool b)//设置宠物冒险
    {
        maoXianWeiZhi_Key = JiaMi.Encrypt_New(chongWuname[0] + "_MaoXianWeiZhiKey", chongWuIV);
        isMaoXian_Key = JiaMi.Encrypt_New(chongWuname[0] + "_IsMaoXianKey_New", chongWuIV);

        maoXianWeiZhi = weiZhi;
        ES2.Save(maoXianWeiZhi, maoXianWeiZhi_Key);

        isMaoXian = b;
        ES2.Save(isMaoXian, isMaoXian_Key);

        if (isMaoXian)
        {
            //把自己加到冒险的宠物池中
            MoShiKuManager.Instens.AddChongWu(maoXianWeiZhi, this);
        }
        else {
            MoShiKuManager.Instens.RemoveChongWu(maoXianWeiZhi); 
        }
    }

    /// <summary>
    /// Drops the first eight characters of the GameObject name and appends the stage as two digits,
    /// e.g. jinHua 2 gives "_02"; Substring throws if the name is shorter than eight characters.
    /// </summary>
    public Sprite JingLingTu { get {return Resources.Load<Sprite>("ChongWuSprites/" + gameObject.name.Substring(8) + "_" + jinHua.ToString("00"));}}//精灵图
    public Sprite TouXiang { get {return Resources.Load<Sprite>("ChongWuSprites/TX_" + gameObject.name.Substring(8) + "_" + jinHua.ToString("00"));}}//头像
   
    public int Hp { get { return hp; } }//生命
    public ShuXing ShuXing { get { return shuXing; } }//属性
    public string ShuXing_String { get { return ShuXingString(); } }//属性
    public Sprite ShuXingSprite { get { return shuXingSprite; } }//属性图片

    /// <summary>
    /// Any element value not matched by a case falls back to "无".
    /// </summary>
    protected string ShuXingString()//字符串处理转换
    {
        switch (shuXing)
        {
            case ShuXing.Wu:
                {
                    return "无";
                }
            case ShuXing.Feng:
                {
                    return "风";
                }
            case ShuXing.Huo:
                {
                    return "火";
                }
            case ShuXing.Shui:
                {
                    return "水";
                }
            case ShuXing.Di:
                {
                    return "地";
                }
            case ShuXing.Guang:
                {
                    return "光";
                }
            case ShuXing.An:
                {
                    return "暗";
                }
        }
        return "无";
    }

    /// <summary>
    /// Zero whenever any factor is zero, so an unowned pet (jinJie 0) contributes nothing. Example:
    /// damegeUp 5, level 4, jinJie 2, jinHua 0 gives 40.
    /// </summary>
    public virtual long DamageUp { get { return damegeUp * level * jinJie * (jinHua + 1); } }//伤害提升
    public long DamageUpJiChu { get { return damegeUp; } }//伤害提升  洗书界面
    public virtual long HPUp { get { return hPUp * level * jinJie * (jinHua + 1); } }//生命提升
    public long HPUpJiChu { get { return hPUp; } }//生命提升  洗书界面    

    /// <summary>
    /// These bonuses scale only with the evolution stage, not with level or jinJie.
    /// </summary>
    public float SpeedUp { get { return speedUp * (jinHua + 1); } }//普通攻击速度提升
    public float SpellSpeedUp { get { return spellSpeedUp * (jinHua + 1); } }//技能攻击速度提升

    public float DuoBiUp { get { return duoBiUp * (jinHua + 1); } }//普通攻击躲避
    public float SpellDuoBiUp { get { return spellDuoBiUp * (jinHua + 1); } }//技能攻击躲避

    public float BaoJiUp { get { return baoJiUp * (jinHua + 1); } }//暴击增加

    public float BossSpeedDown { get { return bossSpeedDown * (jinHua + 1); } }//对Boss速度减少
    public float BossSpellSpeedDown { get { return bossSpellSpeedDown * (jinHua + 1); } }//对boss的速度减少

    public float BossDuoBiDown { get { return bossDuoBiDown * (jinHua + 1); } }//对Boss躲避降低
    public float BossSpellDuoBiDown { get { return bossSpellDuoBiDown * (jinHua + 1); } }//对Boss躲避降低


    public float BossDiaoLuoUp { get { return bossDiaoLuoUp * (jinHua + 1); } }//Boss的掉落提升

    public float WaBaoShiUp { get { return waBaoShiUp * (jinHua + 1); } }//挖宝石的量增加
    public float BaoShiLevelUpUp { get { return baoShiLevelUpUp * (jinHua + 1); } }//宝石升级的几率增加
    public float NeedBaoShiSuiPianDown { get { return needBaoShiSuiPianDown * (jinHua + 1); } }//需要宝石碎片下降
    public float ChuanShuoBaoShiUp { get { return chuanShuoBaoShiUp * (jinHua + 1); } }//传说宝石的几率升高
    public float YuanGuBaoShiUp { get { return yuanGuBaoShiUp * (jinHua + 1); } }//远古宝石的几率升高

    public float QunDiWeiUp { get { return qunDiWeiUp * (jinHua + 1); } }  //群体伤害增加


    /// <summary>
    /// The Need* costs are read at the current level and deducted before level++, because those
    /// properties depend on level. Any failed check, including already being at LevelMax, shows the
    /// same "资源不足！" message and returns false.
    /// </summary>
    public bool LevelUp()//等级提升2.0
    {
        if (level < LevelMax & 
            PlayerDataModel.GetInstance().EXP >= NeedEXP &&
            ShengChanDataModel.GetInstance().MuCaiShuLiang >= NeedMuCai &&
            ShengChanDataModel.GetInstance().KuangShiShuLiang >= NeedKuangShi)
        {
            chongWuKey_Level_New = JiaMi.Encrypt_New((string)PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_LevelKey", chongWuIV);

            PlayerDataModel.GetInstance().RemoveJingYan(NeedEXP);
            ShengChanDataModel.GetInstance().RemoveMuCaiShuLiang(NeedMuCai);
            ShengChanDataModel.GetInstance().RemoveKuangShiShuLiang(NeedKuangShi);

            level++;
            ES2.Save(level, chongWuKey_Level_New);

            TiShiManager.Instens.SetTiShi("宠物等级提升");          
            PlayerDataModel.GetInstance().GetZhanDouLi();
            return true;
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("资源不足！");
            return false;
        }
    }

    public void JinJieUp()//进阶提升
    {        
        // Each step saves the new jinJie immediately and asks for combat power to be recomputed.
        if (jinJie < 10)
        {
            chongWuKey_JinJie_New = JiaMi.Encrypt_New((string)PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_JinJieKey", chongWuIV);

            jinJie++;
            ES2.Save(jinJie, chongWuKey_JinJie_New);           //存储进阶
            PlayerDataModel.GetInstance().GetZhanDouLi();

            // Invoke looks the method up by its name string, so renaming JinJieTiShi silently
            // stops the two-second delayed notice. Going from 0 to 1 shows no notice.
            if (jinJie > 1 && jinJie < 10)
            {
                Invoke("JinJieTiShi", 2);
            }

            else if (jinJie == 10)
            {
                // At 10 the pet leaves the catchable and rare-display lists, matching Load, which
                // adds it to them only while jinJie is below 10.
                if (isKeZhuaBool)
                {
                    ChongWuPool.Instens.RemoveKeZhuaChongWu(this);
                }
                if (isXianLiangBool)
                {
                    ChongWuPool.Instens.RemoveXianLiangChongWu(this);
                }
            }
        }

        // This check sits outside the cap branch, and increments above stop at 10, so it only
        // fires when jinJie was already above 10 on entry, for example a loaded value.
        if (jinJie > 10)//当宠物进阶大于10时  重新加载游戏
        {
            SceneManager.LoadScene("Level_ZuoBi");
        }
    }

    /// <summary>
    /// The notice is shown only while the active scene is "Level_GuanKa".
    /// </summary>
    private void JinJieTiShi()//宠物进阶提示
    {
        if (SceneManager.GetActiveScene().name == "Level_GuanKa")
        {
            TiShiManager.Instens.SetTiShi("该宠物进阶提升+1");
        }
    }
    public bool JinHuaUp()//进化提升
    {
        // Feed and diamond costs are computed at the current stage and deducted before jinHua++.
        // Example: needSiLiao 5 costs 5 at stage 0 and 10 at stage 1.
        if (jinHua < ChongWuName.Length -1  && 
            PlayerDataModel.GetInstance().ChongWuSiLiao >= NeedSiLiao &&
            PlayerDataModel.GetInstance().BaoShi >= NeedZuanShi)
        {
            chongWuKey_JinHua_New = JiaMi.Encrypt_New((string)PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_JinHuaKey", chongWuIV);

            PlayerDataModel.GetInstance().RemoveSiLiao(NeedSiLiao);
            PlayerDataModel.GetInstance().RemoveZuanShi(NeedZuanShi);

            jinHua++;
            ES2.Save(jinHua, chongWuKey_JinHua_New);
            TiShiManager.Instens.SetTiShi("宠物进化成功");
            PlayerDataModel.GetInstance().GetZhanDouLi();
            return true;
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("资源不足！");
            return false;
        }
    }

    /// <summary>
    /// Loads from one of two sources, chosen by PlayerData.DateLoadLeiXing, then registers the pet
    /// into pools using the loaded counters.
    /// </summary>
    public virtual void Load()
    {
        //新修改数据
        if (PlayerData.GetInstance().DateLoadLeiXing)
        {
            jinJie = (int)ShuJuDate.Instance.ChongWuDate.SuoYouChongWuDate[chongWuID].ChongWuJinJie; //进阶
            jinHua = (int)ShuJuDate.Instance.ChongWuDate.SuoYouChongWuDate[chongWuID].ChongWuJinHua;//进化
            // Clamps jinHua so that CWName and the sprite lookups stay inside chongWuname.
            if (jinHua >= ChongWuName.Length)
            {
                jinHua = ChongWuName.Length - 1;
            }

            
            level = (int)ShuJuDate.Instance.ChongWuDate.SuoYouChongWuDate[chongWuID].ChongWuLevel;//等级
            // LevelMax depends on jinHua, so jinHua must be loaded and clamped before this clamp
            // runs.
            if (level > LevelMax)
            {
                level = LevelMax;
            }

            xieDai = (int)ShuJuDate.Instance.ChongWuDate.SuoYouChongWuDate[chongWuID].IsXieDai;//携带
            // The table's IsMaoXian value is both the slot and the flag: -1 means not adventuring,
            // and any other value is taken as the slot.
            maoXianWeiZhi = (int)ShuJuDate.Instance.ChongWuDate.SuoYouChongWuDate[chongWuID].IsMaoXian;
            isMaoXian = ShuJuDate.Instance.ChongWuDate.SuoYouChongWuDate[chongWuID].IsMaoXian == -1 ? false:true; //冒险
        }
        else
        {
            //读取数据
            chongWuKey_Level_New = JiaMi.Encrypt_New((string)PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_LevelKey", chongWuIV);

            // Prefers the encrypted key. Otherwise it migrates the plain old key by loading it,
            // saving it under the new key and deleting the old one, so migration happens only
            // once. With neither key present, level defaults to 1.
            if (ES2.Exists(chongWuKey_Level_New))
            {
                level = ES2.Load<int>(chongWuKey_Level_New);
            }
            else
            {
                //兼容老版的宠物等级存储
                if (ES2.Exists(chongWuname[0] + "_LevelKey"))
                {
                    level = ES2.Load<int>(chongWuname[0] + "_LevelKey");
                    ES2.Save(level, chongWuKey_Level_New);
                    ES2.Delete(chongWuname[0] + "_LevelKey");
                }
                else
                {
                    level = 1;
                }
            }

            chongWuKey_JinJie_New = JiaMi.Encrypt_New((string)PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_JinJieKey", chongWuIV);

            // Same migration pattern; a missing jinJie defaults to 0, meaning not owned.
            if (ES2.Exists(chongWuKey_JinJie_New))
            {
                jinJie = ES2.Load<int>(chongWuKey_JinJie_New);
            }
            else
            {
                //兼容老版的宠物进阶存储
                if (ES2.Exists(chongWuname[0] + "_JinJieKey"))
                {
                    jinJie = ES2.Load<int>(chongWuname[0] + "_JinJieKey");
                    ES2.Save(jinJie, chongWuKey_JinJie_New);
                    ES2.Delete(chongWuname[0] + "_JinJieKey");
                }
                else
                {
                    jinJie = 0;
                }
            }

            chongWuKey_JinHua_New = JiaMi.Encrypt_New((string)PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_JinHuaKey", chongWuIV);

            // Same migration pattern; jinHua defaults to 0 and is not clamped on this path.
            if (ES2.Exists(chongWuKey_JinHua_New))
            {
                jinHua = ES2.Load<int>(chongWuKey_JinHua_New);
            }
            else
            {
                if (ES2.Exists(chongWuname[0] + "_JinHuaKey"))
                {
                    jinHua = ES2.Load<int>(chongWuname[0] + "_JinHuaKey");
                    ES2.Save(jinHua, chongWuKey_JinHua_New);
                    ES2.Delete(chongWuname[0] + "_JinHuaKey");
                }
                else
                {
                    jinHua = 0;
                }
            }

            chongWuKey_XieDai_New = JiaMi.Encrypt_New((string)PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_XieDaiKey", chongWuIV);

            // Same migration pattern; the carried flag defaults to 0.
            if (ES2.Exists(chongWuKey_XieDai_New))
            {
                xieDai = ES2.Load<int>(chongWuKey_XieDai_New);
            }
            else
            {
                if (ES2.Exists(chongWuname[0] + "_XieDaiKey"))
                {
                    xieDai = ES2.Load<int>(chongWuname[0] + "_XieDaiKey");
                    ES2.Save(xieDai, chongWuKey_XieDai_New);
                    ES2.Delete(chongWuname[0] + "_XieDaiKey");
                }
                else
                {
                    xieDai = 0;
                }
            }

            // The adventure keys have no old-key fallback; a missing slot becomes -1 and a missing
            // flag becomes false.
            maoXianWeiZhi_Key = JiaMi.Encrypt_New(chongWuname[0] + "_MaoXianWeiZhiKey", chongWuIV);

            if (ES2.Exists(maoXianWeiZhi_Key))
            {
                maoXianWeiZhi = ES2.Load<int>(maoXianWeiZhi_Key);
            }
            else
            {
                maoXianWeiZhi = -1;//表示该宠物不冒险
            }

            isMaoXian_Key = JiaMi.Encrypt_New(chongWuname[0] + "_IsMaoXianKey_New", chongWuIV);

            if (ES2.Exists(isMaoXian_Key))
            {
                isMaoXian = ES2.Load<bool>(isMaoXian_Key);
            }
            else
            {
                isMaoXian = false;
            }
        }

        // Ownership is inferred only from jinJie above 0; level plays no part in any of these
        // checks.
        if (jinJie > 0)//如果宠物存储阶等级大于0  ---代表该宠物已拥有
        {
            ChongWuPool.Instens.AddYiYouChongWu(this);
        }

        if (jinJie > 0 && isZhanDou)//如果该宠物可战斗  且拥有  
        {
            ChongWuPool.Instens.AddZhanDouChongWu(this);
        }

        // The catchable and rare-display lists only take pets below jinJie 10, the same limit at
        // which JinJieUp removes them.
        if (jinJie < 10 && isKeZhuaBool)//如果该宠物可爪  10阶以下
        {
            ChongWuPool.Instens.AddKeZhuaChongWu(this);
        }

        if (jinJie < 10 && isXianLiangBool)//如果该宠物拥有稀有可亮显
        {
            ChongWuPool.Instens.AddXianLiangChongWu(this);
        }

        if (jinJie > 0 && xieDai == 1)//如果该宠物拥有  并且携带了
        {
            ChongWuPool.Instens.AddXieDaiChongWu(this);
        }

        if (jinJie > 0 && isMaoXian)//如果该宠物已拥有   且冒险
        {
            MoShiKuManager.Instens.AddChongWu(maoXianWeiZhi, this);
        }

        // Random.Range(0f, 1f) includes both ends, so the scene load happens on roughly one Load
        // in ten for such a pet.
        if (jinJie > 10 && Random.Range(0f, 1f) <= 0.1f)//如果该宠物进阶大于10   10%概率
        {
            SceneManager.LoadScene("Level_ZuoBi");
        }
    }

    /// <summary>
    /// Resets the pet to the unowned defaults that Load would give it (level 1, jinJie 0, jinHua 0,
    /// not carried) and saves them under the player-specific keys.
    /// </summary>
    public void DeleteSave()//宠物放生
    {
        // Captured before xieDai is reset so the carried-list removal below still knows whether it
        // applies.
        bool wasXieDai = xieDai == 1;
        level = 1;
        jinJie = 0;
        jinHua = 0;
        xieDai = 0;
        // Must run before isMaoXian is cleared: SetMaoXian needs the current slot to save false
        // and remove the pet from MoShiKuManager.
        if (isMaoXian)
        {
            SetMaoXian(maoXianWeiZhi, false);
        }
        isMaoXian = false;

        chongWuKey_Level_New = JiaMi.Encrypt_New((string)PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_LevelKey", chongWuIV);
        chongWuKey_JinHua_New = JiaMi.Encrypt_New((string)PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_JinHuaKey", chongWuIV);
        chongWuKey_JinJie_New = JiaMi.Encrypt_New((string)PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_JinJieKey", chongWuIV);
        chongWuKey_XieDai_New = JiaMi.Encrypt_New((string)PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_XieDaiKey", chongWuIV);

        // Pool removal happens before the reset values are saved. An adventuring pet leaves its
        // slot through SetMaoXian, which also saves the flag.
        ChongWuPool.Instens.RemoveYiYouChongWu(this);

        if (isKeZhuaBool)
        {
            ChongWuPool.Instens.RemoveKeZhuaChongWu(this);
        }

        if (isXianLiangBool)
        {
            ChongWuPool.Instens.RemoveXianLiangChongWu(this);
        }

        if (isZhanDou)
        {
            ChongWuPool.Instens.RemoveZhanDouChongWu(this);
        }

        if (wasXieDai)
        {
            ChongWuPool.Instens.QuXiaoXieDaiChongWu();
        }

        ES2.Save(level, chongWuKey_Level_New);
        ES2.Save(jinJie, chongWuKey_JinJie_New);
        ES2.Save(jinHua, chongWuKey_JinHua_New);
        ES2.Save(xieDai, chongWuKey_XieDai_New);
    }
          
    /// <summary>
    /// Only acts on an unowned pet, raising jinJie from 0 to 1 through JinJieUp, which saves it.
    /// </summary>
    public virtual void OpenThisChongWu()//后门操作  直接拥有一级
    {
        if (jinJie == 0)
        {
            JinJieUp();
        }        
    }
}
