using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base for combat units: HP, attack stats, status flags and buff list. HP is unsigned, so removal
/// clamps at 0 rather than wrapping.
/// </summary>
public class ZhanDouShengWuClass : MonoBehaviour
{
    protected string shengWuName;
    protected ulong shengWuHP;
    protected ulong shengWuHPMax;
    protected ShuXing shengWuShuXiang;
    protected float shengWuHitCD;
    protected float shengWuJiNengCD;
    protected ulong shengWuHitDamage;
    protected ulong shengWuJNDamage;
    protected float shengWuBaoJiLv;
    protected float shengWuDuoShan_Hit;
    protected float shengWuDuoSHan_JiNeng;
    protected float shengWuDuoBi_Hit;
    protected float ShengWuDuoBi_jiNeng;
    protected bool isDead;

    public bool isHitCDUp;
    public bool isJiNengCDUp;
    public bool isLongHuaQuan;
    public bool isWuDi;
    public bool isShengDun;
    public bool isFangYu;
    public bool isJueDuiFangYu;
    public bool isQuSan;
    public bool isZhongDu;
    public bool isSleep;
    public bool isMiHuo;
    public bool isHunLuan;
    public bool isXianJing;
    public bool isBianYang;
    public bool isChenMo;
    public bool isBingDong;
    public bool isZhaoHuo;
    public bool isLiuXue;
    public bool isTunShi;

    public List<Buff> shengWuBuffList = new List<Buff>();

    //角色受伤：0受伤，1躲闪，2无敌，3圣盾
    public virtual int JiaoSeShouShang(ulong damage)
    {
        if (Random.Range(0f, 1f) <= shengWuDuoBi_Hit)
        {
            return 1;
        }
        if (ShiFuYouZheGeBuff(Buff.wuDi))
        {
            return 2;
        }
        if (ShiFuYouZheGeBuff(Buff.shengDun))
        {
            return 3;
        }
        RemoveHP(damage);
        return 0;
    }

    //是否有这个buff
    public bool ShiFuYouZheGeBuff(Buff b)
    {
        // Returns true if the buff appears at least once. Duplicates in the list are allowed.
        int geShu = 0;
        for (int i = 0; i < shengWuBuffList.Count; i++)
        {
            if (shengWuBuffList[i] == b)
            {
                geShu++;
            }
        }
        return geShu > 0;
    }

    //加血
    protected void AddHP(ulong damage)
    {
        shengWuHP += damage;
        // Clamps to the max. A huge heal near ulong.MaxValue could wrap before the clamp.
        if (shengWuHP > shengWuHPMax)
        {
            shengWuHP = shengWuHPMax;
        }
    }

    //减血
    protected void RemoveHP(ulong damage)
    {
        // A dead unit takes no further damage.
        if (!isDead)
        {
            // Guards against ulong underflow. Damage larger than HP sets HP to 0 instead of
            // wrapping to a huge value.
            if (damage > shengWuHP)
            {
                shengWuHP = 0;
            }
            else
            {
                shengWuHP -= damage;
            }
            PanDuanSiWang();
        }
    }

    //判断死亡
    protected void PanDuanSiWang()
    {
        // Dead exactly when HP reaches 0.
        isDead = shengWuHP == 0;
    }

    //角色复活
    protected void JiaoSeFuHuo()
    {
        // Revival clears all buffs but leaves HP unchanged, so the caller must restore HP.
        isDead = false;
        shengWuBuffList.Clear();
    }

    protected void OnClick()
    {
    }
}

public enum BaoShiXiYouDu
{
    /// <summary>
    /// 普通
    /// </summary>
    PuTong,
    /// <summary>
    /// 精致
    /// </summary>
    JingZhi,
    /// <summary>
    /// 稀有
    /// </summary>
    XiYou,
    /// <summary>
    /// 史诗
    /// </summary>
    ShiShi,
    /// <summary>
    /// 传说
    /// </summary>
    ChuanShuo,
    /// <summary>
    /// 远古
    /// </summary>
    YuanGu
}
public enum GongJiLeiXing
{
    /// <summary>
    /// 无，宠物专属，人物不可用 
    /// </summary>
    Wu,
    /// <summary>
    /// 被动
    /// </summary>
    BeiDong,
    /// <summary>
    /// 主动
    /// </summary>
    ZhuDong
}

public enum HeroZhiYe
{
    /// <summary>
    /// 战士
    /// </summary>
    ZhanShi,
    /// <summary>
    /// 牧师
    /// </summary>
    MuShi,
    /// <summary>
    /// 弓箭手
    /// </summary>
    GongJianShou,
    /// <summary>
    /// 格斗家
    /// </summary>
    GeDouJia,
    /// <summary>
    /// 骑士：普攻无CD，抵挡50%伤害，但回复减少90%
    /// </summary>
    QiShi,
    /// <summary>
    /// 召唤师
    /// </summary>
    ZhaoHuanShi
}

