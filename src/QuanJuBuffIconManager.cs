/*
 * Turns the icons for scene-wide buffs on or off. SetQuanJuBuff maps each Buff value to one
 * BuffIcon field, sets that icon's GameObject active or inactive, then asks the icon to start or
 * end its display; Buff values without a case are ignored.
 */
using UnityEngine;
/// <summary>
/// 全局BUFF显示管理器
/// </summary>
public class QuanJuBuffIconManager : MonoBehaviour
{
    /// <summary>
    /// Each field is one icon object assigned in the inspector; a case whose field is unassigned
    /// throws when its Buff value arrives.
    /// </summary>
    public BuffIcon quanJunFuMo;
    public BuffIcon tunMo;
    public BuffIcon wangZhu;
    public BuffIcon shiHua;
    public BuffIcon shuiMian;    //睡眠
    public BuffIcon hunLuan;
    public BuffIcon miHuo;
    public BuffIcon bingDong;
    public BuffIcon jiSu;
    public BuffIcon huDun;
    public BuffIcon gongJiQiangHua;
    public BuffIcon zhaoHuo;

    //设置全局BuffIcon显示状态
    public void SetQuanJuBuff(Buff b, bool isOpen)
    {
        // The GameObject is activated or deactivated before the icon method runs, so when hiding,
        // QuanJuBuffOver is called on an object that is already inactive.
        switch (b)
        {
            case Buff.quanJunFuMo:
                // Example: SetQuanJuBuff(Buff.quanJunFuMo, true) activates the icon and calls
                // SetQuanJuBuffIcon; passing false deactivates it and calls QuanJuBuffOver.
                quanJunFuMo.gameObject.SetActive(isOpen);
                if (isOpen)
                {
                    quanJunFuMo.SetQuanJuBuffIcon();
                }
                else
                {
                    quanJunFuMo.QuanJuBuffOver();
                }                
                break;
            // Buff.tunShi drives the tunMo field, and Buff.sleep further down drives shuiMian.
            case Buff.tunShi:
                tunMo.gameObject.SetActive(isOpen);
                if (isOpen)
                {
                    tunMo.SetQuanJuBuffIcon();
                }
                else
                {
                    tunMo.QuanJuBuffOver();
                }
                // For this case and the wangZhu and shiHua cases, SetQuanJuBuffIcon runs again
                // after either branch, including when isOpen is false.
                tunMo.SetQuanJuBuffIcon();
                break;
            case Buff.wangZhu:
                wangZhu.gameObject.SetActive(isOpen);
                if (isOpen)
                {
                    wangZhu.SetQuanJuBuffIcon();
                }
                else
                {
                    wangZhu.QuanJuBuffOver();
                }
                wangZhu.SetQuanJuBuffIcon();
                break;
            case Buff.shiHua:
                shiHua.gameObject.SetActive(isOpen);
                if (isOpen)
                {
                    shiHua.SetQuanJuBuffIcon();
                }
                else
                {
                    shiHua.QuanJuBuffOver();
                }
                shiHua.SetQuanJuBuffIcon();
                break;
            case Buff.sleep:
                shuiMian.gameObject.SetActive(isOpen);
                if (isOpen)
                {
                    shuiMian.SetQuanJuBuffIcon();
                }
                else
                {
                    shuiMian.QuanJuBuffOver();
                }
                // The sleep, hunLuan, miHuo, bingDong and zhaoHuo cases call exactly one icon
                // method per call, the one matching isOpen.
                break;
            case Buff.hunLuan:
                hunLuan.gameObject.SetActive(isOpen);
                if (isOpen)
                {
                    hunLuan.SetQuanJuBuffIcon();
                }
                else
                {
                    hunLuan.QuanJuBuffOver();
                }
                break;
            case Buff.miHuo:
                miHuo.gameObject.SetActive(isOpen);
                if (isOpen)
                {
                    miHuo.SetQuanJuBuffIcon();
                }
                else
                {
                    miHuo.QuanJuBuffOver();
                }
                break;
            case Buff.bingDong:
                bingDong.gameObject.SetActive(isOpen);
                if (isOpen)
                {
                    bingDong.SetQuanJuBuffIcon();
                }
                else
                {
                    bingDong.QuanJuBuffOver();
                }
                break;
            // The three quanJu_ cases use SetBuffIcon and BuffOver for showing and hiding, then
            // call SetQuanJuBuffIcon in both directions.
            case Buff.quanJu_JiSu:
                jiSu.gameObject.SetActive(isOpen);
                if (isOpen)
                {
                    jiSu.SetBuffIcon();
                }
                else
                {
                    jiSu.BuffOver();
                }
                jiSu.SetQuanJuBuffIcon();
                break;
            case Buff.quanJu_HuDun:
                huDun.gameObject.SetActive(isOpen);
                if (isOpen)
                {
                    huDun.SetBuffIcon();
                }
                else
                {
                    huDun.BuffOver();
                }
                huDun.SetQuanJuBuffIcon();
                break;
            case Buff.quanJu_GongJiQiangHua:
                gongJiQiangHua.gameObject.SetActive(isOpen);
                if (isOpen)
                {
                    gongJiQiangHua.SetBuffIcon();
                }
                else
                {
                    gongJiQiangHua.BuffOver();
                }
                gongJiQiangHua.SetQuanJuBuffIcon();
                break;
            case Buff.zhaoHuo:
                zhaoHuo.gameObject.SetActive(isOpen);
                if (isOpen)
                {
                    zhaoHuo.SetQuanJuBuffIcon();
                }
                else
                {
                    zhaoHuo.QuanJuBuffOver();
                }
                break;
            // Buff values with no icon field here leave every icon unchanged.
            default:
                break;
        } 
    }
}
