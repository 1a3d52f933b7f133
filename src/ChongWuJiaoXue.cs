/*
 * Paged tutorial that shows one entry of neiRong at a time. The current page dangQianYe is 1-based
 * and kept between 1 and neiRong.Length by the buttons, and the label reads like "2/5".
 */
using UnityEngine;
using UnityEngine.UI;

public class ChongWuJiaoXue : MonoBehaviour
{
    [SerializeField]
    GameObject[] neiRong;

    [SerializeField] Text dangQianText;

    int dangQianYe = 1;

    public void AddYeMian()
    {
        if (dangQianYe < neiRong.Length)
        {
            dangQianYe++;
        }
        else
        {
            // On the last page, going forward stays on that page.
            dangQianYe = neiRong.Length;
        }

        XianShiNeiRong();
    }

    public void RemoveYeMian()
    {
        if (dangQianYe > 1)
        {
            dangQianYe--;
        }
        else
        {
            dangQianYe = 1;
        }

        XianShiNeiRong();
    }

    void XianShiNeiRong()
    {
        for (int i = 0; i < neiRong.Length; i++)
        {
            // Page n shows element n-1.
            if (i == dangQianYe - 1)
            {
                neiRong[i].SetActive(true);
            }
            else
            {
                neiRong[i].SetActive(false);
            }
        }

        dangQianText.text = dangQianYe.ToString() + "/" + neiRong.Length.ToString();
    }

    void Start()
    {
        XianShiNeiRong();
    }
}
