/*
 * Shows one floating drop label. PlayDiaoLuoWenZi sets an icon and a colored text line and fires
 * the animator, and then Update moves the object upward while isStart is set. After 4.2 seconds,
 * Invoke calls AddPool, which stops the motion and gives the GameObject back to Pool.Instens so
 * that a later drop can reuse it. The text and the color come from two switch lookups keyed by the
 * same MoShiKuDiaoLuo value.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The image, ziTiText and animator fields must be assigned in the Inspector, and the animator
/// needs a trigger named "Play", because PlayDiaoLuoWenZi uses all three with no null checks.
/// </summary>
public class TX_DLWPText : MonoBehaviour
{
    public Image image;

    public Text ziTiText;

    public Animator animator;

    [SerializeField]
    protected float lifeTime;//生命时间

    /// <summary>
    /// Upward speed in units per second along the object's local up axis; Update multiplies it by
    /// Time.deltaTime, so the drift does not depend on frame rate.
    /// </summary>
    [SerializeField]
    protected float speed;

    /// <summary>
    /// Gates the upward drift. PlayDiaoLuoWenZi sets it to true and AddPool sets it to false, so a
    /// pooled object stays still until it is played again.
    /// </summary>
    protected bool isStart = false;//开始移动

    /// <summary>
    /// 播放掉落文字
    /// </summary>
    public void PlayDiaoLuoWenZi(MoShiKuDiaoLuo diaoLuo,int shuLiang)
    {
        //设置图片
        image.sprite = MoShiKuManager.Instens.GetDiaoLuoWuIcon(diaoLuo);
        //设置字体
        ziTiText.color = ziTiYanSe(diaoLuo);
        //设置文字
        if(diaoLuo == MoShiKuDiaoLuo.ChongWu || diaoLuo == MoShiKuDiaoLuo.ChongWu_SuiJi)
        {
            // For pet drops, shuLiang is used as an index into ChongWuPool.Instens.SuoYouChongWu,
            // not as an amount. The label shows that pet's first ChongWuName entry with a fixed
            // +1, and an index outside the collection throws.
            ziTiText.text = DiaoLuoName(diaoLuo) + ":" + ChongWuPool.Instens.SuoYouChongWu[shuLiang].ChongWuName[0] + "+1";
        }
        else
        {
            // Any other drop shows shuLiang as an amount, formatted by
            // PlayerDataModel.HumanReadableByteCount and placed after the name and a plus sign.
            ziTiText.text = DiaoLuoName(diaoLuo) + "+" + PlayerDataModel.HumanReadableByteCount(shuLiang);
        }

        //播放动画
        animator.SetTrigger("Play");

        isStart = true;

        // Invoke finds AddPool by its string name, so renaming the method breaks the return to the
        // pool without a compile error.
        Invoke("AddPool", 4.2f);
    }

    private void AddPool()
    {
        isStart = false;

        // Handing the GameObject to the pool is the last step of one display; the object then
        // waits for its next PlayDiaoLuoWenZi call.
        Pool.Instens.AddDiaoLuoTextPool(gameObject);//加入一个对象池
    }

    private string DiaoLuoName(MoShiKuDiaoLuo diaoLuo)
    {
        // Maps each drop kind to its display name; any value without a case gets the same text as
        // Wu through default.
        switch (diaoLuo)
        {
            case MoShiKuDiaoLuo.Wu:
                return "无";
            case MoShiKuDiaoLuo.JingYan:
                return "经验";
            case MoShiKuDiaoLuo.MuCai:
                return "木材";
            case MoShiKuDiaoLuo.KuangShi:
                return "矿石";
            case MoShiKuDiaoLuo.SiLiao:
                return "宠物饲料";
            case MoShiKuDiaoLuo.ZuanShi:
                return "钻石";
            case MoShiKuDiaoLuo.MoShiSuiPian:
                return "魔石";
            case MoShiKuDiaoLuo.ChongWu_SuiJi:
                return "随机宠物";
            case MoShiKuDiaoLuo.JinHuaShi_SuiJi:
                return "随机进化石";
            case MoShiKuDiaoLuo.JinHuaShi_An:
                return "暗之石";
            case MoShiKuDiaoLuo.JinHuaShi_Di:
                return "地之石";
            case MoShiKuDiaoLuo.JinHuaShi_Huo:
                return "火之石";
            case MoShiKuDiaoLuo.JinHuaShi_Feng:
                return "风之石";
            case MoShiKuDiaoLuo.JinHuaShi_Shui:
                return "水之石";
            case MoShiKuDiaoLuo.JinHuaShi_Guang:
                return "光之石";
            case MoShiKuDiaoLuo.ChongWu:
                return "宠物";
            case MoShiKuDiaoLuo.BaoShiSuiPian:
                return "宝石碎片";
            case MoShiKuDiaoLuo.MoWuSuiPian:
                return "魔物碎片";
            default:
                return "无";
        }
    }

    private Color ziTiYanSe(MoShiKuDiaoLuo dL)
    {
        // Gives Wu and JingYan grey, MuCai and KuangShi green, SiLiao and MoShiSuiPian light blue,
        // ChongWu_SuiJi purple and every other listed kind orange; an unlisted value falls back to
        // white.
        switch (dL)
        {
            case MoShiKuDiaoLuo.Wu:
                return new Color(0.8f,0.8f,0.8f);
            case MoShiKuDiaoLuo.JingYan:
                return new Color(0.8f, 0.8f, 0.8f);
            case MoShiKuDiaoLuo.MuCai:
                return Color.green;
            case MoShiKuDiaoLuo.KuangShi:
                return Color.green;
            case MoShiKuDiaoLuo.SiLiao:
                return new Color(0.0f, 0.8f, 1.0f);
            case MoShiKuDiaoLuo.ZuanShi:
                return new Color(1.0f, 0.6f, 0.0f);
            case MoShiKuDiaoLuo.MoShiSuiPian:
                return new Color(0.0f, 0.8f, 1.0f);
            case MoShiKuDiaoLuo.ChongWu_SuiJi:
                return new Color(0.8f, 0f, 1.0f);
            case MoShiKuDiaoLuo.JinHuaShi_SuiJi:
                return new Color(1.0f, 0.6f, 0.0f);
            case MoShiKuDiaoLuo.JinHuaShi_An:
                return new Color(1.0f, 0.6f, 0.0f);
            case MoShiKuDiaoLuo.JinHuaShi_Di:
                return new Color(1.0f, 0.6f, 0.0f);
            case MoShiKuDiaoLuo.JinHuaShi_Huo:
                return new Color(1.0f, 0.6f, 0.0f);
            case MoShiKuDiaoLuo.JinHuaShi_Feng:
                return new Color(1.0f, 0.6f, 0.0f);
            case MoShiKuDiaoLuo.JinHuaShi_Shui:
                return new Color(1.0f, 0.6f, 0.0f);
            case MoShiKuDiaoLuo.JinHuaShi_Guang:
                return new Color(1.0f, 0.6f, 0.0f);
            case MoShiKuDiaoLuo.ChongWu:
                return new Color(1.0f, 0.6f, 0.0f);
            case MoShiKuDiaoLuo.BaoShi:
                return new Color(1.0f, 0.6f, 0.0f);
            case MoShiKuDiaoLuo.BaoShiSuiPian:
                return new Color(1.0f, 0.6f, 0.0f);
            case MoShiKuDiaoLuo.MoWuSuiPian:
                return new Color(1.0f, 0.6f, 0.0f);
            default:
                return Color.white;
        }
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
            // Translate works in local space by default, so the label rises along its own up axis
            // by speed × deltaTime each frame; for example, speed 50 at 60 fps gives about 0.83
            // units per frame.
            transform.Translate(Vector3.up * speed *Time.deltaTime);
        }
    }
}
