/*
 * Lets the player change the displayed nickname and pick an avatar from an open panel. The confirm
 * button is enabled only while the field has text. A click checks the name with the sibling
 * MinGanCiGuoLu, stores it through PlayerData.SetXianShiName, refreshes the XianShiNiCheng display
 * and toggles the panel through XuanZeGuanKa. Either failure shows an error message and leaves the
 * panel open.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class SheZhiNiCheng_01 : MonoBehaviour {

    public XianShiNiCheng xianShiNiCheng;


    [SerializeField] InputField inputField;
    [SerializeField] Button button;
    string niChengString;
    MinGanCiGuoLu minGanCi;

    void Start() {
        minGanCi = gameObject.GetComponent<MinGanCiGuoLu>();
        button.onClick.AddListener(PanDuan);
    }

    /// <summary>
    /// 选择头像
    /// </summary>
    public void XuanZeTouXiang(int ID) {
        // The avatar ID is stored through the same SetXingBie call that the creation screen uses
        // for gender.
        PlayerData.GetInstance().SetXingBie(ID);
    }

    private void PanDuan() {
        niChengString = inputField.text;
        if (minGanCi.PanDuanHeFa()) {//判断敏感字
            if (PlayerData.GetInstance().SetXianShiName(niChengString)) {
                TiShiManager.Instens.SetTiShi("昵称修改成功！");
                // Runs only after SetXianShiName has accepted the name.
                xianShiNiCheng.SetNiCheng();
                XuanZeGuanKa.Instens.OpenCloseUI(this.gameObject);
            }
            else {
                TiShiManager.Instens.SetCuoWuTiShi("昵称中包含非法字符，请重新输入！");
            }
        }
        else {
            TiShiManager.Instens.SetCuoWuTiShi("昵称中包含敏感字，请重新输入！");
        }
    }

    void Update() {
        niChengString = inputField.text;
        if (niChengString.Length > 0) {
            button.interactable = true;
        }
        else {
            button.interactable = false;
        }
    }
}
