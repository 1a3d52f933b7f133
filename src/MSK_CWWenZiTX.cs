/*
 * Shows floating text popups under this object's transform. Each method takes a pooled text object
 * from Pool and reparents it here. It places the text 50 units above the given local position and
 * passes a colour and content to Damage_Text: red with no prefix for a hit, green with "+ " for
 * healing, or any colour with free text. Awake publishes this component as the static instance, so
 * if several exist the one that awoke last is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class MSK_CWWenZiTX : MonoBehaviour
{
    public static MSK_CWWenZiTX Instens { get; private set; }
    void Awake()
    {
        Instens = this;
    }
    public void PlayChongWuHitWenZiTX(Vector3 zuoBiao, long demage)
    {
        Vector3 zuoBiaoLin = zuoBiao;
        zuoBiaoLin.y += 50f;
        GameObject teXiao = Pool.Instens.GetDemageText;
        // Passing false keeps local values, so the localPosition set next is measured in this
        // object's space rather than keeping the pooled object's old world placement.
        teXiao.transform.SetParent(transform, false);
        teXiao.GetComponent<RectTransform>().localPosition = zuoBiaoLin;
        teXiao.GetComponent<Damage_Text>().ShuXingDemage(Color.red, string.Empty, demage);
    }
    public void PlayZhiLiaoWenZiTX(Vector3 zuoBiao, long damage)
    {
        Vector3 zuoBiaoLin = zuoBiao;
        zuoBiaoLin.y += 50f;
        GameObject teXiao = Pool.Instens.GetDemageText;
        teXiao.transform.SetParent(transform, false);
        teXiao.GetComponent<RectTransform>().localPosition = zuoBiaoLin;
        teXiao.GetComponent<Damage_Text>().ShuXingDemage(Color.green, "+ ", damage);
    }
    public void PlayColorText(Vector3 zuoBiao, Color c, string neiRong)
    {
        Vector3 zuoBiaoLin = zuoBiao;
        zuoBiaoLin.y += 50f;
        GameObject teXiao = Pool.Instens.GetDemageText;
        teXiao.transform.SetParent(transform, false);
        teXiao.GetComponent<RectTransform>().localPosition = zuoBiaoLin;
        teXiao.GetComponent<Damage_Text>().SetText(c, neiRong);
    }
}
