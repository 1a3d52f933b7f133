/*
 * Shows the pet attack UI on start only when the pet pool has a carried pet, and has its
 * ChongWuGongJi refresh; otherwise the UI is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChongWuZhanDou : MonoBehaviour
{
    private ChongWuClass xieDaiChongWuClass;
    [SerializeField]
    private GameObject UIGO;

    void Start ()
    {
        PanDuanChongWu();
    }

    //使用宠物
    public void PanDuanChongWu ()
    {
        // Re-read on each call, so calling this again after the carried pet changes updates the
        // UI.
        xieDaiChongWuClass = ChongWuPool.Instens.XieDaiChongWu;

        //如果携带宠物不为空，则打开UI
        if (xieDaiChongWuClass != null)
        {
            UIGO.SetActive(true);
            UIGO.GetComponent<ChongWuGongJi>().GengXinChongWu();
        }
        else
        {
            UIGO.SetActive(false);
        }
    }
}
