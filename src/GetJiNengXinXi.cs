/*
 * Looks up display text for skills. JiNengName gives a JiNeng value's display name, JiNengMiaoShu
 * gives its description, and GetMoShiJiNengXinXi gives a MoShiJiNeng value's name and description
 * as a two-element array. Callers get the shared instance through Instens(), which builds it
 * lazily, and then call these lookups; the class keeps no state besides that instance. Every
 * lookup is a plain switch over constant strings. For a value with no case, the JiNeng methods
 * fall back to the same text as JiNeng.wu, while the MoShiJiNeng method returns two empty strings.
 */
using UnityEngine;

/// <summary>
/// 这个是用来获取技能的信息的
/// </summary>
public class GetJiNengXinXi
{

    /// <summary>
    /// Shared instance, null until Instens() first runs; the public constructor means other
    /// instances can also exist.
    /// </summary>
    private static GetJiNengXinXi _instens = null;
    public GetJiNengXinXi()
    {
    }

    /// <summary>
    /// Creates the instance on the first call and then keeps returning it, so the lookup methods
    /// can be reached without holding a reference.
    /// </summary>
    public static GetJiNengXinXi Instens()
    {
        if (_instens ==null)
        {
            _instens = new GetJiNengXinXi();
        }

        return _instens;
    }

    /// <summary>
    /// Returns the display name for a JiNeng value. A few values share a name with a Buff name in
    /// GetBuffXinXi, for example longHuQuan, tunShi_DanTi, liuXue, poFang and wangZhu, so editing
    /// one text may call for editing the other to keep them matching.
    /// </summary>
    public string JiNengName(JiNeng j)
    {
        // The cases only look grouped; their order does not matter because each value maps
        // independently to one string.
        switch (j)
        {
            case JiNeng.wu:
                return "无";
            case JiNeng.bianYangShu:
                return "变羊术";
            case JiNeng.bingDong_All:
                return "冰天雪地";
            case JiNeng.bingDong_DanTi:
                return "冰冻一击";
            // The boss defensive skills use the same display names as the matching defense buffs
            // in GetBuffXinXi.
            case JiNeng.bossFangYu:
                return "防御";
            case JiNeng.bossJDFangYu:
                return "绝对防御";
            case JiNeng.bossQuSan:
                return "邪能守护";
            case JiNeng.chenMo:
                return "沉默";
            case JiNeng.duWu_All:
                return "毒雾弥漫";
            case JiNeng.duWu_DanTi:
                return "释毒";
            case JiNeng.fangZhiXianJing:
                return "放置陷阱";
            case JiNeng.hunLuan_All:
                return "混乱迷雾";
            case JiNeng.hunLuan_DanTi:
                return "混乱";
            case JiNeng.huoYan_All:
                return "燃烧火焰";
            case JiNeng.jianWu:
                return "剑舞疾风";
            case JiNeng.jianYu:
                return "箭雨淋漓";
            case JiNeng.lianJi:
                return "三连击";
            case JiNeng.longHuQuan:
                return "龙虎拳";
            case JiNeng.longJuanFeng:
                return "龙卷风";
            case JiNeng.luoLeiShu:
                return "落雷术";
            case JiNeng.piKan:
                return "横扫";
            case JiNeng.sleep_All:
                return "催眠曲";
            case JiNeng.sleep_DanTi:
                return "睡眠";
            case JiNeng.tianShenHuTi:
                return "天神护体";
            case JiNeng.tianShenXiaFan:
                return "天神下凡";
            case JiNeng.tunShi_All:
                return "吞没";
            case JiNeng.tunShi_DanTi:
                return "吞噬";
            case JiNeng.zhanHou:
                return "战吼";
            case JiNeng.zhiYuZhiGuang:
                return "治愈之光";
            case JiNeng.liuXue:
                return "流血";
            case JiNeng.quXie:
                return "驱邪";
            case JiNeng.siLianShe:
                return "四连矢";
            case JiNeng.jiYun:
                return "击晕";
            case JiNeng.dunFan:
                return "盾反";
            case JiNeng.qiangHuaShuiJun:
                return "强化水军";

            case JiNeng.poFang:
                return "破防";
            case JiNeng.bingShuang:
                return "冰霜";
            case JiNeng.penHuo:
                return "喷火";
            case JiNeng.jiSu:
                return "急速";


            case JiNeng.zhaoHuanGuiDan_All:
                return "召唤鬼弹";
            case JiNeng.zhaoHuanShuangDan_All:
                return "召唤双弹";
            case JiNeng.siShenLaiLe_DanTi:
                return "死神来了";

            case JiNeng.zhaoHuanTiaoNan_DanTi:
                return "召唤跳跳男";
            case JiNeng.zhaoHuanDuoNan_DanTi:
                return "召唤大波跳男";

            case JiNeng.mengJi:
                return "猛击";
            case JiNeng.xiaoHuoQiu:
                return "小火球";
            case JiNeng.daHuoQiu:
                return "大火球";
            case JiNeng.ziBao:
                return "自爆";
            case JiNeng.fangZhiZhaDan:
                return "放置炸弹";
            case JiNeng.wangZhu:
                return "网住";
            case JiNeng.zhaoHuanKuLou:
                return "召唤骷髅";
            case JiNeng.zhaoHuanJunTuan:
                return "召唤军团";
            case JiNeng.shiHua:
                return "石化";
            case JiNeng.touQie:
                return "偷窃";
            case JiNeng.jiGuangYan:
                return "激光眼";
            case JiNeng.siYao:
                return "撕咬";
            case JiNeng.diZhen_All:
                return "地震";
            case JiNeng.siShenLaiLe_All:
                return "亡者气息";
            case JiNeng.qiLinBi:
                return "麒麟臂";
            // Unlisted values, including any enum members added later without a case here, show
            // the same text as JiNeng.wu.
            default:
                return "无";
        }
    }

