/*
 * Base timer for one buff icon. SetBuffIcon stores the affected unit and copies its tag onto this
 * icon's GameObject, then starts the timer. Update drains the fill of the first child's Image from
 * 1 to 0 over buffTimeMax seconds. At the end it calls BuffOver, which tells the unit the buff
 * ended and hides the icon. A buffTimeMax of 0 never expires by time: the fill stays 0 until
 * BuffOver is called from outside.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffIcon : MonoBehaviour
{
    [SerializeField]
    protected Buff buffLeiXing;
    protected float buffTime;
    [SerializeField]
    protected float buffTimeMax;
    protected Image buffZheZhao;
    protected GameObject zhongBuffDuiXiang;
    protected string duiXiangTag;
    protected bool isStart;

    public virtual void SetBuffIcon(GameObject duiXiang)
    {
        zhongBuffDuiXiang = duiXiang;
        // This assigns the tag of the icon's own GameObject, which BuffOver and subclasses branch
        // on later; the unit's tag must be one defined in the project.
        tag = zhongBuffDuiXiang.transform.tag;
        SetQuanJuBuffIcon();
    }

    public virtual void SetBuffIcon()
    {
    }

    public virtual void BuffOver()
    {
        // For any tag other than these three, the unit is not told; the icon is only hidden.
        if (tag == "PlayerChongWu")
        {
            zhongBuffDuiXiang.GetComponent<MoShiKuChongWu>().ZhongBuff(buffLeiXing, false);
        }
        else if (tag == "GuaiWu" || tag == "MSK_ChongWu")
        {
            zhongBuffDuiXiang.GetComponent<MoShiKuGuaiWu>().ZhongBuff(buffLeiXing, false);
        }

        QuanJuBuffOver();
    }

    public void SetQuanJuBuffIcon()
    {
        buffTime = 0;
        isStart = true;
    }

    public void QuanJuBuffOver()
    {
        isStart = false;
        gameObject.SetActive(false);
    }

    protected void Start()
    {
        buffZheZhao = gameObject.transform.GetChild(0).GetComponent<Image>();
    }

    protected virtual void Update()
    {
        if (isStart)
        {
            // Example: with buffTimeMax 5, after 2 seconds the fill is 1 - 2/5 = 0.6, and at 5
            // seconds BuffOver fires.
            if (buffTimeMax == 0)
            {
                buffZheZhao.fillAmount = 0;
            }
            else
            {
                buffTime += Time.deltaTime;
                buffZheZhao.fillAmount = 1 - buffTime / buffTimeMax;

                if (buffTime >= buffTimeMax)
                {
                    BuffOver();
                }
            }
        }
        else
        {
            // Keeps the elapsed time at zero while stopped, so a restarted icon counts from the
            // beginning.
            buffTime = 0;
        }
    }
}
