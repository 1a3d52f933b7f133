/*
 * Shows a formatted long value, plays the SuoFangDongHua animator trigger, drifts upward while
 * isStart is set, and after lifeTime seconds hands its GameObject back through
 * Pool.Instens.AddBaoJiText_Pool. Unlike Damage_Text it does not derive from that class and gets
 * its Text from a serialized field.
 */
using UnityEngine;
using UnityEngine.UI;
public class Damage_BaoJi_Text : MonoBehaviour {
    [SerializeField]
    protected Text damageText;

    [SerializeField]
    protected float lifeTime;

    [SerializeField]
    protected float speed;

    protected bool isStart = false;

    protected Animator damageAnimator;

    protected void Awake() {
        damageAnimator = this.gameObject.GetComponent<Animator>();

    }

    public void SetDemage(long l) {
        damageText.text =PlayerDataModel.HumanReadableByteCount(l);
        damageAnimator.SetTrigger("SuoFangDongHua");
        isStart = true;
        Invoke("DeleteText", lifeTime);
    }
    
    protected void DeleteText() {
        isStart = false;
        Pool.Instens.AddBaoJiText_Pool(this.gameObject);
    }

    protected void Update() {
        if (isStart) {
            this.transform.Translate(Vector3.up * speed * Time.deltaTime);
        }
    }

}