/// <summary>
/// 技能类型，用于给Boss和英雄改变属性用。
/// </summary>
public enum JiNeng
{
    piKan, //弱皮肤-给boss加易伤debuff
    lianJi, //会连击-HIT和HITCD上升3个点
    duWu_DanTi, //毒雾暗杀-给对方施加一个中毒的debuff
    sleep_DanTi, //问候梦神-给对方施加一个昏睡debuff
    bingDong_DanTi, //冷艳一击-给对方施加一个冰冻debuff
    hunLuan_DanTi, //混乱法语-给对方施加一个混乱debuff
    tunShi_DanTi, //一口吞了-给对方施加一个吞噬debuff
    duWu_All, //毒雾-给对方施加一个中毒的debuff
    huoYan_All, //火焰术-给对方施加一个灼烧的debuff
    sleep_All, //昏睡术-给对方施加一个昏睡debuff
    bingDong_All, //冰冻术-给对方施加一个冰冻debuff
    hunLuan_All, //混乱术-给对方施加一个混乱debuff
    tunShi_All,//吞噬术-给对方施加一个吞噬debuff
    jianWu, //剑雨（无属性）
    zhanHou, //战吼
    zhiYuZhiGuang, //神圣之光（四象之力）
    chenMo, //沉默
    jianYu, //毒雾附近火焰(火属性)
    fangZhiXianJing, //防止陷阱
    longJuanFeng, //龙卷风（风属性）
    longHuQuan, //龙虎拳（火属性）
    tianShenXiaFan, //天神下凡（光属性）
    tianShenHuTi, //天神护体（光属性）
    luoLeiShu, //落雷术（风属性）
    bianYangShu, //变羊术（地属性）
    bossFangYu,
    bossJDFangYu,
    bossQuSan,
    liuXue, //射击概率流血
    quXie, //祛邪，混乱结束
    siLianShe, //4重射击
    jiYun, //集韵，攻速上升
    dunFan, //遁反
    qiangHuaShuiJun,//强化水晶
    wu,//无
    poFang,//破防，水属性
    bingShuang,//冰爽，水属性
    penHuo,//喷火，火属性
    jiSu,//疾速，风属性
    zhaoHuanGuiDan_All,//召唤龟蛋
    zhaoHuanShuangDan_All,//召唤双蛋
    siShenLaiLe_DanTi,//四神来了
    zhaoHuanTiaoNan_DanTi,//召唤僵尸男
    zhaoHuanDuoNan_DanTi,//召唤多男
    mengJi,//猛击-天元之眼
    xiaoHuoQiu,//小火球
    daHuoQiu,//大火球
    ziBao,//自爆-水史莱姆
    fangZhiZhaDan,//防止炸弹
    wangZhu,//王铸
    zhaoHuanKuLou,//召唤骷髅
    zhaoHuanJunTuan,//召唤军团
    shiHua,//石化-牛头人
    touQie,//偷袭-哥布林
    jiGuangYan,//激光眼-小怪兽
    siYao,//死药-巫医
    diZhen_All,//地震-绿色史莱姆
    siShenLaiLe_All,//四神来了-四神兽
    qiLinBi//麒麟臂-紫电使徒
}

/// <summary>
/// 礼包类型
/// </summary>
public enum LiBaoLeiXing
{
    /// <summary>
    /// 钻石礼包
    /// </summary>
    zuanShi,
    /// <summary>
    /// 生命树
    /// </summary>
    shengMingShu,
    /// <summary>
    /// 草丛
    /// </summary>
    caoCong,
    /// <summary>
    /// 进化石
    /// </summary>
    jinHuaShi,
    /// <summary>
    /// 宠物包
    /// </summary>
    chongWu,
    /// <summary>
    /// 宝石包
    /// </summary>
    baoShi,
    /// <summary>
    /// 宝石碎片包
    /// </summary>
    baoShiSuiPian,
    /// <summary>
    /// 魔石包
    /// </summary>
    moShi
}

public enum MSK_RenWu
{
    JiSha,
    ShouJiMoShi
}

