/*
 * Shows the number of ads left from GuangGaoCiShu, choosing the icon and text colour once at start
 * and refreshing only the number every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class GGCiShuXianShi : MonoBehaviour
{

    [SerializeField] Text text;
    [SerializeField] Image iconImage;
    [SerializeField] Sprite[] iconSprites;

    private void Start()
    {
        // The colour and icon are decided only here, so a count that runs out later keeps the
        // yellow look; iconSprites needs at least two entries.
        if (GuangGaoCiShu.GetIntance().GetGuangGaoShengYu() <= 0)
        {
            iconImage.sprite = iconSprites[1];

            text.color = Color.red;
        }
        else
        {
            iconImage.sprite = iconSprites[0];

            text.color = Color.yellow;
        }
    }



    private void Update()
    {
        text.text = GuangGaoCiShu.GetIntance().GetGuangGaoShengYu().ToString();
    }
}
