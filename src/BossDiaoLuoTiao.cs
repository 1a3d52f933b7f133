using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Boss encyclopedia drop row. Hidden rows go back to the drop list for reuse.
/// </summary>
public class BossDiaoLuoTiao : MonoBehaviour
{
    /// <summary>
    /// 技能图标
    /// </summary>
    public Image JiNengIcon;
    /// <summary>
    /// 技能名字
    /// </summary>
    public Text JiNengNameText;
    /// <summary>
    /// 掉落
    /// </summary>
    public Text DiaoLuoText;
    /// <summary>
    /// 技能说明
    /// </summary>
    public Text JiNengShuoMingText;
    /// <summary>
    /// 技能等级需求
    /// </summary>
    public Text LevelText;

    /// <summary>
    /// 设置打开技能图鉴时的显示
    /// </summary>
    public void SetJiNengTiao(Sprite iconSprite, string name, string diaoLuo, string neiRong, string level, Color color)
    {
        JiNengIcon.sprite = iconSprite;
        JiNengNameText.text = name;
        DiaoLuoText.text = diaoLuo;
        JiNengShuoMingText.text = neiRong;
        LevelText.text = level;
        // The color lets the level requirement be tinted per row.
        LevelText.color = color;
    }

    /// <summary>
    /// 数据清空后对象隐藏
    /// </summary>
    public virtual void YinCang()
    {
        BossTuJian_DiaoLuo.Instance.AddZhuangBeiTiao(gameObject);
        gameObject.SetActive(false);
    }
}
