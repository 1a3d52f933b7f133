/*
 * Grants pet feed and shows "饲料+" plus the amount whenever the object is enabled.
 * JiangLiSiLiaoShuLiang must be called before enabling, or the field's default of 0 is granted.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiangLiSiLiao : MonoBehaviour
{
    private Text neiRongText;

    private int jiangLiSiLiaoShuLiang;

    public void JiangLiSiLiaoShuLiang(int s)
    {
        jiangLiSiLiaoShuLiang = s;
    }

    void OnEnable()
    {
        Init();

        SetJiangLi();
    }

    private void Init()
    {
        neiRongText = gameObject.transform.Find("Name/Name_Text").GetComponent<Text>();
    }

    public void SetJiangLi()
    {
        neiRongText.text = "饲料+" + jiangLiSiLiaoShuLiang.ToString();

        PlayerDataModel.GetInstance().AddSiLiao(jiangLiSiLiaoShuLiang);
    }
}
