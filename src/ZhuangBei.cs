/*
 * 装备类：用于装备数据结构
*/
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// 神器装备
/// </summary>
public class ZhuangBei : MonoBehaviour
{
    /// <summary>
    /// Besides naming the asset, heroId builds every storage key, is a 1-based index into the hero
    /// save data in Load (heroId - 1), and adds (heroId - 1) * 100 to both material costs.
    /// </summary>
    [SerializeField]
    private int                         heroId;                         //武将ID
    [SerializeField]
    private int                         zhuangBeiId;                    //装备ID
    [SerializeField]
    private string                      zhuangBeiName;                  //装备名称   
    private Sprite                      zhuangBeiSprite;                //装备图片

    /// <summary>
    /// Holds the gem ID in each of the five sockets, with 0 meaning empty. BaXiaBaoShi and
    /// BaoShiXiangQian write it to storage as JSON. Load replaces it from storage only in the ES2
    /// branch.
    /// </summary>
    private ZhuangBeiBaoShiID           baoShiID = new ZhuangBeiBaoShiID();  //宝石ID组合
    public ZhuangBeiBaoShiID BaoShiID { get { return baoShiID; } }
    /// <summary>
    /// Set only in Load. Both gem methods save under this key, so Load has to run before either of
    /// them.
    /// </summary>
    private string baoShiIDKay;

    /// <summary>
    /// The five sockets start as the shared empty placeholder instead of null. BaoShiUP_Cheng and
    /// BaoShiUP_Jia read baoShiLevel and baoShiXiYouDu from every socket without a null check.
    /// </summary>
    private ShenQiBaoShiClass baoShi_01 = ShenQiBaoShiDateModel.BaoShi_null;  //洞 宝石
    private ShenQiBaoShiClass baoShi_02 = ShenQiBaoShiDateModel.BaoShi_null;  //洞 宝石
    private ShenQiBaoShiClass baoShi_03 = ShenQiBaoShiDateModel.BaoShi_null;  //洞 宝石
    private ShenQiBaoShiClass baoShi_04 = ShenQiBaoShiDateModel.BaoShi_null;  //洞 宝石
    private ShenQiBaoShiClass baoShi_05 = ShenQiBaoShiDateModel.BaoShi_null;  //洞 宝石

    /// <summary>
    /// Maps socket index 0–4 to its field. Any other index returns null, so callers that pass
    /// arbitrary indexes must check the result.
    /// </summary>
    public ShenQiBaoShiClass GetDongBaoShi(byte dongID)
    {
        switch (dongID)
        {
            case 0:
                return baoShi_01;
            case 1:
                return baoShi_02;
            case 2:
                return baoShi_03;
            case 3:
                return baoShi_04;
            case 4:
                return baoShi_05;
            default:
                return null;
        }
    }

   
    /// <summary>
    /// Level thresholds that open sockets 0–4 in turn. GetJieSuoTiaoJian reports them and IsKaiDong
    /// tests against them.
    /// </summary>
    private const int kaiDongTiaoJiean_01 = 10;
    private const int kaiDongTiaoJiean_02 = 100;
    private const int kaiDongTiaoJiean_03 = 200;
    private const int kaiDongTiaoJiean_04 = 500;
    private const int kaiDongTiaoJiean_05 = 1000;
    /// <summary>
    /// An index outside 0–4 falls back to the last threshold, 1000, rather than failing. IsKaiDong
    /// returns false for the same input.
    /// </summary>
    public int GetJieSuoTiaoJian(byte id)
    {
        switch (id)
        {
            case 0:
                return kaiDongTiaoJiean_01;
            case 1:
                return kaiDongTiaoJiean_02;
            case 2:
                return kaiDongTiaoJiean_03;
            case 3:
                return kaiDongTiaoJiean_04;
            case 4:
                return kaiDongTiaoJiean_05;
            default:
                return kaiDongTiaoJiean_05;
        }
    }

