/*
 * Pages through a guide: shows the sprite and text at the current 1-based page index and a
 * "page/total" label. AddYeMian and JianYeMian step the index, clamp it to 1 through the sprite
 * count, then redraw.
 */
using UnityEngine;
using UnityEngine.UI;

public class XinShouZhiNan : MonoBehaviour
{
    public Image iconImage;
    public Sprite[] iconSprite;
    public Text neiRongText;
    public string[] neiRongString;
    public Text yeMianText;
    int yeShu = 1;


    void SetText()
    {
        iconImage.sprite = iconSprite[yeShu - 1];
        neiRongText.text = neiRongString[yeShu - 1];
        yeMianText.text = yeShu + "/" + iconSprite.Length;
    }
    public void AddYeMian()
    {
        yeShu++;
        if (yeShu >= iconSprite.Length)
        {
            yeShu = iconSprite.Length;
        }
        SetText();
    }

    public void JianYeMian()
    {
        yeShu--;
        if (yeShu <= 1)
        {
            yeShu = 1;
        }
        SetText();
    }

    void Start()
    {
        SetText();
    }
}
