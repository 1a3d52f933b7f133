/*
 * A skill row that holds an icon, a name and a text. YinCang hands the row back to
 * PlayerUI_JiNeng's pool before deactivating it, so hidden rows can be reused.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiNengTiao : MonoBehaviour {

    public Image JiNengIcon;
    public Text JiNengNameText;
    public Text JiNengShuoMingText;

    public void SetJiNengTiao(Sprite iconSprite, string name,string neiRong)
    {
        JiNengIcon.sprite = iconSprite;
        JiNengNameText.text = name;
        JiNengShuoMingText.text = neiRong;
    }
    public virtual void YinCang()
    {
        PlayerUI_JiNeng.Instance.AddJiNengTiao(gameObject);
        gameObject.SetActive(false);
    }
}