    /// <summary>
    /// Compares the current Level, not LevelMax. For example, at Level 150 sockets 0 and 1 are open
    /// (10 and 100) and socket 2 is not (200). Load's ES2 branch relies on this to empty locked
    /// sockets, so level must be loaded first.
    /// </summary>
    public bool IsKaiDong(byte dongID)
    {
        switch (dongID)
        {
            case 0:
                return Level >= kaiDongTiaoJiean_01;
            case 1:
                return Level >= kaiDongTiaoJiean_02;
            case 2:
                return Level >= kaiDongTiaoJiean_03;
            case 3:
                return Level >= kaiDongTiaoJiean_04;
            case 4:
                return Level >= kaiDongTiaoJiean_05;
            default:
                return false;
        }
    }

    /// <summary>
    /// A gem counts here only if its level is nonzero and its rarity, cast to int, is above 3. Each
    /// such gem's GetBaoShiJiaCheng value is summed and divided by 1000 to give a fraction. For
    /// example, gems worth 150 and 250 give 400 / 1000 = 0.4, which HpUp or DamageUp apply as a 1.4
    /// multiplier.
    /// </summary>
    public float BaoShiUP_Cheng
    {
        get
        {
            ulong baoshi_01_Cheng = (ulong)((baoShi_01.baoShiLevel == 0) ? 0 : ((int)baoShi_01.baoShiXiYouDu > 3 ? ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShi_01) : 0));
            ulong baoshi_02_Cheng = (ulong)((baoShi_02.baoShiLevel == 0) ? 0 : ((int)baoShi_02.baoShiXiYouDu > 3 ? ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShi_02) : 0));
            ulong baoshi_03_Cheng = (ulong)((baoShi_03.baoShiLevel == 0) ? 0 : ((int)baoShi_03.baoShiXiYouDu > 3 ? ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShi_03) : 0));
            ulong baoshi_04_Cheng = (ulong)((baoShi_04.baoShiLevel == 0) ? 0 : ((int)baoShi_04.baoShiXiYouDu > 3 ? ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShi_04) : 0));
            ulong baoshi_05_Cheng = (ulong)((baoShi_05.baoShiLevel == 0) ? 0 : ((int)baoShi_05.baoShiXiYouDu > 3 ? ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShi_05) : 0));
            return (float)(baoshi_01_Cheng + baoshi_02_Cheng + baoshi_03_Cheng + baoshi_04_Cheng + baoshi_05_Cheng) / 1000f;
        }
    }
    /// <summary>
    /// The complement of BaoShiUP_Cheng: gems with rarity 3 or below add their GetBaoShiJiaCheng
    /// value as a flat amount. Every socketed gem with a nonzero level counts in exactly one of the
    /// two properties. Gems at level 0 count in neither.
    /// </summary>
    public long BaoShiUP_Jia
    {
        get
        {
            ulong baoshi_01_Jia = (ulong)((baoShi_01.baoShiLevel == 0) ? 0 : ((int)baoShi_01.baoShiXiYouDu <= 3 ? ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShi_01) : 0));
            ulong baoshi_02_Jia = (ulong)((baoShi_02.baoShiLevel == 0) ? 0 : ((int)baoShi_02.baoShiXiYouDu <= 3 ? ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShi_02) : 0));
            ulong baoshi_03_Jia = (ulong)((baoShi_03.baoShiLevel == 0) ? 0 : ((int)baoShi_03.baoShiXiYouDu <= 3 ? ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShi_03) : 0));
            ulong baoshi_04_Jia = (ulong)((baoShi_04.baoShiLevel == 0) ? 0 : ((int)baoShi_04.baoShiXiYouDu <= 3 ? ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShi_04) : 0));
            ulong baoshi_05_Jia = (ulong)((baoShi_05.baoShiLevel == 0) ? 0 : ((int)baoShi_05.baoShiXiYouDu <= 3 ? ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShi_05) : 0));

            return (long)(baoshi_01_Jia + baoshi_02_Jia + baoshi_03_Jia + baoshi_04_Jia + baoshi_05_Jia);
        }
    }

    [SerializeField]
    private long                        hpUp;                           //每级产出HP（放数值比例），（放大HP提升比列）
    /// <summary>
    /// Gem bonuses go only to whichever of hpUp and damageUp is larger. Example: hpUp 5, damageUp
    /// 2, level 20, Cheng 0.4, Jia 30 gives 5 * 20 * 1.4 + 30 = 170. Both this property and
    /// DamageUp use strict comparisons, so when hpUp equals damageUp neither gets any gem bonus.
    /// </summary>
    public long HpUp {
        get {
            return (long)(hpUp * (int)level * (hpUp > damageUp ? 1f + BaoShiUP_Cheng : 1f) + (hpUp > damageUp ? BaoShiUP_Jia : 0L));
        }
    }
    [SerializeField]
    private long                        damageUp;                       //每级提升USE（放数值比例），（放大USE提升比列）
    public long DamageUp { get {
            // Mirrors HpUp. With the numbers from the HpUp example (damageUp 2 at level 20), the
            // result is a plain 2 * 20 = 40 with no gem bonus, because hpUp is larger.
            return (long)(damageUp * (int)level * (hpUp < damageUp  ? 1f + BaoShiUP_Cheng : 1f) + (hpUp < damageUp ? BaoShiUP_Jia : 0L));
        } }

    [SerializeField]
    private uint                        pinJie;                          //品阶（1~8）
    public uint PinJie { get { return pinJie; } }
    [SerializeField]
    private int                         diaoLuoGuanKa;                   //掉落关卡（关卡后开放获取文本）
    public int DiaoLuoGuanKa { get { return diaoLuoGuanKa; } }

    [SerializeField]
    private int                         nanDu;                          //难度 = 开采速度(1~20)/等级/5 == 5个等级一个速度
    public int NanDu { get { return nanDu; } }

    #region 公共属性

    public ZhuangBei() { }
    public int HeroId { get { return heroId; } }
    public int ZhuangBeiId { get { return zhuangBeiId; } }
    public string ZhuangBeiName {get { return zhuangBeiName; } }
    
    /// <summary>
    /// Loads the sprite on every read rather than reusing the field. The path uses two-digit IDs:
    /// heroId 3 and zhuangBeiId 7 give "ZhuangBeiSprites/03_07". Unity's Resources.Load returns
    /// null when no asset exists at that path.
    /// </summary>
    public Sprite ZhuangBeiSprite
    {
        get
        {
             zhuangBeiSprite = Resources.Load<Sprite>("ZhuangBeiSprites/" + heroId.ToString("00") + "_" + zhuangBeiId.ToString("00"));
             return zhuangBeiSprite;
        }
    }
    #endregion

    #region 锻造方法,属性

    //当前 等级
    private ObscuredInt level;
    /// <summary>
    /// level stays 0 until Load assigns it. The ObscuredInt value converts implicitly to int here.
    /// </summary>
    public int Level { get { return level; } }
    //等级上限
    [SerializeField]
    private ObscuredInt levelMax;
    /// <summary>
    /// levelMax is the serialized value until Load replaces it. The prefs path defaults to 10 when
    /// nothing is saved.
    /// </summary>
    public int LevelMax { get { return levelMax; } }
    //提升等级 数
    private const int   levelUpShu = 10;
    //提升等级 数
    public int LevelUpShu { get { return levelUpShu; } }
    //是否自动锻造
    private bool        isZiDongDuanZao;
    public bool IsZiDongDuanZao { get { return isZiDongDuanZao; } }
    /// <summary>
    /// Only stores the flag. Nothing else in this class reads it apart from the IsZiDongDuanZao
    /// getter.
    /// </summary>
    public void SetZiDongDuanZao(bool b)
    {
        isZiDongDuanZao = b;
    }

    //公共-显示
    public string NeiRong()
    {
        // The HP bonus is shown only when hpUp is the larger stat. Otherwise only attack is
        // listed, even when HpUp is nonzero.
        if (hpUp > damageUp)
        {
            return "攻击力+" + DamageUp + " , 最大血量+" + HpUp;
        }
        else
        {
            return "攻击力+" + DamageUp;
        }
    }

    //需要的木材数量
    private ObscuredLong    needMuCai;
    /// <summary>
    /// The cost follows the current cap, not the current level, and uses integer division. For
    /// levelMax 25, heroId 2 and zhuangBeiId 3: (2 * 2 * 30 + 100) * 3 = 660. An item at level 0
    /// costs nothing. The obscured field is overwritten on every read.
    /// </summary>
    public long NeedMuCai
    {
        get
        {
            if (level == 0)
            {
                needMuCai = 0;

                return needMuCai;
            }

            needMuCai = ((levelMax / 10) * (levelMax / 10) * 30 + (heroId - 1) * 100) * zhuangBeiId;

            return needMuCai;
        }
    }
    //需要的矿石数量
    private ObscuredLong    needKuangShi;
    /// <summary>
    /// Same shape as NeedMuCai with a factor of 20, but it is also free while levelMax is 10 or
    /// less. For levelMax 25, heroId 2 and zhuangBeiId 3: (2 * 2 * 20 + 100) * 3 = 540.
    /// </summary>
    public long NeedKuangShi
    {
        get
        {
            if (level == 0)
            {
                needKuangShi = 0;

                return needKuangShi;
            }

            if (levelMax <= 10)
            {
                needKuangShi = 0;

                return needKuangShi;
            }

            needKuangShi = ((levelMax / 10) * (levelMax / 10) * 20 + (heroId - 1) * 100) * zhuangBeiId;

            return needKuangShi;
        }
    }

    /// <summary>
    /// Does nothing, and saves nothing, once level has reached the cap. Otherwise it adds i and
    /// clamps to levelMax: level 95, cap 100, i = 10 gives 100. The new level goes to the
    /// _Level_Key pref, then YanShiSaveGame is called.
    /// </summary>
    public void LevelUP(int i)
    {
        if (level < LevelMax)
        {
            level = level + i;
            if (level > levelMax)
            {
                level = levelMax;
            }
            //存盘
            ObscuredPrefs.SetInt("Hero" + heroId.ToString("00") + "BaoWu_" + zhuangBeiId.ToString("00") + "_Level_Key", level);
            ShuJuDate.Instance.YanShiSaveGame();
        }
    }

    /// <summary>
    /// Both costs are read before levelMax changes, so the price charged belongs to the current
    /// cap. If either stock is short, it returns false and nothing changes. On success it deducts
    /// both materials, raises the cap by levelUpShu (10), writes the _Level_Max_Key pref and calls
    /// YanShiSaveGame. It leaves level unchanged.
    /// </summary>
    public bool DuanZao()
    {
        //当 拥有的材料  > 消耗的 材料 时  => 可以锻造
        if (NeedMuCai <= ShengChanDataModel.GetInstance().MuCaiShuLiang && NeedKuangShi <= ShengChanDataModel.GetInstance().KuangShiShuLiang)
        {
            //木材减
            ShengChanDataModel.GetInstance().RemoveMuCaiShuLiang(NeedMuCai);
            //矿石减
            ShengChanDataModel.GetInstance().RemoveKuangShiShuLiang(NeedKuangShi);

            //上限升级
            levelMax = levelMax + levelUpShu;    
            
            //存盘
            ObscuredPrefs.SetInt("Hero" + heroId.ToString("00") + "BaoWu_" + zhuangBeiId.ToString("00") + "_Level_Max_Key", levelMax);
            ShuJuDate.Instance.YanShiSaveGame();

            return true;
        }
        return false;     
    }

    /// <summary>
    /// Adds a to the cap with no cost or bounds check and sets level equal to the new cap. It
    /// writes both prefs but does not call YanShiSaveGame, unlike LevelUP and DuanZao.
    /// </summary>
    public void DuanZaoMiMi(int a)
    {
        //上限升级
        levelMax = levelMax + a;
        //存盘
        ObscuredPrefs.SetInt("Hero" + heroId.ToString("00") + "BaoWu_" + zhuangBeiId.ToString("00") + "_Level_Max_Key", levelMax);

        //等级升满
        level = levelMax;
        //存盘
        ObscuredPrefs.SetInt("Hero" + heroId.ToString("00") + "BaoWu_" + zhuangBeiId.ToString("00") + "_Level_Key", level);

    }
    /// <summary>
    /// Same as DuanZaoMiMi, except the cap is set to a directly rather than increased by it.
    /// </summary>
    public void DuanZaoMiMi_2(int a)
    {
        //上限设置
        levelMax = a;
        //存盘
        ObscuredPrefs.SetInt("Hero" + heroId.ToString("00") + "BaoWu_" + zhuangBeiId.ToString("00") + "_Level_Max_Key", levelMax);

        //等级升满
        level = levelMax;
        //存盘
        ObscuredPrefs.SetInt("Hero" + heroId.ToString("00") + "BaoWu_" + zhuangBeiId.ToString("00") + "_Level_Key", level);

    }

    #endregion

    #region 宝石镶嵌方法

    /// <summary>
    /// 取下宝石
    /// </summary>
    /// <param name="dongID"></param>
    public void BaXiaBaoShi(byte dongID)
    {
        // Resets the socket to the empty placeholder and its stored ID to 0. An index outside 0–4
        // changes nothing, but the current ID set is still saved below.
        switch (dongID)
        {
            case 0:
                baoShi_01 = ShenQiBaoShiDateModel.BaoShi_null;
                baoShiID.dong01 = 0;
                break;
            case 1:
                baoShi_02 = ShenQiBaoShiDateModel.BaoShi_null;
                baoShiID.dong02 = 0;
                break;
            case 2:
                baoShi_03 = ShenQiBaoShiDateModel.BaoShi_null;
                baoShiID.dong03 = 0;
                break;
            case 3:
                baoShi_04 = ShenQiBaoShiDateModel.BaoShi_null;
                baoShiID.dong04 = 0;
                break;
            case 4:
                baoShi_05 = ShenQiBaoShiDateModel.BaoShi_null;
                baoShiID.dong05 = 0;
                break;
            default:
                break;
        }
        // The whole five-socket ID set is serialized and saved at once under baoShiIDKay, which
        // Load must already have set.
        string a = JsonUtility.ToJson(baoShiID);
        ES2.Save(a, baoShiIDKay);

    }
    /// <summary>
    /// 镶嵌宝石
    /// </summary>
    /// <param name="dongID"></param>
    /// <param name="baoShi"></param>
    public void BaoShiXiangQian(byte dongID, ShenQiBaoShiClass baoShi)
    {
        // Stores the gem and copies its baoShiID into the ID set. It does not check IsKaiDong and
        // does not set the gem's zhuangBeiID; Load's ES2 branch sets that field on reload.
        switch (dongID)
        {
            case 0:
                baoShi_01 = baoShi;
                baoShiID.dong01 = baoShi.baoShiID;
                break;
            case 1:
                baoShi_02 = baoShi;
                baoShiID.dong02 = baoShi.baoShiID;
                break;
            case 2:
                baoShi_03 = baoShi;
                baoShiID.dong03 = baoShi.baoShiID;
                break;
            case 3:
                baoShi_04 = baoShi;
                baoShiID.dong04 = baoShi.baoShiID;
                break;
            case 4:
                baoShi_05 = baoShi;
                baoShiID.dong05 = baoShi.baoShiID;
                break;
            default:
                break;
        }
        string a = JsonUtility.ToJson(baoShiID);
        ES2.Save(a, baoShiIDKay);

    }

    #endregion

    public void Load()
    {
        // DateLoadLeiXing chooses the source. When true, the value comes from ShuJuDate's hero
        // data, indexed by heroId - 1 and zhuangBeiId - 1 because both IDs are 1-based. Otherwise
        // it comes from ObscuredPrefs, with a default of 0 for level and 10 for the cap.
        level = (int)(PlayerData.GetInstance().DateLoadLeiXing == true ? ShuJuDate.Instance.HerosDate.HerosDates[heroId - 1].HeroZhuangBeis[zhuangBeiId - 1].ZhuangBeiLevel : (uint)ObscuredPrefs.GetInt("Hero" + heroId.ToString("00") + "BaoWu_" + zhuangBeiId.ToString("00") + "_Level_Key", 0));
        levelMax = (int)(PlayerData.GetInstance().DateLoadLeiXing == true ? ShuJuDate.Instance.HerosDate.HerosDates[heroId - 1].HeroZhuangBeis[zhuangBeiId - 1].ZhuangBeiLevelMax : (uint)ObscuredPrefs.GetInt("Hero" + heroId.ToString("00") + "BaoWu_" + zhuangBeiId.ToString("00") + "_Level_Max_Key", 10));
        #region 宝石镶嵌

        // The ES2 key is the encrypted form of a pref-style name. BaXiaBaoShi and BaoShiXiangQian
        // save under this same key.
        baoShiIDKay = JiaMi.Encrypt_New("Hero" + heroId.ToString("00") + "BaoWu_" + zhuangBeiId.ToString("00") + "_BaoShi_Key_New","BGYUJNHL");

        // In the save-data branch, an ID of 0 means an empty socket and any other ID is looked up
        // with IDGetBaoShi. This branch neither applies the IsKaiDong check nor sets the gem's
        // zhuangBeiID.
        if (PlayerData.GetInstance().DateLoadLeiXing == true)
        {
            ulong baoshi01 = ShuJuDate.Instance.HerosDate.HerosDates[heroId - 1].HeroZhuangBeis[zhuangBeiId - 1].XiangQianBaoShiID[0];

            if (baoshi01 == 0)
            {
                baoShi_01 = ShenQiBaoShiDateModel.BaoShi_null;
            }
            else
            {
                ShenQiBaoShiClass b = ShenQiBaoShiDateModel.Instens.IDGetBaoShi(heroId, baoshi01);
                baoShi_01 = b;
            }

            ulong baoshi02 = ShuJuDate.Instance.HerosDate.HerosDates[heroId - 1].HeroZhuangBeis[zhuangBeiId - 1].XiangQianBaoShiID[1];
            if (baoshi02 == 0)
            {
                baoShi_02 = ShenQiBaoShiDateModel.BaoShi_null;
            }
            else
            {
                ShenQiBaoShiClass c = ShenQiBaoShiDateModel.Instens.IDGetBaoShi(heroId, baoshi02);
                baoShi_02 = c;
            }

            ulong baoshi03 = ShuJuDate.Instance.HerosDate.HerosDates[heroId - 1].HeroZhuangBeis[zhuangBeiId - 1].XiangQianBaoShiID[2];
            if (baoshi03 == 0)
            {
                baoShi_03 = ShenQiBaoShiDateModel.BaoShi_null;
            }
            else
            {
                ShenQiBaoShiClass d = ShenQiBaoShiDateModel.Instens.IDGetBaoShi(heroId, baoshi03);
                baoShi_03 = d;
            }

            ulong baoshi04 = ShuJuDate.Instance.HerosDate.HerosDates[heroId - 1].HeroZhuangBeis[zhuangBeiId - 1].XiangQianBaoShiID[3];
            if (baoshi04 == 0)
            {
                baoShi_04 = ShenQiBaoShiDateModel.BaoShi_null;
            }
            else
            {
                ShenQiBaoShiClass e = ShenQiBaoShiDateModel.Instens.IDGetBaoShi(heroId, baoshi04);
                baoShi_04 = e;
            }

            ulong baoshi05 = ShuJuDate.Instance.HerosDate.HerosDates[heroId - 1].HeroZhuangBeis[zhuangBeiId - 1].XiangQianBaoShiID[4];
            if (baoshi05 == 0)
            {
                baoShi_05 = ShenQiBaoShiDateModel.BaoShi_null;
            }
            else
            {
                ShenQiBaoShiClass f = ShenQiBaoShiDateModel.Instens.IDGetBaoShi(heroId, baoshi05);
                baoShi_05 = f;
            }
        }
        else
        {
            // If nothing is stored under the key, the sockets and baoShiID keep whatever values
            // they already held.
            if (ES2.Exists(baoShiIDKay))
            {
                baoShiID = JsonUtility.FromJson<ZhuangBeiBaoShiID>(ES2.Load<string>(baoShiIDKay));

                // A locked socket is forced empty even when a gem ID is saved for it. IsKaiDong
                // reads the level assigned at the top of Load.
                if (IsKaiDong(0))
                {
                    if (baoShiID.dong01 == 0)
                    {
                        baoShi_01 = ShenQiBaoShiDateModel.BaoShi_null;
                    }
                    else
                    {
                        baoShi_01 = ShenQiBaoShiDateModel.Instens.IDGetBaoShi(heroId, baoShiID.dong01);
                        // Tags the gem with this item's ID and the socket index. The index uses
                        // the same 0–4 numbering as GetDongBaoShi.
                        baoShi_01.zhuangBeiID = new int[] { zhuangBeiId ,0};
                    }
                }
                else
                {
                    baoShi_01 = ShenQiBaoShiDateModel.BaoShi_null;
                }

                if (IsKaiDong(1))
                {
                    if (baoShiID.dong02 == 0)
                    {
                        baoShi_02 = ShenQiBaoShiDateModel.BaoShi_null;
                    }
                    else
                    {
                        baoShi_02 = ShenQiBaoShiDateModel.Instens.IDGetBaoShi(heroId, baoShiID.dong02);
                        baoShi_02.zhuangBeiID = new int[] { zhuangBeiId, 1 };
                    }

                }
                else
                {
                    baoShi_02 = ShenQiBaoShiDateModel.BaoShi_null;
                }

                if (IsKaiDong(2))
                {
                    if (baoShiID.dong03 == 0)
                    {
                        baoShi_03 = ShenQiBaoShiDateModel.BaoShi_null;
                    }
                    else
                    {
                        baoShi_03 = ShenQiBaoShiDateModel.Instens.IDGetBaoShi(heroId, baoShiID.dong03);
                        baoShi_03.zhuangBeiID = new int[] { zhuangBeiId, 2 };
                    }

                }
                else
                {
                    baoShi_03 = ShenQiBaoShiDateModel.BaoShi_null;
                }

                if (IsKaiDong(3))
                {
                    if (baoShiID.dong04 == 0)
                    {
                        baoShi_04 = ShenQiBaoShiDateModel.BaoShi_null;
                    }
                    else
                    {
                        baoShi_04 = ShenQiBaoShiDateModel.Instens.IDGetBaoShi(heroId, baoShiID.dong04);
                        baoShi_04.zhuangBeiID = new int[] { zhuangBeiId, 3 };
                    }

                }
                else
                {
                    baoShi_04 = ShenQiBaoShiDateModel.BaoShi_null;
                }

                if (IsKaiDong(4))
                {
                    if (baoShiID.dong05 == 0)
                    {
                        baoShi_05 = ShenQiBaoShiDateModel.BaoShi_null;
                    }
                    else
                    {
                        baoShi_05 = ShenQiBaoShiDateModel.Instens.IDGetBaoShi(heroId, baoShiID.dong05);
                        baoShi_05.zhuangBeiID = new int[] { zhuangBeiId, 4 };
                    }

                }
                else
                {
                    baoShi_05 = ShenQiBaoShiDateModel.BaoShi_null;
                }
            }
        }


        #endregion

    }
}
