/*
 * Handles one openable chest. Start records the parent's local position and rolls once whether
 * opening will spawn baoXiangGuaiPrefabs instead of dropping items. TianJiaBaoXiang and
 * YiChuBaoXiang set and clear this chest as MoShiKuManager's current chest. OpenBaoXiang either
 * spawns the prefab under the same parent and hides the chest, or grants every diaoLuo entry with
 * its drop text and plays the open animation; either way it then clears the registration.
 */
using System;
using UnityEngine;

public class MoShiKuBaoXiang : MonoBehaviour {

    [SerializeField]
    private string baoXiangName;
    private Vector3 ziJiDeZuoBiao;

    //动画相关
    bool isOpen;
    public Animator animator;

    //掉落
    [SerializeField]
    protected MoShiKuDiaoLuo[] diaoLuo;
    [SerializeField]
    protected int[] diaoLuoShuLiang;//和上面的掉落物生成一个一一对应的

    [SerializeField]
    private float baoXiangGuaiGaiLv;//打开宝箱出现宝箱怪的概率
    private bool isBaoXiangGuai;//是否宝箱怪
    private Vector3 baoXiangGuaiZuoBiao;
    [SerializeField]
    private GameObject baoXiangGuaiPrefabs;//生成的宝箱怪预制体

    [SerializeField]
    protected string[] tiShiNeiRong;

    public string BaoXiangName
    {
        get
        {
            return baoXiangName;
        }
    }



    public string TiShiNeiRong
    {
        get
        {
            // Needs at least one entry, since an empty array leaves no valid index. With int
            // bounds Random.Range excludes the upper bound, so every index from 0 to Length-1 can
            // come out.
            return tiShiNeiRong[UnityEngine.Random.Range(0, tiShiNeiRong.Length)];
        }
    }


    /// <summary>
    /// 登记为当前互动的宝箱
    /// </summary>
    public void TianJiaBaoXiang()
    {
        MoShiKuManager.Instens.AddBaoXiang(this);
    }


    /// <summary>
    /// 移除当前互动的宝箱
    /// </summary>
    public void YiChuBaoXiang()
    {
        MoShiKuManager.Instens.RemoveBaoXiang();
    }


    /// <summary>
    /// 打开这个宝箱
    /// </summary>
    public void OpenBaoXiang()
    {
        isOpen = true;
        if (isBaoXiangGuai)
        {
            TiShiManager.Instens.SetTiShi("不好！宝箱里跳出了宝箱怪");
            GameObject baoXiangGuai = Instantiate(baoXiangGuaiPrefabs);
            baoXiangGuai.transform.SetParent(gameObject.transform.parent.transform,false);
            baoXiangGuai.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
            // Passes 1 when the float roll is at most 0.3, about a 30% chance, and 0 otherwise.
            baoXiangGuai.GetComponent<MoShiKuGuaiWu>().SetShengWu(UnityEngine.Random.Range(0, 1.0f) <= 0.3 ? 1 : 0);
            gameObject.SetActive(false);
        }
        else
        {
            DiaoLuoWuPin();
            animator.SetTrigger("Open");
        }
        // Runs after both branches, so the chest stops being the registered one whether it dropped
        // items or spawned the prefab.
        YiChuBaoXiang();
    }



    private void DiaoLuoWuPin()
    {
        if (diaoLuo.Length > 0)
        {
            for (int i = 0; i < diaoLuo.Length; i++)
            {
                // diaoLuoShuLiang[i] is the count for diaoLuo[i], so it needs at least as many
                // entries as diaoLuo. For the random entry, the int range 9 to 15 yields one of
                // the values 9 through 14.
                if (diaoLuo[i] == MoShiKuDiaoLuo.JinHuaShi_SuiJi)
                {
                    MoShiKuManager.Instens.HuoDeWuPin((MoShiKuDiaoLuo)UnityEngine.Random.Range(9, 15), diaoLuoShuLiang[i]);
                }
                else
                {
                    MoShiKuManager.Instens.HuoDeWuPin(diaoLuo[i], diaoLuoShuLiang[i]);
                }
                // The offset accumulates across items, so each drop text sits 50 higher than the
                // one before. With the parent at y 0, Start leaves 50, and the first two texts
                // appear at 100 and 150.
                ziJiDeZuoBiao.y += 50;
                TeXiaoPool.Instens.PlayDiaoLuoWenBen(ziJiDeZuoBiao, diaoLuo[i], diaoLuoShuLiang[i]);
            }
        }
    }



    //开始播放动画执行动作
    private void Start()
    {
        isOpen = false;
        animator.SetTrigger("DaiJi");
        ziJiDeZuoBiao = baoXiangGuaiZuoBiao = gameObject.transform.parent.GetComponent<RectTransform>().localPosition;
        ziJiDeZuoBiao.y += 50;
        // Rolled once here, so the outcome is fixed before the player ever opens the chest.
        isBaoXiangGuai = UnityEngine.Random.Range(0, 1.0f) <= baoXiangGuaiGaiLv;
    }
}
