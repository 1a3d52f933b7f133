/*
 * Maps each Buff value to a Chinese display name through a shared instance that Instens() creates
 * on first use, so callers write GetBuffXinXi.Instens().GetBuffName(b).
 */
using UnityEngine;

/// <summary>
/// 这个是用来获取BUFF信息的。
/// </summary>
public class GetBuffXinXi
{

    /// <summary>
    /// Shared instance, null until the first Instens() call creates it; the constructor is public,
    /// so separate instances can still be made with new.
    /// </summary>
    private static GetBuffXinXi _instens = null;
    public GetBuffXinXi()
    {
    }

    public static GetBuffXinXi Instens()
    {
        // The instance is built lazily on the first call, and every later call returns that same
        // object.
        if (_instens == null)
        {
            _instens = new GetBuffXinXi();
        }

        return _instens;
    }

    public string GetBuffName(Buff b)
    {
        // Each listed Buff value maps to one fixed name string; nothing is cached or localized
        // here.
        switch (b)
        {
            case Buff.wu:
                return "无";
            case Buff.hitCDUp:
                return "攻击加速";
            case Buff.jiNengCDUp:
                return "技能加速";
            case Buff.longHuQuan:
                return "龙虎拳";
            case Buff.wuDi:
                return "无敌";
            case Buff.shengDun:
                return "圣盾保护";
            case Buff.fangYu:
                return "防御";
            case Buff.jueDuiFangYu:
                return "绝对防御";
            case Buff.quSan:
                return "驱散";
            case Buff.zhongDu:
                return "中毒";
            case Buff.sleep:
                return "睡眠";
            case Buff.hunLuan:
                return "混乱";
            case Buff.miHuo:
                return "迷惑";
            case Buff.bingDong:
                return "冰冻";
            case Buff.zhaoHuo:
                return "着火";
            case Buff.liuXue:
                return "流血";
            case Buff.tunShi:
                return "吞噬";
            case Buff.xianJing:
                return "陷阱";
            case Buff.bianYang:
                return "变羊";
            case Buff.chenMo:
                return "沉默";

            case Buff.poFang:
                return "破防";
            case Buff.yunXuan:
                return "晕眩";
            case Buff.wangZhu:
                return "网住";
            // Any value without its own case gets the same text as Buff.wu, so an unlisted buff
            // shows that name instead of throwing.
            default:
                return "无";
        }
    }
}
