/*
 * Edits XianJiName: the field is filled from DiXiaChengUIManager on enable and written back when
 * CloseUI hides the panel.
 */
using UnityEngine.UI;
using UnityEngine;

public class XianJiSheZhi : MonoBehaviour
{
    public DiXiaChengUIManager baoShiUI;

    public InputField shuRuKuang;

    private void OnEnable()
    {
        shuRuKuang.text = baoShiUI.XianJiName;
    }

    public void CloseUI()
    {
        baoShiUI.SetXianJiName(shuRuKuang.text);
        this.gameObject.SetActive(false);
    }
}
