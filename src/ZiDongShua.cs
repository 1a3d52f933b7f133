/*
 * Replay button on the level-clear screen that can also press itself after a countdown. OnEnable
 * decides whether the countdown runs, and Update ticks it and shows the remaining seconds. Manual
 * and automatic presses both go through ChongShua, which restarts the level through GameGUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZiDongShua : MonoBehaviour
{
    [SerializeField]
    private int buttonID;
    [SerializeField]
    private Text buttonText;
    [SerializeField]
    private TongGuanJieMian tongGuanJieMian;

    private Button myButton;

    private bool ziDongShua;
    private float chongShuaTime;
    private float z;

    private void Start()
    {
        myButton = this.gameObject.GetComponent<Button>();
        myButton.onClick.AddListener(ChongShua);
    }

    private void OnEnable()
    {
        if (ShengMingShuDate.GetIntance().IsZiDongShua)
        {
            if (ShengMingShuDate.GetIntance().IsJiHuo)
            {
                // The countdown length comes from ShengMingShuDate when activated, otherwise it is
                // 30 seconds. z restarts from zero each time the button is enabled.
                chongShuaTime = ShengMingShuDate.GetIntance().ZiDongTime;
            }
            else
            {
                chongShuaTime = 30f;
            }
            z = 0;
            ziDongShua = true;
        }
        else
        {
            ziDongShua = false;
            buttonText.text = "再刷本关";
        }
    }

    private void ChongShua()
    {
        z = 0;
        // Only the button with ID 0 also closes the reward panel.
        if (buttonID==0)
        {
            tongGuanJieMian.CloseJiangLi();
        }
        GameGUI.instance.ChongShua();
    }

    private void Update()
    {
        if (ziDongShua)
        {
            z += Time.deltaTime;
            // ToString("0") rounds, so 29.6 seconds left shows as 30.
            buttonText.text = "再刷本关\n(" + (chongShuaTime - z).ToString("0") + ")";
            if (z>=chongShuaTime)
            {
                ChongShua();
                z = 0;
            }

        }
    }
}
