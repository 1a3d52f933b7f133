/*
 * At Start, enables or greys out a map button depending on whether the stage level is above
 * jieSuoTiaoJian, and styles its image and dot images to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class JieSuoDiTuAnNiu : MonoBehaviour
{
    /// <summary>
    /// 地图查看解锁条件的关卡数
    /// </summary>
    public int jieSuoTiaoJian;

    public Image image;

    public Image[] dianImage;

    private Button myButton;

    public Button UIButton;

    void Start()
    {
        myButton = gameObject.GetComponent<Button>();

        // The test is strictly greater than: with jieSuoTiaoJian 10 the button opens at
        // GuanKaLevel 11.
        if (PlayerDataModel.GetInstance().GuanKaLevel > jieSuoTiaoJian)
        {
            myButton.interactable = true;
            UIButton.interactable = true;
            image.color = Color.white;

            for (int i = 0; i < dianImage.Length; i++)
            {
                dianImage[i].color = Color.white;
            }

        }
        else
        {
            myButton.interactable = false;
            UIButton.interactable = false;
            image.color = new Color(0f, 0f, 0f, 0.5f);

            for (int i = 0; i < dianImage.Length; i++)
            {
                dianImage[i].color = new Color(0.3f, 0.3f, 0.3f);
            }
        }

        // Only the button set up with threshold 48 gets a click handler, and that handler opens
        // stage 49 through XuanZeGuanKa.
        if (jieSuoTiaoJian == 48)
        {
            myButton.onClick.AddListener(OpenMoWanGuan);
        }
    }

    void OpenMoWanGuan()
    {
        XuanZeGuanKa.Instens.OpenGuanKa(49, 0);
    }
}
