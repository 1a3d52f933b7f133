/*
 * A reusable yes/no dialog. Callers set the message, both button labels and the action to run on
 * yes, then activate the object; yes runs that action and hides the dialog, and no only hides it.
 */
using UnityEngine;
using UnityEngine.UI;


//需要玩家二次确认的UI
public class QueRenUI : MonoBehaviour
{
    public Text neiRongText;
    public Text queDingButtonText;
    public Text fanHuiButtonText;

    public delegate void QueRen();

    public Button yesButton;
    public Button noButton;

    public QueRen weiTuo;

    //设置提示的内容，两个按钮分别的文字和委托
    public void SetTiShiUI(string neiRong, string yes, string no, QueRen f)
    {
        neiRongText.text = neiRong;
        queDingButtonText.text = yes;
        fanHuiButtonText.text = no;
        // Each call replaces the previous action, so only the latest one runs.
        weiTuo = new QueRen(f);
    }

    //点击确定的方法
    private void OnClickYes()
    {
        weiTuo();
        gameObject.SetActive(false);
    }

    //点击退出的方法
    private void OnClickNo()
    {
        gameObject.SetActive(false);
    }

    private void Start()
    {
        yesButton.onClick.AddListener(OnClickYes);
        noButton.onClick.AddListener(OnClickNo);
    }
}
