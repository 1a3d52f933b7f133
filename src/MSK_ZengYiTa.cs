/*
 * Holds one buff tower. Start calls SetZengYiTa, which picks a random type and sets the matching
 * crystal sprite and glow colour. TianJiaZengYiTa and YiChuZengYiTa register and unregister it
 * with MoShiKuManager. OpenZengYiTa turns off the collider and crystal, switches on the global
 * buff icon for the type, and shows a message naming the effect.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MSK_ZengYiTa : MonoBehaviour
{

    ZengYiTaEnum taLeiXing;

    public ZengYiTaEnum TaLeiXing
    {
        get { return taLeiXing; }
    }

    public GameObject shuiJingGO;//水晶
    public Image shuiJingImage;
    public Sprite[] shuiJingSprites;
    public Image guangImage;
    public BoxCollider2D taCollider;

    bool isKaiQi = false;
    public void SetZengYiTa()
    {

        // The int overload excludes the upper bound, so i is 0, 1 or 2. The default branch below
        // is therefore never reached, and shuiJingSprites needs three entries.
        int i = UnityEngine.Random.Range(0, 3);

        // The same number is used as the enum value and as the sprite and colour index, so all
        // three stay in step.
        taLeiXing = (ZengYiTaEnum)i;

        shuiJingImage.sprite = shuiJingSprites[i];

        switch (i)
        {
            case 0:
                guangImage.color = Color.red;
                break;
            case 1:
                guangImage.color = Color.yellow;
                break;
            case 2:
                guangImage.color = Color.blue;
                break;

            default:
                break;
        }

    }

    public void TianJiaZengYiTa()
    {
        MoShiKuManager.Instens.AddZengYiTa(this);
    }
    public void YiChuZengYiTa()
    {
        MoShiKuManager.Instens.RemoveZengYiTa();
    }

    public void OpenZengYiTa()
    {
        isKaiQi = true;
        taCollider.enabled = false;
        shuiJingGO.SetActive(false);

        string str;
        switch (taLeiXing)
        {
            case ZengYiTaEnum.liLiang:

                str = "宠物的攻击力强化";
                // Each case switches on one global buff through the shared buff icon manager. No
                // other buff is switched off here.
                MoShiKuUIXianShi.Instens.quanJuBuffIconManager.SetQuanJuBuff(Buff.quanJu_GongJiQiangHua, true);
                break;
            case ZengYiTaEnum.minJie:
                str = "宠物的攻击速度强化";
                MoShiKuUIXianShi.Instens.quanJuBuffIconManager.SetQuanJuBuff(Buff.quanJu_JiSu, true);
                break;
            case ZengYiTaEnum.shouHu:
                str = "宠物的防御力强化";
                MoShiKuUIXianShi.Instens.quanJuBuffIconManager.SetQuanJuBuff(Buff.quanJu_HuDun, true);
                break;
            default:
                str = "无强化";
                break;
        }
        TiShiManager.Instens.SetTiShi("增益塔效果："+str);
    }

    private void Start()
    {
        SetZengYiTa();
    }

}
