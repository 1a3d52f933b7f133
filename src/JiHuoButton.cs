/*
 * Styles a selectable button as on (state 1) or off (state 0). A click forces it on, and
 * PanDuanZhuangTai turns it on only when AnNiuID equals the given id, so restyling a group with
 * one id leaves on only the buttons whose AnNiuID matches.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiHuoButton : MonoBehaviour {

    public int AnNiuID;
    public float[] ShenSuoDu;
    public Color[] AnNiuColors;
    public Color[] TextColors;
    public GameObject GaoLiangGO;
    public Text AnNiuText;
    public Button MyButton;
    public RectTransform rectTransform;
    public GameObject KongZhiGO;

    void Start()
    {
        MyButton.onClick.AddListener(OnClick);
    }
    void OnClick()
    {
        SetAnNiu(1);
    }

    public void PanDuanZhuangTai(int id)
    {
        SetAnNiu(AnNiuID == id ? 1 : 0);
    }

    /// <summary>
    /// z indexes the two-entry arrays. Each array is applied only when it has more than one entry,
    /// and each optional object only when it is assigned.
    /// </summary>
    void SetAnNiu(int z)
    {
        if (ShenSuoDu.Length > 1)
        {
            rectTransform.sizeDelta = new Vector2(ShenSuoDu[z], rectTransform.rect.height);
        }
        if (AnNiuColors.Length > 1)
        {
            MyButton.GetComponent<Image>().color = AnNiuColors[z];
        }
        if (GaoLiangGO != null)
        {
            GaoLiangGO.SetActive(z==1);
        }
        if (TextColors.Length > 1)
        {
            AnNiuText.color = TextColors[z];
        }
        if (KongZhiGO != null&&z==1)
        {
            KongZhiGO.transform.SetAsLastSibling();
        }
    }
}
