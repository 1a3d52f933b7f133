/*
 * Loads the saved credentials on wake so the login screen can fill them in. After login it loads
 * the account's save and turns on autosave, then sends players with no name to the nickname panel
 * and everyone else to Level_00.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 创建角色：登录或注册成功后读取该账号的存档，新玩家设置昵称，老玩家进入游戏
/// </summary>
public class ChuangJianPlayer : MonoBehaviour
{
    [SerializeField] private GameObject dengLuUIGO;//登录注册界面
    [SerializeField] private GameObject sheZhiNiChengGO;//设置昵称界面

    private void Awake()
    {
        //读取保存的账号密码，登录界面据此填写
        ShuJuDate.Instance.LoadZhangHao();
    }

    /// <summary>
    /// 登录成功，ShuJuDate.SetZhangHao 之后调用
    /// </summary>
    public void DengLuChengGong()
    {
        //账号登录：角色数据存储在 ShuJuDate
        PlayerData.GetInstance().SetDaTeLoadLeiXing("1");
        // The save must load before the name check below, because the check reads the character
        // data it fills in.
        ShuJuDate.Instance.LoadGame();
        ShuJuDate.Instance.SetZiDongSave(true);

        if (ShuJuDate.Instance.ZhuJiaoDate.PlayerName == string.Empty)
        {
            dengLuUIGO.SetActive(false);
            sheZhiNiChengGO.SetActive(true);
        }
        else
        {
            SceneManager.LoadScene("Level_00");
        }
    }

    public void SetTiShi_01(string neiRong, float a)
    {
        TiShiManager.Instens.SetCuoWuTiShi(neiRong);
    }
}
