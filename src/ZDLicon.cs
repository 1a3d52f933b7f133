/*
 * Sets an Image's sprite once, at start, from the number of digits in ZhanDouLi, and routes the
 * Image's Button clicks to OpenPaiHang.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZDLicon : MonoBehaviour
{
    [SerializeField]
    Image image;
    [SerializeField]
    Sprite[] icon;

    Button paiHangButton;

    GameCenterExample gameCenter;

    // Start is called before the first frame update
    void Start()
    {
        PanDuanIcon();

        paiHangButton = image.GetComponent<Button>();
        paiHangButton.onClick.AddListener(OpenPaiHang);
    }


    void OpenPaiHang()
    {
       

        

    }


    /// <summary>
    /// The digit count picks the icon index: up to 2 digits gives 0, each further digit adds 1, and
    /// 11 or more gives 9, so icon needs 10 entries. For example 45678 has 5 digits and gets
    /// icon[3].
    /// </summary>
    private void PanDuanIcon()
    {
        int l = PlayerDataModel.GetInstance().ZhanDouLi.ToString().Length;
        if (l <3)
        {
            image.sprite = icon[0];
        }
        else if (l >= 3 && l < 4)
        {
            image.sprite = icon[1];
        }
        else if (l >= 4 && l < 5)
        {
            image.sprite = icon[2];
        }
        else if (l >= 5 && l < 6)
        {
            image.sprite = icon[3];
        }
        else if (l >= 6 && l < 7)
        {
            image.sprite = icon[4];
        }
        else if (l >= 7 && l < 8)
        {
            image.sprite = icon[5];
        }
        else if (l >= 8 && l < 9)
        {
            image.sprite = icon[6];
        }
        else if (l >= 9 && l < 10)
        {
            image.sprite = icon[7];
        }
        else if (l >= 10 && l < 11)
        {
            image.sprite = icon[8];
        }
        else if (l >= 11)
        {
            image.sprite = icon[9];
        }
    }
}
