/*
 * Turns pointer events on a hair into pull and release commands for its TouFaClass and the
 * TouManager head animation, but only once the round has started. isDown and isExit track one
 * press: leaving the hair while pressed releases it at once, and the later pointer-up then does
 * nothing. isBaDuan is set by TouFaClass when the hair breaks or drops, which also suppresses the
 * pointer-up release.
 */
using UnityEngine;
using UnityEngine.EventSystems;


//头发按钮事件监听
public class OnButtonPressed : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    [SerializeField] TouFaClass touFaClass;//头发类对象

    private bool isDown;
    private bool isExit;
    public bool isBaDuan;//是否是拔断的情况

    private float lastIsDownTime;
    private float delay = 0.2f;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (TouManager.Instens.IsStart)
        {
            isDown = true;
            isExit = false;
            isBaDuan = false;

            lastIsDownTime = Time.time;

            Debug.Log("按下");
            touFaClass.BaTouFa();//传递拔头发的指令
            TouManager.Instens.BaTouFa();//传递拔头发的指令
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Copied before the reset so this press's flags decide the release, then cleared for the
        // next press.
        bool wasDown = isDown;
        bool wasExit = isExit;
        isDown = false;
        isExit = false;

        Debug.Log("抬起");

        if (wasDown && !wasExit && !isBaDuan)
        {
           
            touFaClass.SongKai();//传递松开手指的指令
            TouManager.Instens.BaDuan();
        }

    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (isDown)
        {
            touFaClass.SongKai();//传递松开手指的指令
            TouManager.Instens.SongKai();
        }
        isDown = false;
        isExit = true;
        Debug.Log("离开");
    }
}
