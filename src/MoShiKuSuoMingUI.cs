/*
 * Pages through a help panel using a 1-based page number clamped between 1 and the sprite count.
 * That number picks the sprite and text at index page minus one. The left and right buttons call
 * RemoveYeMian and AddYeMian and are disabled at the ends. neiRongStrings needs at least as many
 * entries as tuPianSprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoShiKuSuoMingUI : MonoBehaviour
{
    // 内容图片
    public Sprite[] tuPianSprites;
    // 内容文本
    public string[] neiRongStrings;
    // 内容文本
    public Text neiRongText;
    // 页数文本
    public Text yeShuText;
    // 内容图片
    public Image tuPianImage;

    public Button myButton_L;
    public Button myButton_R;

    private int dangQianYe = 1;

    public void AddYeMian()
    {
        dangQianYe++;
        if (dangQianYe >= tuPianSprites.Length)
        {
            dangQianYe = tuPianSprites.Length;
        }
        SetXinXi();
    }
    public void RemoveYeMian()
    {
        dangQianYe--;
        if (dangQianYe <= 1)
        {
            dangQianYe =1;
        }
        SetXinXi();
    }
    private void SetXinXi()
    {
        tuPianImage.sprite = tuPianSprites[dangQianYe-1];
        neiRongText.text = neiRongStrings[dangQianYe-1];
        // With three sprites on page 3 this reads 3/3, and the right button below is disabled.
        yeShuText.text = dangQianYe + "/" + tuPianSprites.Length;

        myButton_L.interactable = dangQianYe > 1 ?true: false;

        myButton_R.interactable = dangQianYe < tuPianSprites.Length ? true : false;
    }
    // Use this for initialization
    void Start()
    {
        SetXinXi();
        myButton_L.onClick.AddListener(RemoveYeMian);
        myButton_R.onClick.AddListener(AddYeMian);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
