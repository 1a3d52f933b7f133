/*
 * Models one hair in the hair-pulling game. While it is held, Update measures the time against
 * renXing, and each time that passes, BaDiao removes one HP, reports a break to TouManager and
 * restarts the timer. At zero HP the hair drops, pays its reward and deactivates itself; otherwise
 * it switches to a broken sprite and a new random endurance time. Start decides the type: about
 * one hair in ten is gold and pays 20 instead of 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouFaClass : MonoBehaviour
{
    private int leiXing;//0为普通 1为金毛

    /// <summary>
    /// Start overwrites this with 1 or 2, since integer Range excludes the upper bound.
    /// </summary>
    [SerializeField] private int touFaHP;//头发的HP，0则掉

    [SerializeField] private OnButtonPressed onButtonPressed;

    [SerializeField] private Sprite[] touFaSprites_01;//01外观
    [SerializeField] private Sprite[] touFaSprites_02;//02外观
    [SerializeField] private Sprite[] touFaSprites_03;//03外观
    [SerializeField] Image image;
    private Animator animator;

    private bool isDead;

    private long zaiShengTime;//再生时间

    private bool isBaQi;//是否拔起
    private int baDuanCiShu;//次数

    private float lastIsDownTime;//上一次按下的时间
    private float huiFu;//最大再等多久之后就会掉下
    /// <summary>
    /// Seconds the hair must be held before it breaks; Start sets 1 to 2, and each break sets 1 to
    /// 4.
    /// </summary>
    [SerializeField] private float renXing = 1.5f;//拔头发之后的忍受时间

    private int jiangLi = 10;

    //拔头发
    public void BaTouFa()
    {
        isBaQi = true;
        lastIsDownTime = Time.time;
        animator.SetTrigger("TouFa_BaQi");
    }

    //松开
    public void SongKai()
    {
        isBaQi = false;
        animator.SetTrigger("TouFa_TanHui");
    }

    public void BaDuan()
    {
        onButtonPressed.isBaDuan = true;
        isBaQi = false;
        animator.SetTrigger("TouFa_TanHui");
    }

    //掉落
    private void BaDiao()
    {
        // Setting isBaDuan stops the coming pointer-up from sending a release, because the hair
        // has already reacted.
        onButtonPressed.isBaDuan = true;
        touFaHP -= 1;
        baDuanCiShu++;
        TouManager.Instens.AddBaDuan();

        if (touFaHP <= 0)//血量小于等于0就掉
        {
            TouManager.Instens.PlayYinXiao_BaDiao();

            TouManager.Instens.AddBaChengGong(jiangLi);

            animator.SetTrigger("TouFa_Duan_00");
            // The image hides at once; the object itself is deactivated 0.2 s later by
            // XiaoHuiZiJi, named as a string in Invoke.
            image.gameObject.SetActive(false);

            //小毛球的自己移出方法
            Invoke("XiaoHuiZiJi", 0.2f);
        }
        else//否则就是拔断图片待机
        {
            TouManager.Instens.PlayYinXiao_BaDuan();
            onButtonPressed.isBaDuan = true;
            // The first break shows a touFaSprites_02 look, and any later break shows a
            // touFaSprites_03 look.
            if (baDuanCiShu == 1)
            {
                animator.SetTrigger("TouFa_Duan_01");
                image.sprite = touFaSprites_02[Random.Range(0, touFaSprites_02.Length)];
            }
            else
            {
                animator.SetTrigger("TouFa_Duan_02");
                image.sprite = touFaSprites_03[Random.Range(0, touFaSprites_03.Length)];
            }

            renXing = Random.Range(1f, 4f);
            // Resizes the image to the new sprite.
            image.SetNativeSize();
        }


    }

    //毛球收回自己
    private void XiaoHuiZiJi()
    {
        gameObject.SetActive(false);
    }

    private void Start()
    {
        // Init runs first because the lines below use image.
        Init();
        // A value of 0.1 or less out of 0 to 1, about a 10% chance, makes a gold hair.
        leiXing = Random.Range(0f, 1f) <= 0.1f ? 1 : 0;
        jiangLi = leiXing == 1 ? 20 : 10;
        image.color = leiXing == 1 ? new Color(1f, 0.7f, 0f) : new Color(0.2f, 0.08f, 0f);
        touFaHP = Random.Range(1, 3);
        renXing = Random.Range(1f, 2f);
        image.sprite = touFaSprites_01[Random.Range(0, touFaSprites_01.Length)];
    }

    private void Init()
    {
        if (null == animator)
        {
            animator = GetComponent<Animator>();
        }

        if (null == image)
        {
            image = GetComponent<Image>();
        }
    }

    private void Update()
    {
        // Letting go before renXing seconds avoids a break, and the timer restarts on the next
        // press; holding on resets the time after each break, so the hair breaks again every
        // renXing seconds.
        if (isBaQi && Time.time - lastIsDownTime > renXing)
        {
            //拔掉头发
            BaDiao();
            //重置按下头发时间
            lastIsDownTime = Time.time;
        }
    }
}
