/*
 * Pooled floating text. Each of the three display methods fills the Text, fires the SuoFangDongHua
 * trigger and sets isStart, which makes Update move the object up at speed units per second. Each
 * display method also schedules DeleteText after lifeTime seconds. DeleteText stops the drift and
 * hands the GameObject back to a pool, and the subclasses override it to choose their own pool.
 */
using UnityEngine;
using UnityEngine.UI;
public class Damage_Text : MonoBehaviour {
    protected Text damageText;
    //文字消失生命周期
    [SerializeField]
    protected float lifeTime;
    //飘起来的速度
    [SerializeField]
    protected float speed;
    //开始文字飘动canStart
    protected bool isStart = false;

    protected Animator damageAnimator;
    #region 监听
    protected void Awake()
    {
        // Both components are read from this GameObject itself, not from children, so they must
        // sit beside this script.
        damageAnimator = this.GetComponent<Animator>();
        damageText = this.GetComponent<Text>();
    }
    #endregion

    #region 显示文字

    public void SetDemage(long l) {
        // The colour is reset to white because a reused pooled object may still carry the colour
        // from an earlier ShuXingDemage or SetText call.
        damageText.color = Color.white;
            damageText.text =PlayerDataModel.HumanReadableByteCount(l);
        damageAnimator.SetTrigger("SuoFangDongHua");
        isStart = true;
        Invoke("DeleteText", lifeTime);
    }

    public void ShuXingDemage(Color c,string n,long l)
    {
        damageText.color = c;
        damageText.text = n+PlayerDataModel.HumanReadableByteCount(l);
        damageAnimator.SetTrigger("SuoFangDongHua");
        isStart = true;
        Invoke("DeleteText", lifeTime);
    }

    public void SetText(Color c, string neiRong) {
        damageText.color = c;
        damageText.text = neiRong;
        damageAnimator.SetTrigger("SuoFangDongHua");
        isStart = true;
        Invoke("DeleteText", lifeTime);
    }

    #endregion

    #region 通过对象池取出&清除文字
    protected virtual void DeleteText() {
        isStart = false;
        Pool.Instens.AddDemageText_pool(this.gameObject);
    }
    #endregion
    #region 文字逻辑
    //实现飘动
    protected void Update()
    {
        if (isStart)
        {
            this.transform.Translate(Vector3.up * speed * Time.deltaTime);
        }
    }
    #endregion
}
