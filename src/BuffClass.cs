/*
 * Per-unit status flags plus the entry point for buff changes. SetBuff is called when a buff is
 * gained or lost. On gain it floats the buff's name in green or red at the given position and
 * shows the icon through BuffIconManager. In both cases it then writes the matching boolean
 * through SetBuffBool. Losing a buff only clears the flag here; the icon is not touched by this
 * class.
 */
using UnityEngine;

public class BuffClass : MonoBehaviour
{
    public BuffIconManager buffIconManager;

    public bool IsZhongDu;
    public bool IsSleep;
    public bool IsMiHuo;
    public bool IsLiuXue;//持续流血 一段时间内一次流血 
    public bool IsChenMo;//沉默
    public bool IsZhaoHuo;
    public bool IsPoFang;//物理伤害减免
    public bool IsBingDong;//冰冻
    public bool IsYunXuan;//晕眩 完全无法行动
    public bool IsHunLuan;
    public bool IsHuDun;//防御增加
    public bool IsJiSu;//攻击速度增加
    public bool IsJiNengCDUp;//技能CD缩减
    public bool IsWuDi;//无敌
    public bool IsGongJiQiangHua;//永久伤害增加
    public bool IsXianJing;
    public bool IsBianYang;
    public bool IsTunShi;
    public bool IsWangZhu;
    public bool IsShiHua;
    public bool IsXieNengShouHu;

    public void SetBuffBool(Buff buff, bool b)
    {
        // Buff values with no case, such as quSan, change no flag. Two names differ from their
        // flags: hitCDUp is stored in IsJiSu, and fangYu in IsHuDun.
        switch (buff)
        {
            case Buff.zhongDu:
                IsZhongDu = b;
                break;
            case Buff.sleep:
                IsSleep = b;
                break;
            case Buff.miHuo:
                IsMiHuo = b;
                break;
            case Buff.hunLuan:
                IsHunLuan = b;
                break;
            case Buff.bingDong:
                IsBingDong = b;
                break;
            case Buff.zhaoHuo:
                IsZhaoHuo = b;
                break;
            case Buff.liuXue:
                IsLiuXue = b;
                break;
            case Buff.tunShi:
                IsTunShi = b;
                break;
            case Buff.xianJing:
                IsXianJing = b;
                break;
            case Buff.bianYang:
                IsBianYang = b;
                break;
            case Buff.chenMo:
                IsChenMo = b;
                break;
            case Buff.poFang:
                IsPoFang = b;
                break;
            case Buff.yunXuan:
                IsYunXuan = b;
                break;
            case Buff.wangZhu:
                IsWangZhu = b;
                break;
            case Buff.shiHua:
                IsShiHua = b;
                break;
            case Buff.hitCDUp:
                IsJiSu = b;
                break;
            case Buff.jiNengCDUp:
                IsJiNengCDUp = b;
                break;
            case Buff.wuDi:
                IsWuDi = b;
                break;
            case Buff.fangYu:
                IsHuDun = b;
                break;
            case Buff.gongJiQiangHua:
                IsGongJiQiangHua = b;
                break;
        }
    }

    /// <summary>
    /// 当物体受的BUFF改变时调用
    /// </summary>
    /// <param name="buff"></param>
    public void SetBuff(GameObject go, Vector3 zuoBiao, Buff buff, bool isBuff)
    {
        // Only a gained buff produces floating text and an icon. A removal skips straight to the
        // flag update below.
        if (isBuff)
        {
            //调用文字BUFF改变效果

            string wenZi = GetBuffXinXi.Instens().GetBuffName(buff);

            //根据不同BUFF选择状态
            Color yanSe;

            // These five buffs are the beneficial ones and are shown in green; every other buff is
            // treated as harmful and shown in red.
            if (buff == Buff.wuDi || buff == Buff.fangYu || buff == Buff.jiNengCDUp || buff == Buff.hitCDUp || buff == Buff.gongJiQiangHua)
            {
                yanSe = Color.green;
            }
            else
            {
                yanSe = Color.red;
            }

            // The tag of this component's own GameObject picks the text effect: player pets use
            // MSK_CWWenZiTX, and all other units use TeXiaoPool.
            if (gameObject.tag == "PlayerChongWu")
            {
                MSK_CWWenZiTX.Instens.PlayColorText(zuoBiao, yanSe, wenZi);
            }
            else
            {
                TeXiaoPool.Instens.PlayWenBenTiShi(zuoBiao, yanSe, wenZi);
            }

            // go is handed to the icon so that, when its timer runs out, it can report the buff's
            // end back to that unit.
            buffIconManager.SetBuff(buff, go, isBuff);
        }

        // Runs for both gain and loss, so the flag always matches the latest call.
        SetBuffBool(buff, isBuff);
    }
}
