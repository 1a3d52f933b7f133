/*
 * Holds one BuffIcon per displayable buff kind under this object and turns them on and off.
 * SetBuff either activates the matching icon and starts its timer for unit go, or, on removal,
 * deactivates it and calls BuffOver. BuffOver reports the buff's end to the unit the icon was last
 * bound to. IsBuff and JieChuAllBuff find icons with GetComponentsInChildren. Without the
 * includeInactive flag, that only returns components on active GameObjects, so both act only on
 * icons currently shown.
 */
using UnityEngine;

public class BuffIconManager : MonoBehaviour
{
    //buff图标 有刷新时间
    public BuffIcon zhongDuIcon;
    /// <summary>
    /// Each field must be assigned in the inspector; a null field throws when its buff arrives in
    /// SetBuff.
    /// </summary>
    public BuffIcon liuXueIcon;
    public BuffIcon chenMoIcon;
    public BuffIcon zhaoHuoIcon;
    public BuffIcon poFangIcon;
    public BuffIcon bingDongIcon;
    public BuffIcon yunXuanIcon;
    public BuffIcon hunLuanIcon;
    public BuffIcon huDunIcon;
    public BuffIcon jiSuIcon;
    public BuffIcon tunShiIcon;
    public BuffIcon xieNengShouHuIcon;
    public BuffIcon bianYangIcon;
    public BuffIcon wangZhuIcon;
    public BuffIcon shiHuaIcon;
    public BuffIcon miHuoIcon;
    public BuffIcon damageUpIcon;
    public BuffIcon sleepIcon;

    public bool IsBuff()
    {
        // Hidden icons are skipped, so this returns true only while at least one buff icon is
        // visible.
        BuffIcon[] l = transform.GetComponentsInChildren<BuffIcon>();
        if (l.Length > 0)
        {
            return true;
        }

        return false;
    }

    public void SetBuff(Buff buff, GameObject go, bool b)
    {
        // Every case follows the same order. The icon's GameObject is activated first so its
        // Update runs during the timer. On removal it is deactivated, then BuffOver notifies the
        // unit bound by the last SetBuffIcon call. Buff kinds with no case here, such as wuDi and
        // jiNengCDUp, have no icon and are ignored.
        switch (buff)
        {
            case Buff.zhongDu:
                zhongDuIcon.gameObject.SetActive(b);
                // A second gain while the icon is already running calls SetBuffIcon again, which
                // resets buffTime to 0 and so refreshes the full duration.
                if (b)
                {
                    zhongDuIcon.SetBuffIcon(go);
                }
                else
                {
                    zhongDuIcon.BuffOver();
                }
                break;
            case Buff.liuXue:
                liuXueIcon.gameObject.SetActive(b);
                if (b)
                {
                    liuXueIcon.SetBuffIcon(go);
                }
                else
                {
                    liuXueIcon.BuffOver();
                }
                break;
            case Buff.chenMo:
                chenMoIcon.gameObject.SetActive(b);
                if (b)
                {
                    chenMoIcon.SetBuffIcon(go);
                }
                else
                {
                    chenMoIcon.BuffOver();
                }
                break;
            case Buff.zhaoHuo:
                zhaoHuoIcon.gameObject.SetActive(b);
                if (b)
                {
                    zhaoHuoIcon.SetBuffIcon(go);
                }
                else
                {
                    zhaoHuoIcon.BuffOver();
                }
                break;
            case Buff.poFang:
                poFangIcon.gameObject.SetActive(b);
                if (b)
                {
                    poFangIcon.SetBuffIcon(go);
                }
                else
                {
                    poFangIcon.BuffOver();
                }
                break;
            case Buff.bingDong:
                bingDongIcon.gameObject.SetActive(b);
                if (b)
                {
                    bingDongIcon.SetBuffIcon(go);
                }
                else
                {
                    bingDongIcon.BuffOver();
                }
                break;
            case Buff.yunXuan:
                yunXuanIcon.gameObject.SetActive(b);
                if (b)
                {
                    yunXuanIcon.SetBuffIcon(go);
                }
                else
                {
                    yunXuanIcon.BuffOver();
                }
                break;
            case Buff.hunLuan:
                hunLuanIcon.gameObject.SetActive(b);
                if (b)
                {
                    hunLuanIcon.SetBuffIcon(go);
                }
                else
                {
                    hunLuanIcon.BuffOver();
                }
                break;
            case Buff.tunShi:
                tunShiIcon.gameObject.SetActive(b);
                if (b)
                {
                    tunShiIcon.SetBuffIcon(go);
                }
                else
                {
                    tunShiIcon.BuffOver();
                }
                break;
            case Buff.bianYang:
                bianYangIcon.gameObject.SetActive(b);
                if (b)
                {
                    bianYangIcon.SetBuffIcon(go);
                }
                else
                {
                    bianYangIcon.BuffOver();
                }
                break;
            case Buff.wangZhu:
                wangZhuIcon.gameObject.SetActive(b);
                if (b)
                {
                    wangZhuIcon.SetBuffIcon(go);
                }
                else
                {
                    wangZhuIcon.BuffOver();
                }
                break;
            case Buff.shiHua:
                shiHuaIcon.gameObject.SetActive(b);
                if (b)
                {
                    shiHuaIcon.SetBuffIcon(go);
                }
                else
                {
                    shiHuaIcon.BuffOver();
                }
                break;
            case Buff.miHuo:
                miHuoIcon.gameObject.SetActive(b);
                if (b)
                {
                    miHuoIcon.SetBuffIcon(go);
                }
                else
                {
                    miHuoIcon.BuffOver();
                }
                break;
            // fangYu is displayed with huDunIcon.
            case Buff.fangYu:
                huDunIcon.gameObject.SetActive(b);
                if (b)
                {
                    huDunIcon.SetBuffIcon(go);
                }
                else
                {
                    huDunIcon.BuffOver();
                }
                break;
            // hitCDUp is displayed with jiSuIcon.
            case Buff.hitCDUp:
                jiSuIcon.gameObject.SetActive(b);
                if (b)
                {
                    jiSuIcon.SetBuffIcon(go);
                }
                else
                {
                    jiSuIcon.BuffOver();
                }
                break;
            // quSan drives xieNengShouHuIcon.
            case Buff.quSan:
                xieNengShouHuIcon.gameObject.SetActive(b);
                if (b)
                {
                    xieNengShouHuIcon.SetBuffIcon(go);
                }
                else
                {
                    xieNengShouHuIcon.BuffOver();
                }
                break;
            // gongJiQiangHua is displayed with damageUpIcon.
            case Buff.gongJiQiangHua:
                damageUpIcon.gameObject.SetActive(b);
                if (b)
                {
                    damageUpIcon.SetBuffIcon(go);
                }
                else
                {
                    damageUpIcon.BuffOver();
                }
                break;
            case Buff.sleep:
                sleepIcon.gameObject.SetActive(b);
                if (b)
                {
                    sleepIcon.SetBuffIcon(go);
                }
                else
                {
                    sleepIcon.BuffOver();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 结算时--解除所有BUFF
    /// </summary>
    public void JieChuAllBuff()
    {
        // The array is collected before the loop because each BuffOver deactivates its icon. Only
        // icons active at this moment are ended, and each reports the end to its own unit.
        BuffIcon[] l = transform.GetComponentsInChildren<BuffIcon>();

        for (int i = 0; i < l.Length; i++)
        {
            l[i].BuffOver();
        }
    }
}
