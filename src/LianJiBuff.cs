/*
 * Each frame, picks the combo buff icon from PlayerDataModel.LianJiJiaCheng.
 */
using UnityEngine;
using UnityEngine.UI;

public class LianJiBuff : MonoBehaviour
{
    public Sprite[] buffSprite;

    private Image buffImage;

    void Start()
    {
        buffImage = gameObject.GetComponent<Image>();
    }

    void Update()
    {
        long lianJiJiaChengIndex = PlayerDataModel.GetInstance().LianJiJiaCheng;

        // Tiers 1 and 2 both show sprite 0, tier 3 shows sprite 1 and tier 4 shows sprite 2. Any
        // other value, including 0 or anything above 4, shows sprite 3, so buffSprite needs at
        // least four entries.
        if (lianJiJiaChengIndex >= 1 && lianJiJiaChengIndex <= 4)
        {
            switch (lianJiJiaChengIndex - 1)
            {
                case 0:
                    buffImage.sprite = buffSprite[0];
                    break;

                case 1:
                    buffImage.sprite = buffSprite[0];
                    break;

                case 2:
                    buffImage.sprite = buffSprite[1];
                    break;

                case 3:
                    buffImage.sprite = buffSprite[2];
                    break;

                default:

                    break;
            }
        }
        else
        {
            buffImage.sprite = buffSprite[3];
        }
    }
}
