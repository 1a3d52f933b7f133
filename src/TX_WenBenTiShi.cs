/*
 * Shows a floating message label that works like the drop label but takes its color and text
 * straight from the caller. PlayDiaoLuoWenZi sets them and triggers the animation, Update lifts
 * the object while isStart is set, and after 4.2 seconds AddPool stops it and returns it through
 * AddWenBenTiShiPool.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TX_WenBenTiShi : MonoBehaviour
{
    public Text ziTiText;

    public Animator animator;

    [SerializeField]
    protected float lifeTime;//生命时间

    [SerializeField]
    protected float speed;

    protected bool isStart = false;//开始移动

    /// <summary>
    /// 播放提示文字
    /// </summary>
    public void PlayDiaoLuoWenZi(Color c,string neiRong)
    {
        ziTiText.color = c;

        ziTiText.text = neiRong;

        //播放动画
        animator.SetTrigger("Play");

        isStart = true;

        Invoke("AddPool", 4.2f);
    }

    private void AddPool()
    {
        isStart = false;

        Pool.Instens.AddWenBenTiShiPool(gameObject);//加入一个对象池
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isStart)
        {
            transform.Translate(Vector3.up * speed * Time.deltaTime);
        }
    }
}