    /// <summary>
    /// Returns the long description for a JiNeng value. It is separate from JiNengName, so adding a
    /// skill needs a case in both switches, or it falls back to the default text in whichever one
    /// is missing.
    /// </summary>
    public string JiNengMiaoShu(JiNeng j)
    {
        switch (j)
        {
            // Each description opens with a short tag saying whether the skill is active or
            // passive and whether it hits one target or a group.
            case JiNeng.wu:
                return "无";
            // Several descriptions end with a parenthesized note on the temple level that unlocks
            // the skill. This is only display text; nothing here checks the unlock.
            case JiNeng.bianYangShu:
                return "主动单体,使单个敌人变成一只小绵羊，并其大大降低防御力和攻击力。（神殿1级解锁）";
            case JiNeng.bingDong_All:
                return "主动群体，释放寒气对全体英雄造成冰冻伤害，并有几率冰冻。";
            case JiNeng.bingDong_DanTi:
                return "主动单体，对单个英雄造成冰冻伤害，并有几率冰冻。";
            case JiNeng.bossFangYu:
                return "主动单体，提升自身的防御力。";
            case JiNeng.bossJDFangYu:
                return "主动单体，大大提升自身的防御力，简直坚不可摧。";
            case JiNeng.bossQuSan:
                return "主动单体，驱散自身所有的负面效果，并在一段时间内免疫所有负面魔法的攻击效果。";
            case JiNeng.chenMo:
                return "主动单体，使单个敌人一定时间内失去释放魔法的能力。（神殿1级解锁）";
            case JiNeng.duWu_All:
                return "主动群体，释放毒气使全体英雄中毒。";
            case JiNeng.duWu_DanTi:
                return "主动单体，对单个英雄造成毒性攻击，有几率中毒。";
            case JiNeng.fangZhiXianJing:
                return "主动单体，释放一个陷阱，会让敌人降低防御力和躲闪率。（神殿1级解锁）";
            case JiNeng.hunLuan_All:
                return "主动群体，释放迷雾，让全体英雄失去理智变的神志不清。";
            case JiNeng.hunLuan_DanTi:
                return "主动单体，对一名英雄洗脑，使其失去理智神志不清。";
            case JiNeng.huoYan_All:
                return "主动群体，释放大面积的火焰烧伤全部英雄。";
            case JiNeng.jianWu:
                return "主动单体，对敌人连续造成3次伤害。";
            case JiNeng.jianYu:
                return "主动单体，对敌人连续造成5次伤害。";
            case JiNeng.lianJi:
                return "主动群体，随机造成3次伤害，随机在所有英雄身上。";
            case JiNeng.longHuQuan:
                return "主动单体，一段时间内，提升自身暴击率为100%，并让暴击倍数x30。（神殿1级解锁）";
            case JiNeng.longJuanFeng:
                return "主动单体，对敌人连续造成7次伤害。";
            case JiNeng.luoLeiShu:
                return "主动单体，对敌人连续造成11次伤害。";
            case JiNeng.piKan:
                return "主动群体，对随机2名英雄造成伤害。";
            case JiNeng.sleep_All:
                return "主动群体，唱起了美妙的摇篮曲，英雄们听了都想睡觉。";
            case JiNeng.sleep_DanTi:
                return "主动单体，对1名英雄唱摇篮曲，该英雄听了想睡觉。";
            case JiNeng.tianShenHuTi:
                return "主动群体，一段时间内所有英雄被圣光笼罩，并无敌。（神殿1级解锁）";
            case JiNeng.tianShenXiaFan:
                return "主动单体，对敌人连续造成9次伤害。";
            case JiNeng.tunShi_All:
                return "主动群体，把所有英雄吞噬到嘴里，并开始咀嚼了起来。";
            case JiNeng.tunShi_DanTi:
                return "主动单体，把一名英雄吞掉，并开始咀嚼。";
            case JiNeng.zhanHou:
                return "主动群体，队长开始给各位灌鸡汤，今天睡地板，明天当老板。提升全体英雄的攻击速度。（神殿1级解锁）";
            case JiNeng.zhiYuZhiGuang:
                return "主动群体，包扎所有英雄的伤口，并开始传播正能量，驱散身上的负能力。";
            // The passive hero skills start here; each ends with the same temple-level unlock
            // note, which differs from the one on the active hero skills above.
            case JiNeng.liuXue:
                return "被动单体，每次攻击都有几率让敌人伤口撕裂开始流血，每秒流一次，持续10秒。（神殿5级解锁）";
            case JiNeng.quXie:
                return "被动单体，牧师每次治疗英雄的同时帮助她驱散身上的负面因素。（神殿5级解锁）";
            case JiNeng.siLianShe:
                return "被动单体，弓箭手的普通攻击强化为连续射4次，并连击加成和陷阱加成翻倍。（神殿5级解锁）";
            case JiNeng.jiYun:
                return "被动单体，格斗家在每次出拳后都有几率击晕对手，使其短时间内失去战斗能力。（神殿5级解锁）";
            case JiNeng.dunFan:
                return "被动单体，骑士的护盾在被敌人攻击时同时反弹伤害，伤害与骑士的攻击力有关。（神殿5级解锁）";
            case JiNeng.qiangHuaShuiJun:
                return "被动单体，大大强化水元素的攻击力。（神殿5级解锁）";

            case JiNeng.poFang:
                return "主动单体，当对方使用防御或绝对防御时，破坏对方的防御效果。";
            case JiNeng.bingShuang:
                return "主动单体，向对方释放冰冷刺骨的寒气，有几率冰冻，无法行动。";
            case JiNeng.penHuo:
                return "主动单体，向对方喷出灼热火焰，有几率着火，持续火焰伤害。";
            case JiNeng.jiSu:
                return "主动单体，给自己加油打气，让自己攻击速度变得更快。";

            // The summoning and bomb descriptions state that the qiLinBi skill can damage the
            // summoned units; that rule is only described here, not enforced.
            case JiNeng.zhaoHuanGuiDan_All:
                return "主动群体，召唤一个会自爆的炸弹，在特定时间内没有打掉会自爆，对所有英雄造成巨大伤害,麒麟臂可以对其产生伤害。";
            case JiNeng.zhaoHuanShuangDan_All:
                return "主动群体，召唤两个会自爆的炸弹，在特定时间内没有打掉会自爆，对所有英雄造成巨大伤害,麒麟臂可以对其产生伤害。";
            case JiNeng.siShenLaiLe_DanTi:
                return "主动单体，有50%的概率让对方立即死亡！！！";
            case JiNeng.zhaoHuanTiaoNan_DanTi:
                return "主动单体，随机召唤1～3只跳跳男，疯狂的攻击英雄，攻击力虽小，但是他会破坏你的盾,麒麟臂可以对其产生伤害。";
            case JiNeng.zhaoHuanDuoNan_DanTi:
                return "主动单体，随机召唤3～9只跳跳男，疯狂的攻击英雄，攻击力虽小，但是他会破坏你的盾,麒麟臂可以对其产生伤害。";
            case JiNeng.mengJi:
                return "主动单体，对一个目标进行猛烈的攻击。";
            case JiNeng.xiaoHuoQiu:
                return "主动单体，对一个目标释放一个小火球，造成伤害并使对方身上着火。";
            case JiNeng.daHuoQiu:
                return "主动群体，在一群目标中心释放一个大火球，造成巨大伤害，并让他们着火。";
            case JiNeng.ziBao:
                return "主动群体，引爆自己，对周围的吃瓜纯种造成极大的伤害。";
            case JiNeng.fangZhiZhaDan:
                return "主动单体，在自己周目某个地方放置了一个隐形的炸弹，当有人踩到算他倒霉上西天。";
            case JiNeng.wangZhu:
                return "主动群体，吐出很多粘稠的丝状物缠住对方，使对方一定时间内不能移动。";
            case JiNeng.zhaoHuanKuLou:
                return "主动单体，召唤一个小骷髅兵为你战斗。";
            case JiNeng.zhaoHuanJunTuan:
                return "主动单体，召唤一堆骷髅兵为你战斗";
            case JiNeng.shiHua:
                return "主动单体，讲个尴尬的冷笑话让对方瞬间石化不能做任何动作。";
            case JiNeng.touQie:
                return "主动群体，随机偷取你的财物，知道打败后才能还回来。";
            case JiNeng.jiGuangYan:
                return "主动群体，激光眼扫射，对你周围人造成持续伤害。";
            case JiNeng.siYao:
                return "主动单体，对一个目标造成伤害，并让其流血。";
            case JiNeng.diZhen_All:
                return "主动群体，大范围内的地面颤抖对所有敌人造成伤害，并有概率使对方晕眩。";
            case JiNeng.siShenLaiLe_All:
                return "主动群体，四周弥漫着死亡的气息，有概率使笼罩在迷雾中的敌人瞬间死亡。";
            case JiNeng.qiLinBi:
                return "被动单体，主角特有的技能，点击魔王给予伤害，点击英雄给予治疗，还可以帮助你的英雄解除部分不良状态。";
            // Unmatched values return the same text as JiNeng.wu, which matches the fallback in
            // JiNengName.
            default:
                return "无";
        }
    }