public enum MoShiJiNeng
{
    /// <summary>
    /// 无
    /// </summary>
    wu,
    /// <summary>
    /// 流血增加
    /// </summary>
    liuXue_Plus,
    /// <summary>
    /// 箭雨增加
    /// </summary>
    jianWu_Plus,
    /// <summary>
    /// 诅咒
    /// </summary>
    zuZhou,
    /// <summary>
    /// 复活
    /// </summary>
    fuHuo,
    /// <summary>
    /// 涂毒
    /// </summary>
    tuDu,
    /// <summary>
    /// 箭雨增加
    /// </summary>
    jianYu_Plus,
    /// <summary>
    /// 龙虎拳增加
    /// </summary>
    longHuQuan_Plus,
    /// <summary>
    /// 龙卷风
    /// </summary>
    longJuanFeng_Plus,
    /// <summary>
    /// 天神护体减CD,增加持续时间
    /// </summary>
    tianShenHuTi_Plus,
    /// <summary>
    /// 天神下凡减CD,增加持续时间
    /// </summary>
    tianShenXiaFan_Plus,
    /// <summary>
    /// 变羊术增加
    /// </summary>
    bianYang_Plus,
    /// <summary>
    /// 水元素增加
    /// </summary>
    shuiYuanSu_Plus,
    /// <summary>
    /// 落雷术增加
    /// </summary>
    luoLei_Plus

}

public enum MoShiKuDiaoLuo
{
    /// <summary>
    /// 无
    /// </summary>
    Wu,
    /// <summary>
    /// 经验
    /// </summary>
    JingYan,
    /// <summary>
    /// 木材
    /// </summary>
    MuCai,
    /// <summary>
    /// 矿石
    /// </summary>
    KuangShi,
    /// <summary>
    /// 丝绸
    /// </summary>
    SiLiao,
    /// <summary>
    /// 钻石
    /// </summary>
    ZuanShi,
    /// <summary>
    /// 宠物碎片随机
    /// </summary>
    ChongWu_SuiJi,
    /// <summary>
    /// 宠物
    /// </summary>
    ChongWu,
    /// <summary>
    /// 进化石碎片随机
    /// </summary>
    JinHuaShi_SuiJi,
    /// <summary>
    /// 水进化石
    /// </summary>
    JinHuaShi_Shui,
    /// <summary>
    /// 火进化石
    /// </summary>
    JinHuaShi_Huo,
    /// <summary>
    /// 风进化石
    /// </summary>
    JinHuaShi_Feng,
    /// <summary>
    /// 地进化石
    /// </summary>
    JinHuaShi_Di,
    /// <summary>
    /// 光进化石
    /// </summary>
    JinHuaShi_Guang,
    /// <summary>
    /// 暗进化石
    /// </summary>
    JinHuaShi_An,
    /// <summary>
    /// 魔石碎片
    /// </summary>
    MoShiSuiPian,
    /// <summary>
    /// 宝石
    /// </summary>
    BaoShi,
    /// <summary>
    /// 宝石碎片
    /// </summary>
    BaoShiSuiPian,
    /// <summary>
    /// 魔物碎片
    /// </summary>
    MoWuSuiPian
}

public enum NengLi
{
    /// <summary>
    /// 攻击力提高
    /// </summary>
    DemageUp,
    /// <summary>
    /// 生命值提高
    /// </summary>
    HPUp,
    /// <summary>
    /// 攻速提高
    /// </summary>
    GongJiSuDuUp,
    /// <summary>
    /// 技能攻速提高
    /// </summary>
    JiNengSuDuUp,
    /// <summary>
    /// 躲闪率提高
    /// </summary>
    DuoBiUp,
    /// <summary>
    /// 技能躲闪提高
    /// </summary>
    JNDuoBiUp,
    /// <summary>
    /// 暴击概率提高
    /// </summary>
    BaoJiUp,
    /// <summary>
    /// boss攻速降低
    /// </summary>
    BossGJSuDuDown,
    /// <summary>
    /// boss技能攻速降低
    /// </summary>
    BossJNSuDuDown,
    /// <summary>
    /// boss躲闪降低
    /// </summary>
    BossDuoBiDown,
    /// <summary>
    /// boss技能躲闪降低
    /// </summary>
    BossJNDuoBiDown,
}

public enum ShuXing
{
    Wu,
    Feng,
    Huo,
    Shui,
    Di,
    Guang,
    An
}

public enum XiYouDu
{
    /// <summary>
    /// 普通
    /// </summary>
    PuTong,
    /// <summary>
    /// 稀有
    /// </summary>
    XiYou,
    /// <summary>
    /// 史诗
    /// </summary>
    ShiShi,
    /// <summary>
    /// 传说
    /// </summary>
    ChuanShuo
}

