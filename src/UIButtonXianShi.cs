using UnityEngine;
using UnityEngine.UI;

/// <summary>  
/// 主要修改按钮在父物体里的显示深度  
/// </summary>  
public class UIButtonXianShi : MonoBehaviour
{
    //父物体  
    public GameObject fuJi;
    //自身  
    public GameObject child;
    //层数  
    public int cengShu;
    //子物体数量
    public int childShu;

    //按钮  
    Button myButton;
    //图片  
    Image image;

    // Start is called before the first frame update
    void Start()
    {
        // Counted once. Children added later are not included.
        childShu = fuJi.transform.childCount;
        myButton = GetComponent<Button>();
        image = GetComponent<Image>();
        SetColor();

    }

    // Update is called once per frame
    void Update()
    {
        SetColor();
    }

    private void SetColor()
    {
        // cengShu is 1-based, so it equals childShu when this child is the last sibling and drawn
        // on top. That gives white; lower siblings get grey. A larger count leaves the colour
        // unchanged.
        cengShu = child.transform.GetSiblingIndex() + 1;
        if (cengShu == childShu)
        {
            image.color = new Color(1f, 1f, 1f, 1f);
        }
        else if (cengShu < childShu)
        {
            image.color = new Color(0.8f, 0.8f, 0.8f, 1f);
        }
    }
}