    /// <summary>
    /// Builds a two-element array for an upgrade skill: index 0 is the skill's name and index 1 is
    /// its description, as the inline comment describes.
    /// </summary>
    public string[] GetMoShiJiNengXinXi(MoShiJiNeng m)
    {
        // 将这MoShiJiNeng 转换为 string[0] 为包含的技能，string[1]为技能描述，举个例子【强化流血】，【提升被动技能-【流血】的强度（技能可升级）】
        string jinengName;
        string jinengMiaoShu;
        // Each case sets both locals and then breaks, so the array built after the switch always
        // has both entries assigned.
        switch (m)
        {
            // Most entries here strengthen an existing skill and describe that target skill by its
            // JiNengName display name.
            case MoShiJiNeng.liuXue_Plus:
                jinengName = "强化流血";
                jinengMiaoShu = "神器满级后可选的强化技能，提升被动技能-【流血】的强度（技能可升级）";
                break;
            case MoShiJiNeng.jianWu_Plus:
                jinengName = "强化剑舞";
                jinengMiaoShu = "神器满级后可选的强化技能，提升主动技能-【剑舞疾风】的强度（技能可升级）";
                break;
            case MoShiJiNeng.zuZhou:
                jinengName = "诅咒";
                jinengMiaoShu = "神器满级后可选被动技能，攻击时有概率使对手受到诅咒效果，持续伤害（技能可升级）";
                break;
            case MoShiJiNeng.fuHuo:
                jinengName = "复活";
                jinengMiaoShu = "神器满级后可选的强化技能，强化主动技能-【治愈之光】可使阵亡的英雄瞬间复活（技能可升级）";
                break;
            case MoShiJiNeng.tuDu:
                jinengName = "涂毒";
                jinengMiaoShu = "神器满级后可选的被动技能，攻击时有概率使对手受到中毒效果，持续伤害（技能可升级）";
                break;
            case MoShiJiNeng.jianYu_Plus:
                jinengName = "强化箭雨";
                jinengMiaoShu = "神器满级后可选的强化技能，提升主动技能-【箭雨】的强度（技能可升级）";
                break;
            case MoShiJiNeng.longHuQuan_Plus:
                jinengName = "强化龙虎拳";
                jinengMiaoShu = "神器满级后可选的强化技能，提升主动技能-【龙虎拳】的强度（技能可升级）";
                break;
            case MoShiJiNeng.longJuanFeng_Plus:
                jinengName = "强化龙卷风";
                jinengMiaoShu = "神器满级后可选的强化技能，提升主动技能-【龙卷风】的强度（技能可升级）";
                break;
            case MoShiJiNeng.tianShenHuTi_Plus:
                jinengName = "强化天神护体";
                jinengMiaoShu = "神器满级后可选的强化技能，提升主动技能-【天神护体】的强度（技能可升级）";
                break;
            case MoShiJiNeng.tianShenXiaFan_Plus:
                jinengName = "强化天神下凡";
                jinengMiaoShu = "神器满级后可选的强化技能，提升主动技能-【天神下凡】的强度（技能可升级）";
                break;
            case MoShiJiNeng.bianYang_Plus:
                jinengName = "强化变羊术";
                jinengMiaoShu = "神器满级后可选的强化技能，提升主动技能-【变羊术】的强度（技能可升级）";
                break;
            case MoShiJiNeng.shuiYuanSu_Plus:
                jinengName = "强化水元素";
                jinengMiaoShu = "神器满级后可选的被动技能，提升召唤的水元素强度（技能可升级）";
                break;
            case MoShiJiNeng.luoLei_Plus:
                jinengName = "强化落雷术";
                jinengMiaoShu = "神器满级后可选的强化技能，提升主动技能-【落雷术】的强度（技能可升级）";
                break;
            // For an unlisted MoShiJiNeng value both entries become string.Empty, so the array is
            // never null and always has length 2; callers must check for empty text rather than
            // null.
            default:
                jinengName = string.Empty;
                jinengMiaoShu = string.Empty;
                break;
        }
        // A new array is made on each call, so a caller that changes it does not affect other
        // callers.
        string[] s ={ jinengName, jinengMiaoShu };

        return s;
    }

}
