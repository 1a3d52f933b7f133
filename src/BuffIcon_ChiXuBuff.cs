/*
 * A damage-over-time icon. On top of the base timer, every jianGeTime seconds while the icon runs,
 * it sends BuffDamage to the affected unit's BuffGongJi. It picks the receiving component by the
 * same tag rules BuffOver uses.
 */
using UnityEngine;

public class BuffIcon_ChiXuBuff : BuffIcon
{
    [SerializeField]
    protected float jianGeTime;
    [SerializeField]
    protected long buffDamage_JiBen;

    private float i_JianGeTime;

    public long BuffDamage
    {
        get
        {
            // Damage scales with the current floor. For example, a base of 20 on floor 3 deals 60
            // per tick.
            return buffDamage_JiBen * MoShiKuManager.Instens.MoShiKuNanDu_DangQian;
        }
    }

    protected override void Update()
    {
        base.Update();

        // If base.Update ended the buff this frame, isStart is already false, so no final tick is
        // dealt.
        if (isStart)
        {
            i_JianGeTime += Time.deltaTime;

            // The counter is reset to 0 rather than reduced by jianGeTime, so time past the
            // interval in that frame is dropped.
            if (i_JianGeTime >= jianGeTime)
            {
                //造成伤害
                i_JianGeTime = 0;

                if (tag == "PlayerChongWu")
                {
                    zhongBuffDuiXiang.GetComponent<MoShiKuChongWu>().BuffGongJi(buffLeiXing, BuffDamage);
                }
                else if (tag == "GuaiWu" || tag == "MSK_ChongWu")
                {
                    zhongBuffDuiXiang.GetComponent<MoShiKuGuaiWu>().BuffGongJi(buffLeiXing, BuffDamage);
                }

                    
            }
        }
        else
        {
            i_JianGeTime = 0;
        }
    }
}
