/*
 * Central hub for on-screen messages. SetTiShi takes a toast from the pool, or instantiates the
 * prefab when the pool is empty, parents it under fuJi and plays it. UI_TiShi gives the toast back
 * through AddTiShi_Pool when it hides. The class also drives an animated error line, a text popup
 * that closes itself after 10 seconds, a save indicator and a forced-notice panel. The instance is
 * reachable through Instens once Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TiShiManager : MonoBehaviour {

    private static TiShiManager instens;

    public static TiShiManager Instens
    {
        get
        {
            return instens;
        }

        private set
        {
            instens = value;
        }
    }

    [SerializeField]
    private Animator tiShiCuoWuAnimator;
    [SerializeField]
    private Text tiShiText;

    [SerializeField]
    private GameObject tiShiPrefabs; //提示预制体

    
    public GameObject SaveTiShiGO;

    public GameObject wenBenTiShiGO;
    public Text wenBenBiaoTiText;
    public Text wenBenNeiRongText;

    public GameObject QiangZhiTiShi;
    public Text qiangZhiBiaoTiText;
    public Text qiangZhiNeiRongText;

    public Transform fuJi;  //保存提示的父挂载点


    private List<GameObject> tiShiPool = new List<GameObject>(); //提示生成后保存在这里，需要时再取
    
    //回收提示
    public void AddTiShi_Pool(GameObject t)
    {

        //给末尾加元素
        tiShiPool.Add(t);
    }


    private void Awake()
    {
        Instens = this;
    }

    public void SetTiShi(string neiRong)
    {
        GameObject g = GetTiShi;
        // Passing false keeps the toast's local layout relative to fuJi instead of its world
        // position; SetAsLastSibling then draws it above earlier toasts.
        g.transform.SetParent(fuJi, false);
        g.SetActive(true);
        g.transform.SetAsLastSibling();

        g.GetComponent<UI_TiShi>().PlayTiShi(neiRong);
    }

    /// <summary>
    /// Reuses the oldest returned toast first (index 0). The pool only grows by returns and shrinks
    /// by reuse. A fresh clone has no parent until SetTiShi sets one.
    /// </summary>
    public GameObject GetTiShi
    {
        get
        {
            if(tiShiPool.Count > 0)
            {
                GameObject g = tiShiPool[0];
                tiShiPool.RemoveAt(0);
                return g;
            }
            else
            {
                return Instantiate(tiShiPrefabs);
            }
        }
    }

    //错误提示
    public void SetCuoWuTiShi(string neiRong)
    {
        // The error line uses its own Animator and Text rather than a pooled toast, so a new error
        // replaces the previous text.
        tiShiCuoWuAnimator.SetTrigger("TanRuTiShi");
        tiShiText.text = neiRong;
    }

    
    public void SetWenBenTiShi(string biaoTi, string neiRong)
    {
        wenBenTiShiGO.SetActive(true);

        wenBenBiaoTiText.text = biaoTi;
        wenBenNeiRongText.text = neiRong;

        // Each call schedules its own close by method name; a timer from an earlier call still
        // fires at its original time.
        Invoke("CloseWenBenTiShi", 10);
    }

    public void SetSaveTiShi(bool b)
    {
        SaveTiShiGO.SetActive(b);
    }

    public void CloseWenBenTiShi()
    {
        wenBenTiShiGO.SetActive(false);
    }

    public void CloseGameObject(GameObject g)
    {
        g.SetActive(false);
    }

    public void SetQiangZhiTiShi(string biaoTi, string neiRong)
    {
        QiangZhiTiShi.SetActive(true);

        qiangZhiBiaoTiText.text = biaoTi;
        qiangZhiNeiRongText.text = neiRong;
    }

    /// <summary>
    /// This overload only toggles visibility and leaves the title and body texts as they were.
    /// </summary>
    public void SetQiangZhiTiShi(bool b)
    {
        QiangZhiTiShi.SetActive(b);
    }

    
}
