/*
 * Keeps reusable effect objects in three lists and places effects and floating texts under fixed
 * parent transforms. A getter takes the first pooled object of its kind or instantiates a new one;
 * PlayTeXiao parents it, jitters its position and starts its TeXiaoPerfabs animation, which after
 * teXiaoTime hands the object back through AddPool by its teXiaoID. The text methods take objects
 * from a separate Pool instance and only position and start them here.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 特效池
/// </summary>
public class TeXiaoPool : MonoBehaviour {

    public Transform teXiaoFuJi;   //父集合-特效
    public Transform wenZiFuJi;   //父集合-文字
    public Transform diaoLuoFuJi;   //父集合-掉落文字

    [SerializeField] GameObject hitTeXiaoPrefabs;  //预制体-特效-普通击中
    [SerializeField] GameObject wangKuangTeXiaoPrefabs;  //预制体-特效-挖矿
    [SerializeField] GameObject buffHitTeXiaoPrefabs;  //预制体-特效-BUFF

    /// <summary>
    /// Objects waiting for reuse; they are added only by AddPool and removed only by the getters,
    /// so each list starts empty.
    /// </summary>
    List<GameObject> hitTeXiaoPool = new List<GameObject>(); //普通击中特效捕容器
    List<GameObject> waKuangTeXiaoPool = new List<GameObject>(); //挖矿特效补容器
    List<GameObject> buffTeXiaoPoll = new List<GameObject>(); //BUFF特效补容器

    public static TeXiaoPool Instens { get; private set; }
    void Awake()
    {
        Instens = this;
    }

    /// <summary>
    /// 获取普通击中特效
    /// </summary>
    public GameObject GetHitTeXiao
    {
        get
        {
            // Reuses the oldest returned object first; an empty list creates a fresh instance,
            // which joins the list only after its effect time ends.
            if (hitTeXiaoPool.Count > 0)
            {
                GameObject g = hitTeXiaoPool[0];
                hitTeXiaoPool.RemoveAt(0);
                return g;
            }
            else
            {
                return Instantiate(hitTeXiaoPrefabs);
            }
        }
    }

    public void PlayHitTeXiao(Vector3 zuoBiao)
    {
        PlayTeXiao(GetHitTeXiao, zuoBiao);
    }

    /// <summary>
    /// 获取挖矿特效
    /// </summary>
    public GameObject GetWaKuangTeXiao
    {
        get
        {
            if (waKuangTeXiaoPool.Count > 0)
            {
                GameObject g = waKuangTeXiaoPool[0];
                waKuangTeXiaoPool.RemoveAt(0);
                return g;
            }
            else
            {
                return Instantiate(wangKuangTeXiaoPrefabs);
            }
        }
    }

    public void PlayWaKuangTeXiao(Vector3 zuoBiao)
    {
        PlayTeXiao(GetWaKuangTeXiao, zuoBiao);
    }

    /// <summary>
    /// 获取BUFF特效
    /// </summary>
    public GameObject GetBuffTeXiao
    {
        get
        {
            if (buffTeXiaoPoll.Count > 0)
            {
                GameObject g = buffTeXiaoPoll[0];
                buffTeXiaoPoll.RemoveAt(0);
                return g;
            }
            else
            {
                return Instantiate(buffHitTeXiaoPrefabs);
            }
        }
    }

    public void PlayBuffHitTeXiao(Vector3 zuoBiao)
    {
        PlayTeXiao(GetBuffTeXiao, zuoBiao);
    }

    /// <summary>
    /// 回收池
    /// </summary>
    public void AddPool(int ID, GameObject duiXiang)
    {
        // The ID is the teXiaoID set on each effect prefab and must be 0 for hit, 1 for mining and
        // 2 for buff effects; any other ID leaves the object out of every list.
        switch (ID)
        {
            case 0:
                hitTeXiaoPool.Add(duiXiang);
                break;
            case 1:
                waKuangTeXiaoPool.Add(duiXiang);
                break;
            case 2:
                buffTeXiaoPoll.Add(duiXiang);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 播放特效共有功能，只要主动提供需要播放的特效对象和播放的坐标就可以播放特效
    /// </summary>
    void PlayTeXiao(GameObject duiXiang, Vector3 zuoBiao)
    {
        Vector3 hebingZuoBiao = zuoBiao;
        // Int Random.Range gives a jitter of -20 to 19 units on x and y, so repeated effects at
        // one point land at slightly different spots.
        hebingZuoBiao.x += Random.Range(-20, 20);
        hebingZuoBiao.y += Random.Range(-20, 20);
        // Parenting without keeping world position makes the local position set next relative to
        // teXiaoFuJi.
        duiXiang.transform.SetParent(teXiaoFuJi, false);
        duiXiang.GetComponent<RectTransform>().localPosition = hebingZuoBiao;
        // The object must carry TeXiaoPerfabs; its PlayTeXiao schedules the return to this pool
        // after teXiaoTime seconds.
        duiXiang.GetComponent<TeXiaoPerfabs>().PlayTeXiao();
    }

    /// <summary>
    /// 播放玩家伤害浮动文字特效
    /// </summary>
    public void PlayerHitWenZiTeXiao(Vector3 zuoBiao, long demage)
    {
        Vector3 hebingZuoBiao = zuoBiao;
        // Damage text lands 60 to 119 units above and -50 to 49 units beside the given point.
        hebingZuoBiao.y += Random.Range(60, 120);
        hebingZuoBiao.x += Random.Range(-50, 50);
        GameObject g = Pool.Instens.GetDemageText;
        g.transform.SetParent(wenZiFuJi, false);
        g.GetComponent<RectTransform>().localPosition = hebingZuoBiao;
        g.GetComponent<Damage_Text>().SetDemage(demage);
    }

    /// <summary>
    /// 播放掉落物出现浮动文字提醒特效
    /// </summary>
    public void PlayDiaoLuoWenBen(Vector3 zuoBiao, MoShiKuDiaoLuo diaoLuo,int shuLiang)
    {
        Vector3 hebingZuoBiao = zuoBiao;
        hebingZuoBiao.x += Random.Range(-60, 60);
        // Drop and hint texts share the diaoLuoFuJi parent and shift only on x, by -60 to 59
        // units.
        GameObject g = Pool.Instens.GetDiaoLuoText;
        g.transform.SetParent(diaoLuoFuJi, false);
        g.GetComponent<RectTransform>().localPosition = hebingZuoBiao;
        g.GetComponent<TX_DLWPText>().PlayDiaoLuoWenZi(diaoLuo, shuLiang);
    }

    /// <summary>
    /// 播放文本提示特效
    /// </summary>
    public void PlayWenBenTiShi(Vector3 zuoBiao,Color c, string neiRong)
    {
        Vector3 hebingZuoBiao = zuoBiao;
        hebingZuoBiao.x += Random.Range(-60, 60);
        GameObject g = Pool.Instens.GetWenBenTiShiText;
        g.transform.SetParent(diaoLuoFuJi, false);
        g.GetComponent<RectTransform>().localPosition = hebingZuoBiao;
        g.GetComponent<TX_WenBenTiShi>().PlayDiaoLuoWenZi(c, neiRong);
    }
}
