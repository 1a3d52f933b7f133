/*
 * Toggles one of two ShengMingShuDate settings from a UI button and keeps the button's label and
 * sprite matched to the setting's current value. sheZhiID, set in the Inspector, picks the
 * setting: 0 drives IsZiDongShua and 1 drives IsZiDongJiangLi, while any other value makes the
 * button do nothing. Start caches the components, draws the current state and then hooks the
 * click, and each click flips the setting before redrawing.
 */
using UnityEngine;
using UnityEngine.UI;

public class KaiGuanZiDongShua : MonoBehaviour
{
    /// <summary>
    /// Index 0 is shown while the chosen setting is on and index 1 while it is off, so the array
    /// needs at least two entries.
    /// </summary>
    [SerializeField]
    private Sprite[] anNiuSprite;
    [SerializeField]
    private int sheZhiID;
    private Button ziDongButton;
    private Image buttonImage;
    private Text ziDongText;
    // Start is called before the first frame update
    void Start()
    {
        ziDongButton = gameObject.GetComponent<Button>();
        buttonImage = gameObject.GetComponent<Image>();
        // Needs a child object named Text that carries a Text component, because SetColor writes
        // the label through this reference.
        ziDongText = transform.Find("Text").GetComponent<Text>();
        SetColor();

        ziDongButton.onClick.AddListener(SetZiDongShua);
    }

  

    private void SetZiDongShua()
    {
        switch (sheZhiID)
        {
            case 0:
                ShengMingShuDate.GetIntance().SetZiDongShua();
                break;
            case 1:
                ShengMingShuDate.GetIntance().SetZiDongJiangLi();
                break;
            default:
                break;
        }

        // Redraws after the flip so the label and sprite read the new value from ShengMingShuDate
        // rather than keeping the state from before the click.
        SetColor();
    }

    private void SetColor()
    {
        switch (sheZhiID)
        {
            case 0:
                if (ShengMingShuDate.GetIntance().IsZiDongShua)
                {
                    ziDongText.text = "通关后自动重刷：开";
                    buttonImage.sprite = anNiuSprite[0];
                }
                else
                {
                    ziDongText.text = "通关后自动重刷：关";
                    buttonImage.sprite = anNiuSprite[1];
                }
                break;
            case 1:
                if (ShengMingShuDate.GetIntance().IsZiDongJiangLi)
                {
                    ziDongText.text = "通关后自动开启额外奖励：开";
                    buttonImage.sprite = anNiuSprite[0];
                }
                else
                {
                    ziDongText.text = "通关后自动开启额外奖励：关";
                    buttonImage.sprite = anNiuSprite[1];
                }
                break;
            default:
                break; 
        }
        
    }
}
