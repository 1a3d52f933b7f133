/*
 * Shows the player's attack range as a circular trigger with a matching ring image, and marks
 * creatures as selected while they are inside it. SetFanWei sizes the collider, ring and ring
 * sprite from the manager's range value and tweens the scene's Z position; Start applies it once,
 * and later calls apply a changed range.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerGongJiFanWei : MonoBehaviour {

    public RectTransform changJingTF;
    public RectTransform changJingImage;

    public static PlayerGongJiFanWei Instans { get; private set; }

    void Awake()
    {
        Instans = this;
    }

    [SerializeField] Sprite[] gongJiFanWeiSprites;
    [SerializeField] UnityEngine.UI.Image gongJiFanWei;

    [SerializeField] RectTransform fanWeiTF;
    [SerializeField] CircleCollider2D fanWeiCollider;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(MoShiKuUIXianShi.Instens.IsGameStart == true)
        {
            if (!collision.isTrigger)
            {
                // Only non-trigger colliders tagged as monster or pet are selected; other triggers
                // and tags are ignored, and nothing happens before the game starts.
                if (collision.gameObject.tag == "GuaiWu" || collision.gameObject.tag == "MSK_ChongWu")
                {
                    collision.gameObject.GetComponent<MoShiShengWuClass>().XuanZe(true);
                    gongJiFanWei.gameObject.SetActive(true);
                }
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (MoShiKuUIXianShi.Instens.IsGameStart == true)
        {
            if (!collision.isTrigger)
            {
                if (collision.gameObject.tag == "GuaiWu" || collision.gameObject.tag == "MSK_ChongWu")
                {
                    collision.gameObject.GetComponent<MoShiShengWuClass>().XuanZe(false);
                    // The ring is hidden only when the manager's creature list is empty, not when
                    // the last selected creature leaves the range.
                    if (MoShiKuManager.Instens.MoShiKuShengWu.Count == 0)
                    {
                        gongJiFanWei.gameObject.SetActive(false);
                    }
                }
            }
        }        
    }

    //设置攻击范围
    public void SetFanWei()
    {
        //获取需求数据
        int v = MoShiKuManager.Instens.GetGongJiFanWei();  //获取攻击范围
        float g = v * 80;  //设置碰撞范围        
        fanWeiCollider.radius = g;
        // Example: range 3 gives a collider radius of 240 and a ring 480 units wide.
        float p = g * 2;  //设置图片大小
        
        Vector2 startFanWeiZB = new Vector2(3070, 5500);  //设置背景图片的初始大小

        float zuoBiao_Z = 0;  //临时Z坐标存储
        if (MoShiKuManager.Instens.GetGongJiFanWei() > 6)  //如果大于6，就调整背景图片大小
        {
            // The tween always starts from 0, not from the current Z, and runs for one second;
            // range 8 ends at Z 500 with the background sized 6070 by 6400.
            Tween a = DOTween.To(() => zuoBiao_Z, (float z) => { zuoBiao_Z = z; }, (v - 6) * 250, 1);
            a.OnUpdate(delegate
            {
                UpdateSetZ(zuoBiao_Z);
            });

            changJingImage.sizeDelta = new Vector2(startFanWeiZB.x + (v - 6) * 1500, startFanWeiZB.y + (v - 6) * 450);
        }
        else  //反之就还原
        {
            // Ranges of 6 or less tween Z back to 0 and reset the background to its starting size.
            Tween a = DOTween.To(() => zuoBiao_Z, (float z) => { zuoBiao_Z = z; }, 0, 1);
            a.OnUpdate(delegate
            {
                UpdateSetZ(zuoBiao_Z);
            });

            changJingImage.sizeDelta = startFanWeiZB;
        }

        fanWeiTF.sizeDelta = new Vector2(p, p);

        //根据攻击范围的大小选择不同的底图大小
        if (p > 704)
        {
            // p is always a multiple of 160, so the boundary values never occur: range 1 uses
            // sprite 0, range 2 uses sprite 1, ranges 3 and 4 use sprite 2, and 5 or more use
            // sprite 3.
            gongJiFanWei.sprite = gongJiFanWeiSprites[3];
        }
        else if (p > 448 && p < 704)
        {
            gongJiFanWei.sprite = gongJiFanWeiSprites[2];
        }
        else if (p > 224 && p < 448)
        {
            gongJiFanWei.sprite = gongJiFanWeiSprites[1];
        }
        else if (p < 224)
        {
            gongJiFanWei.sprite = gongJiFanWeiSprites[0];
        }
    }

    /// <summary>
    /// 调整背景Z坐标修改比例尺
    /// </summary>
    void UpdateSetZ(float zb)
    {
        var g = changJingTF.localPosition.x;
        var h = changJingTF.localPosition.y;
        // Only Z changes; x and y are copied from the current local position.
        changJingTF.localPosition = new Vector3(g, h, zb);
    }

    // Use this for initialization
    void Start () {
        SetFanWei();
	}
}
