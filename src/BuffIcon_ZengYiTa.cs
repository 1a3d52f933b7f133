/*
 * A global buff icon. The parameterless SetBuffIcon switches the buff on in MoShiKuManager and
 * starts the timer. On expiry the buff is switched off there instead of a unit being notified.
 */
using UnityEngine;

public class BuffIcon_ZengYiTa : BuffIcon
{
    public override void SetBuffIcon()
    {
        MoShiKuManager.Instens.SetQuanJuZengYi(buffLeiXing,true);
        SetQuanJuBuffIcon();
    }

    public override void BuffOver()
    {
        MoShiKuManager.Instens.SetQuanJuZengYi(buffLeiXing, false);
        QuanJuBuffOver();
    }


}
