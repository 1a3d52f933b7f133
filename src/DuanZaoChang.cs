/*
 * Whitens the image and enables the button once the player's GuanKaLevel reaches jieSuoTiaoJian,
 * and otherwise blackens and disables them; that check runs only at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DuanZaoChang : MonoBehaviour
{
    public int jieSuoTiaoJian;
    public Image image;
    public Button myButton;
    public GameObject ziDongDuanZaoGO;

    private void Start()
    {
        if (PlayerDataModel.GetInstance().GuanKaLevel >= jieSuoTiaoJian)
        {
            image.color = Color.white;
            myButton.interactable = true;
        }
        else
        {
            image.color = Color.black;
            myButton.interactable = false;
        }
    }
    private void Update()
    {
        // Rechecked every frame, so the auto panel appears as soon as an automatic item is set.
        ziDongDuanZaoGO.SetActive(ShengChanDataModel.GetInstance().ZiDongZhuangBei != null);
    }
}
