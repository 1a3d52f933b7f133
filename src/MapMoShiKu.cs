/*
 * A map entry for the dungeon. In Start it unlocks the button and shows the image normally if the
 * boss at index jieSuoTiaoJian has TongGuan 1. Otherwise the button is disabled and the image
 * blacked out. Update sets one of three animator triggers each frame from MoShiKuManager's
 * dispatch state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapMoShiKu : MonoBehaviour
{
    [SerializeField]
    private int jieSuoTiaoJian;

    public Image moShiKuImage;
    public Button myButton;

    public Animator paiQianDongHua;

    // Start is called before the first frame update
    private void Start()
    {
        // jieSuoTiaoJian is used directly as an index into SuoYouBoss, so it must be inside that
        // collection's range.
        if (BossPool.Instens.SuoYouBoss[jieSuoTiaoJian].TongGuan == 1)
        {
            //已经通关

            myButton.interactable = true;
            moShiKuImage.color = Color.white;
        }
        else
        {
            //显示灰色
            myButton.interactable = false;
            moShiKuImage.color = Color.black;
        }
    }

    // Update is called once per frame
    private void Update()
    {
        // The trigger is set every frame: WeiPaiQian when nothing is dispatched, PaiQianZhong
        // while a dispatch runs, and PaiQianOver once PaiQianIsOver reports true.
        if (MoShiKuManager.Instens.IsPaiQian)
        {
            if (MoShiKuManager.Instens.PaiQianIsOver())
            {
                paiQianDongHua.SetTrigger("PaiQianOver");
            }
            else
            {
                paiQianDongHua.SetTrigger("PaiQianZhong");
            }
        }
        else
        {
            paiQianDongHua.SetTrigger("WeiPaiQian");
        }
    }
}