public enum Buff
{
    wu,
    /// <summary>
    /// 中毒debuff
    /// </summary>
    zhongDu,
    /// <summary>
    /// 睡眠debuff
    /// </summary>
    sleep,//睡眠debuff
          /// <summary>
          /// 迷惑debuff
          /// </summary>
    miHuo,
          /// <summary>
          /// 混乱debuff
          /// </summary>
    hunLuan,//混乱debuff
            /// <summary>
            /// 冰冻debuff
            /// </summary>
    bingDong,//冰冻debuff
             /// <summary>
             /// 着火debuff
             /// </summary>
    zhaoHuo,
            /// <summary>
            /// 流血debuff
            /// </summary>
    liuXue,//流血debuff
           /// <summary>
           /// 吞噬debuff
           /// </summary>
    tunShi,//吞噬debuff
           /// <summary>
           /// 陷阱debuff
           /// </summary>
    xianJing,//陷阱
             /// <summary>
             /// 变羊debuff
             /// </summary>
    bianYang,
    /// <summary>
    /// 沉默debuff
    /// </summary>
    chenMo,//沉默
           /// <summary>
           /// 破防debuff
           /// </summary>
    poFang,
    /// <summary>
    /// 晕眩debuff
    /// </summary>
    yunXuan,
    /// <summary>
    /// 王者铸剑buff
    /// </summary>
    wangZhu,//王铸
    quanJunFuMo,
    /// <summary>
    /// 石化debuff
    /// </summary>
    shiHua,
    /// <summary>
    /// 增加hitCD
    /// </summary>
    hitCDUp,//HITCD加成
            /// <summary>
            /// 增加jiNengCD
            /// </summary>
    jiNengCDUp,//技能CD加成
               /// <summary>
               /// 龙虎拳buff
               /// </summary>
    longHuQuan,//龙虎拳输入
               /// <summary>
               /// 无敌buff
               /// </summary>
    wuDi,//无敌
         /// <summary>
         /// 圣盾buff
         /// </summary>
    shengDun,//圣盾
    fangYu,//防御
           /// <summary>
           /// 绝对防御buff
           /// </summary>
    jueDuiFangYu,//绝对防御
                 /// <summary>
                 /// 驱散buff
                 /// </summary>
    quSan,//驱散
          /// <summary>
          /// 攻击强化buff
          /// </summary>
    gongJiQiangHua,
    quanJu_JiSu,
    quanJu_HuDun,
    quanJu_GongJiQiangHua
}

public enum ChongZhiLeiXing
{
    zuanShi,
    huangJinShu,
    chongWu_SuiJi,
    chongWu_TeDing,
    chongWu_SuiJiJueBan,
    jinHuaShi_S,
    jinHuaShi_H,
    jinHuaShi_F,
    jinHuaShi_D,
    jinHuaShi_G,
    jinHuaShi_A,
    baoShi_C_SuiJi,
    baoShi_C_TeDing_Hong,
    baoShi_C_TeDing_Lv,
    baoShi_C_TeDing_Lan,
    baoShi_C_TeDing_Huang,
    baoShi_C_TeDing_Zi,
    baoShi_C_TeDing_Yu,
    baoShi_Y_SuiJi,
    baoShi_Y_TeDing_Hong,
    baoShi_Y_TeDing_Lv,
    baoShi_Y_TeDing_Lan,
    baoShi_Y_TeDing_Huang,
    baoShi_Y_TeDing_Zi,
    baoShi_Y_TeDing_Yu,
    baoShiSuiPian,
    ouQi,
    feiQi,
    moShi,
    moWuSuiPian
}

public enum Date_LeiXing
{
    Player,
    Heros,
    ZiYuan,
    QianDao,
    ChengJiu,
    DaoZeiBaoZang,
    ChongWu,
    QiQiuShop,
    GuanKa,
    BaoShiDong,
    MoShiKu,
    ShengMingShu,
    FuLiGuanKa,
    TongJi
}

public enum FangXiang
{
    lift,
    right
}


public delegate void TongBuHandler();

public delegate void GengXinUIEventHandler();

public interface GengXinNeiRong
{
    void GengXin();
}

public struct BuffJieGou
{
    public string buffName;
    public bool isBuff;
    public float buffTimeMax;
}

public delegate void XiaoHuiEventHandler();

public delegate void YinDangEventHandler();

public delegate void YCChongWuUIEventHandler();

public enum XiaoHaoLeiXing
{
    /// <summary>
    /// 钻石
    /// </summary>
    zuanShi,
    /// <summary>
    /// 魔石
    /// </summary>
    moShi,
    /// <summary>
    /// 飞气
    /// </summary>
    feiQi,
    /// <summary>
    /// 欧气
    /// </summary>
    ouQi,
    /// <summary>
    /// 魔物碎片
    /// </summary>
    moWuSuiPian
}

public enum ZengYiTaEnum
{
    /// <summary>
    /// 力量
    /// </summary>
    liLiang,
    /// <summary>
    /// 敏捷
    /// </summary>
    minJie,
    /// <summary>
    /// 守护
    /// </summary>
    shouHu
}
