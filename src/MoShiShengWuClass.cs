/*
 * Base behaviour for monsters in this mode. Init runs through SetShengWu or FuHuo. It loads
 * MoWuClass data by shengWuID, colours the health bar by attack type, builds the drop tables for
 * the current rarity, fills HP and subscribes XiaoHui to the manager's destroy event. BeiGongJi
 * plays a hurt shake and subtracts damage. At zero it calls SiWang, which fades the monster,
 * unregisters it, adds its cost to the task count, rolls drops and destroys the object. Update
 * loops idle sprites, and subclasses override the virtual hooks.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MoShiShengWuClass : MonoBehaviour
{

    /// <summary>
    /// Indexes the per-rarity arrays jingHuaConst, HP_JiBen and DiaoLuoWuPin. Nothing here changes
    /// it, so it stays 0 unless a subclass sets it.
    /// </summary>
    protected int guaiWuXiYouDu= 0;//怪物稀有度
    [SerializeField]
    protected int shengWuID = 0;//生物ID
    protected MoWuClass moWuDate;//怪物数据

    protected int[]  jingHuaConst;//制造它的消耗

    [SerializeField]
    protected GongJiLeiXing gongJiLeiXing;//怪物类型

    [SerializeField]
    protected Sprite[] shengWuSprites;//怪物图片数组
    [SerializeField]
    protected Collider2D[] shengWuColliders;//怪物碰撞体数组
    protected Vector3 chuShiWeiZhi;//怪物初始位置
    [SerializeField]
    protected Image shengWuImage;//怪物图片
    [SerializeField]
    protected Image shengWuShanShuo;//怪物攻击闪烁图片

    [SerializeField]
    protected int shengWuZhuangTai = 0;//0死亡 1待机 2战斗
    protected string shengWuName;//怪物名字
    protected string[] diaoLuoStr;//怪物掉落物名称
    protected MoShiKuDiaoLuo[] diaoLuo;//怪物掉落物
    protected int[] diaoLuoShuLiang;//怪物掉落物数量
    protected float[] diaoLuoGaiLv;//怪物掉落物概率
    protected long[] HP_JiBen;//怪物基础血量
    [SerializeField]
    protected float dongHuaSpeed = 0.5F;
    public int JingHuaConst
    {
        get
        {
            // Computed in double, then truncated to int. For example, a base of 10 at level 5
            // gives 10 × 5 × (1 + 1.0) = 100.
            return (int)(jingHuaConst[guaiWuXiYouDu] * MoShiKuManager.Instens.MoShiKuNanDu_DangQian*(1+0.2*MoShiKuManager.Instens.MoShiKuNanDu_DangQian));
        }
    }
    public string ShengWuName
    {
        get
        {
            //稀有度
            string str = string.Empty;
            // Every branch gives an empty prefix, so the result is always shengWuName.
            switch (guaiWuXiYouDu)
            {
                case 0://普通
                    str = string.Empty;
                    break;
                case 1://黄金
                    str = string.Empty;
                    break;
                case 2://钻石
                    str = string.Empty;
                    break;
                default:
                    str = string.Empty;
                    break;
            }

            return str + shengWuName;
        }


    }
    protected bool isDead = false;//是否死亡
    [SerializeField]
    protected GameObject xuanZeGO;//选择OS
    [SerializeField]
    protected GameObject xueTiaoGO;//血条
    [SerializeField]
    protected Image xueTiaoImage;//血条图片
    [SerializeField]
    protected Text xueLiangText;    //血量文本
    [SerializeField]
    protected Text shengWuNameText;//生物名字文本

    public virtual long  HPMax
    {
        get
        {
            // The base HP for the rarity scales linearly with level. For example, 200 at level 3
            // gives 600.
            return HP_JiBen[guaiWuXiYouDu] * MoShiKuManager.Instens.MoShiKuNanDu_DangQian;
        }
    }
    protected long HP;//血量
    protected Vector3 ziJiDeZuoBiao;//自己的坐标

    protected GameObject teXiaoGO;//特效OS
    protected float dongHua_f = 0;

    protected int dongHua_i = 0;
    //复活时间i和达到多少复活
    protected float fuHuo_i = 0;
    protected float fuHuoTime;
    /// <summary>
    /// Selecting and main-targeting toggle the same marker and health bar, so turning off either
    /// one hides both.
    /// </summary>
    public virtual void XuanZe(bool b)// 选择
    {
        if (b)
        {
            MoShiKuManager.Instens.AddShengWu(this);
        }
        else
        {
            MoShiKuManager.Instens.RemoveShengWu(this);
        }
        xuanZeGO.SetActive(b);
        xueTiaoGO.SetActive(b);
    }

    public virtual void ZhuYaoGongJi(bool b)// 主要攻击
    {
        if (b)
        {
            MoShiKuManager.Instens.AddZhuGong(this);
        }
        else
        {
            MoShiKuManager.Instens.RemoveZhuGong(this);
        }
        xuanZeGO.SetActive(b);
        xueTiaoGO.SetActive(b);
    }

    /// <summary>
    /// Hits on a dead monster are ignored. ShouShang runs before the HP check, so even a killing
    /// blow starts the hurt shake.
    /// </summary>
    public virtual void BeiGongJi(long demage)//被攻击
    {
        if (!isDead)
        {
           
            ShouShang();
            HP -= demage;
            if (HP <= 0)
            {
                HP = 0;
                SiWang();
            }
            else {
                // Float division gives a 0 to 1 fill. For example, 300 of 600 HP gives 0.5.
                xueTiaoImage.fillAmount = (float)HP / (float)HPMax;
                xueLiangText.text = PlayerDataModel.HumanReadableByteCount(HP);
            }
        }

    }

    protected virtual void SiWang()//死亡
    {

        // isDead is set first so that SetZhuangTai, called from SiWangDongHua, turns the colliders
        // off.
        isDead = true;
        SiWangDongHua();
        xuanZeGO.SetActive(false);
        xueTiaoGO.SetActive(false);
        MoShiKuManager.Instens.RemoveShengWu(this);
        // The monster's scaled cost from JingHuaConst is credited to the task counter on death.
        MoShiKuUIXianShi.Instens.AddRenWuShu(JingHuaConst);
        DiaoLuoWuPin();
        XiaoHui();
    }

    protected void DiaoLuoWuPin()
    {
        //掉落物品算法
        if (diaoLuo.Length > 0) {

            for (int i = 0; i < diaoLuo.Length; i++)
            {
                // Each entry is rolled on its own. The float range includes 1, so a probability of
                // 1.0 always drops.
                if (UnityEngine.Random.Range(0.0f, 1.0f) <= diaoLuoGaiLv[i]) {
                    int sl=0;
                    if (diaoLuo[i] == MoShiKuDiaoLuo.JinHuaShi_SuiJi)
                    {
                        sl = diaoLuoShuLiang[i];
                        // A random-element stone becomes one of the enum values 9 to 14, because
                        // the int overload excludes 15.
                        MoShiKuManager.Instens.HuoDeWuPin((MoShiKuDiaoLuo)(UnityEngine.Random.Range(9, 15)), sl);
                    }
                    else if (diaoLuo[i] == MoShiKuDiaoLuo.ZuanShi ||
                        diaoLuo[i] == MoShiKuDiaoLuo.JinHuaShi_An ||
                        diaoLuo[i] == MoShiKuDiaoLuo.JinHuaShi_Di ||
                        diaoLuo[i] == MoShiKuDiaoLuo.JinHuaShi_Feng ||
                        diaoLuo[i] == MoShiKuDiaoLuo.JinHuaShi_Guang ||
                        diaoLuo[i] == MoShiKuDiaoLuo.JinHuaShi_Huo ||
                        diaoLuo[i] == MoShiKuDiaoLuo.JinHuaShi_Shui ||
                        diaoLuo[i] == MoShiKuDiaoLuo.JinHuaShi_SuiJi ||
                        diaoLuo[i] == MoShiKuDiaoLuo.MoWuSuiPian||
                        diaoLuo[i] == MoShiKuDiaoLuo.ChongWu
                        )
                    {
                        sl = diaoLuoShuLiang[i];
                        MoShiKuManager.Instens.HuoDeWuPin(diaoLuo[i], sl);
                    }
                    else
                    {
                        // Types not listed above have their count scaled by level. For example, 3
                        // at level 4 gives 12. The listed types keep their raw count.
                        sl = diaoLuoShuLiang[i]*MoShiKuManager.Instens.MoShiKuNanDu_DangQian;
                        MoShiKuManager.Instens.HuoDeWuPin(diaoLuo[i], sl);
                    }
                    // The offset builds up with each drop, so successive drop texts stack 50 units
                    // higher each time. The starting point is the parent position plus 50, set in
                    // Init.
                    ziJiDeZuoBiao.y += 50;
                    TeXiaoPool.Instens.PlayDiaoLuoWenBen(ziJiDeZuoBiao, diaoLuo[i], sl);
                }

            }
        }

        
    }
    /// <summary>
    /// Empty hook for subclasses that react to entering attack range.
    /// </summary>
    public virtual void JinRuGongJiFanWei(bool b)//进入攻击范围
    {
    }
    public virtual void SetShengWu()   //设置生物
    {
        Init();
    }

    /// <summary>
    /// Reruns Init and fades the image back to opaque white, undoing the fade to transparent black
    /// from SiWangDongHua.
    /// </summary>
    public void FuHuo()//复活
    {
        Init();
        SetZhuangTai(1);
        shengWuImage.DOColor(new Color(1, 1, 1, 1), 0.5f);
    }
    protected void ShouShang()   //受伤
    {
        SetZhuangTai(2);
        shengWuShanShuo.gameObject.SetActive(true);
        // A 0.15-second horizontal shake with strength 35. HuiFuDaiJi then snaps the image back to
        // the rest position saved in Init.
        shengWuImage.rectTransform.DOShakePosition(0.15f,new Vector2(35,0)).OnComplete(HuiFuDaiJi);
    }
    protected void HuiFuDaiJi()  //回复待机
    {
        SetZhuangTai(1);
        shengWuImage.rectTransform.localPosition=chuShiWeiZhi;
        shengWuShanShuo.gameObject.SetActive(false);
    }
    protected void GongJi()  //攻击
    {
        SetZhuangTai(2);
        // The image scales up to 1.5 over 0.3 seconds, then GongJiHuiFuDaiJi shrinks it back to 1
        // over 0.1 seconds.
        shengWuImage.rectTransform.DOScale(new Vector3(1.5f, 1.5f, 1), 0.3f).OnComplete(GongJiHuiFuDaiJi);
    }
    protected void GongJiHuiFuDaiJi()//攻击后恢复待机
    {
        SetZhuangTai(1);
        shengWuImage.rectTransform.DOScale(new Vector3(1f, 1f, 1), 0.1f);
    }
    protected void SiWangDongHua()//死亡动画
    {
        SetZhuangTai(0);
        shengWuShanShuo.gameObject.SetActive(false);
        shengWuImage.DOColor(new Color(0, 0, 0, 0), 1f);

    }

    /// <summary>
    /// Colliders follow isDead, not z, so they stay on in every state while the monster is alive.
    /// </summary>
    protected void SetZhuangTai(int z)   //转换状态
    {
        shengWuZhuangTai = z;
        for (int i = 0; i < shengWuColliders.Length; i++)
        {
            shengWuColliders[i].enabled = !isDead;
        }
    }
    protected virtual void Init()
    {
        // Saves the rest position that HuiFuDaiJi restores after a shake.
        chuShiWeiZhi = shengWuImage.rectTransform.localPosition;
        moWuDate =MoShiKuManager.Instens.GetMoWuDate(shengWuID);
        switch (gongJiLeiXing)
        {
            case GongJiLeiXing.Wu:
                xueTiaoImage.color = new Color(0, 0.7f, 1);
                break;
            case GongJiLeiXing.BeiDong:
                xueTiaoImage.color = new Color(1,0.7f,0);
                break;
            case GongJiLeiXing.ZhuDong:
                xueTiaoImage.color = Color.red;
                break;
            default:                
                xueTiaoImage.color = Color.blue;
                break;
        }

        shengWuName = moWuDate.Name;
        shengWuNameText.text = ShengWuName;

        this.jingHuaConst = moWuDate.JingHuaConst;

        // The names, counts and probabilities for one rarity are read in parallel by index in
        // DiaoLuoWuPin. The count and probability arrays must be at least as long as the name
        // list.
        diaoLuoStr = moWuDate.DiaoLuoWuPin[guaiWuXiYouDu].DiaoLuoWuPinStr;
        diaoLuo = new MoShiKuDiaoLuo[diaoLuoStr.Length];
        for (int i = 0; i < diaoLuoStr.Length; i++)
        {
            diaoLuo[i] = EnumChange<MoShiKuDiaoLuo>.StringToEnum(diaoLuoStr[i]);
        }

        diaoLuoShuLiang = moWuDate.DiaoLuoWuPin[guaiWuXiYouDu].DiaoLuoShuLiang;
        diaoLuoGaiLv= moWuDate.DiaoLuoWuPin[guaiWuXiYouDu].DiaoLuoGaiLv;
        HP_JiBen = moWuDate.HP;


        HP = HPMax;

        xueLiangText.text = PlayerDataModel.HumanReadableByteCount(HP);

        // This is long division. Since HP equals HPMax here, the result is 1 (a full bar). A zero
        // HPMax would throw DivideByZeroException.
        xueTiaoImage.fillAmount = HP / HPMax;

        isDead = false;

        // The drop text anchor is the parent RectTransform's position plus 50 on y, so the monster
        // must have a parent with a RectTransform.
        ziJiDeZuoBiao = gameObject.transform.parent.GetComponent<RectTransform>().localPosition;

        ziJiDeZuoBiao.y += 50;

        fuHuoTime = UnityEngine.Random.Range(3f, 10f);

        xuanZeGO.SetActive(false);
        xueTiaoGO.SetActive(false);
        SetZhuangTai(1);

        // Subscribing lets the manager's destroy event remove this monster along with the others.
        MoShiKuUIXianShi.Instens.xiaoHuiEventHandler += XiaoHui;
    }
    protected virtual void Update()
    {
        // Only an idle, living monster with more than one sprite animates. For example, with
        // dongHuaSpeed 0.5 and four sprites, the loop repeats every 2 seconds.
        if (shengWuZhuangTai == 1 && shengWuSprites.Length > 1&& !isDead) { 
            dongHua_f += Time.deltaTime;
            if (dongHua_f >= dongHuaSpeed)
            {
                dongHua_f = 0;
                dongHua_i += 1;
                if (dongHua_i >= shengWuSprites.Length)
                {
                    dongHua_i = 0;
                }
                shengWuImage.sprite = shengWuSprites[dongHua_i];

            }

        }
    }
    public void XiaoHui()
    {
        // Unsubscribes before destroying, so the event no longer calls into a destroyed object.
        MoShiKuUIXianShi.Instens.xiaoHuiEventHandler -= XiaoHui;
       Destroy(gameObject);
    }

    /// <summary>
    /// Empty hook for subclasses to apply or remove a buff.
    /// </summary>
    public virtual void ZhongBuff(Buff buff,bool isBuff)
    {

    }


}
