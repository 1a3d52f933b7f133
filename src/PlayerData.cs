/*
 * Holds the player's name, display name, gender, skin, ID and ChenMi level in one lazily created
 * singleton. LoadPlayerData first reads the storage mode from plain PlayerPrefs. It then takes
 * most fields from ShuJuDate when the mode is "1" and from ObscuredPrefs otherwise. The name,
 * gender, skin and ChenMi setters write only to ObscuredPrefs. Sprites are loaded from Resources
 * paths built from the gender and skin numbers.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;
/// <summary>
/// 根据数据存储类型更改存储方式
/// </summary>
public class PlayerData
{
    ObscuredString nameKey = "PlayerName_NewKey";
    ObscuredString playerName;
    public ObscuredString PlayerName { get { return playerName; } }

    string playerMiaoShu = "该游戏的主角，世界遭到魔王破坏后的幸存者之一，励志要击退魔王，重建家园，拯救世界。";
    public string PlayerMiaoShu { get { return playerMiaoShu; }}

    ObscuredString xianShiNameKey = "XianShiName_NewKey";
    ObscuredString xianShiName;
    /// <summary>
    /// An empty display name falls back to playerName.
    /// </summary>
    public string XianShiName { get { return (xianShiName == (ObscuredString)string.Empty ? playerName : xianShiName); } }
    public ObscuredString ShiJiName { get { return xianShiName; } }
    ObscuredInt playerXingBie;//角色性别 1女2男
    public ObscuredInt PlayerXingBie { get { return playerXingBie; } }
    public static class E_Player_XingBie { public const int Male = Xingbie.Male, Female = Xingbie.Famale; }


    ObscuredString xingBieKey = "PlayerXingBie_NewKey";
    /// <summary>
    /// The path uses two-digit gender and skin values, e.g. gender 2 with skin 0 loads
    /// HeroSprites/Player_02_00; a missing sprite yields null from Resources.Load.
    /// </summary>
    public Sprite PlayerSprite { get { return Resources.Load<Sprite>("HeroSprites/Player_" + playerXingBie.ToString("00") + "_" + PiFuXuanZe.ToString("00")); } }
    public Sprite PlayerTouXiang { get { return Resources.Load<Sprite>("HeroSprites/UI_DiBan_Player_" + playerXingBie.ToString("00") + "_" + PiFuXuanZe.ToString("00")); } }
    int piFuXuanZe = 0;
    public int PiFuXuanZe { get { return piFuXuanZe; } }
    string piFuXuanZeKey = "Player_PiFuXuanZeKey";
    /// <summary>
    /// Joins the name and the gender, so "Ann" with gender 1 gives "Ann1".
    /// </summary>
    public ObscuredString PlayerKey { get { return playerName + string.Empty + playerXingBie; } }

    private PlayerData() { }

    public bool SetPlayerName(string n)
    {
        // Rejects an empty name, or one containing a space or any of ! @ # $ % ^ & * / | \, and
        // returns false without saving.
        if (n == string.Empty)
        {
            return false;
        }
        else
        {
            if (n.IndexOf(' ') >= 0 ||
               n.IndexOf('!') >= 0 ||
               n.IndexOf('@') >= 0 ||
               n.IndexOf('#') >= 0 ||
               n.IndexOf('$') >= 0 ||
               n.IndexOf('%') >= 0 ||
               n.IndexOf('^') >= 0 ||
               n.IndexOf('&') >= 0 ||
               n.IndexOf('*') >= 0 ||
               n.IndexOf('/') >= 0 ||
               n.IndexOf('|') >= 0 ||
               n.IndexOf('\\') >= 0
               )
            {
                return false;
            }

            playerName = n;

            ObscuredPrefs.SetString(nameKey, playerName);

            GetID();

            return true;
        }


    }

    /// <summary>
    /// Applies the same checks as SetPlayerName, but stores the value under the display-name key
    /// and does no ID lookup.
    /// </summary>
    public bool SetXianShiName(string n)
    {
        if (n == string.Empty)
        {
            return false;
        }
        else
        {
            if (n.IndexOf(' ') >= 0 ||
               n.IndexOf('!') >= 0 ||
               n.IndexOf('@') >= 0 ||
               n.IndexOf('#') >= 0 ||
               n.IndexOf('$') >= 0 ||
               n.IndexOf('%') >= 0 ||
               n.IndexOf('^') >= 0 ||
               n.IndexOf('&') >= 0 ||
               n.IndexOf('*') >= 0 ||
               n.IndexOf('/') >= 0 ||
               n.IndexOf('|') >= 0 ||
               n.IndexOf('\\') >= 0
               )
            {
                return false;
            }

            xianShiName = n;

            ObscuredPrefs.SetString(xianShiNameKey, xianShiName);

            return true;
        }


    }
    /// <summary>
    /// Any int is accepted unchecked and written to ObscuredPrefs.
    /// </summary>
    public void SetXingBie(int x)
    {
        playerXingBie = x;
        ObscuredPrefs.SetInt(xingBieKey, playerXingBie);
    }

    public void SetPiFu(int p)
    {
        piFuXuanZe = p;
        ObscuredPrefs.SetInt(piFuXuanZeKey, piFuXuanZe);
    }


    #region 防作弊检测
    string playerID;
    public string PlayerID { get { return playerID; } }
    int playerChenMiLevel;
    public int PlayerChenMiLevel { get { return playerChenMiLevel; } }

    /// <summary>
    /// ObscuredPrefs keys for the ID and ChenMi level that LoadPlayerData reads in local mode.
    /// </summary>
    const string idKey = "TestTestTest";
    const string chenMiKey = "HYUUJSIW";


    public void SetChenMiLevel(int c)
    {
        playerChenMiLevel = c;
        ObscuredPrefs.SetInt(chenMiKey, playerChenMiLevel);
    }
    public string GetID()
    {
        // Returns the account from ShuJuDate, not the playerID field that LoadPlayerData fills.
        return ShuJuDate.Instance.PlayerZhangHao;
    }
    /// <summary>
    /// Each table offers five replacement characters for one digit, indexed by that digit in
    /// GetString_S.
    /// </summary>
    string[] ceShiYong_00 = new string[] { "H", "b", "3", "C", "e" };
    string[] ceShiYong_01 = new string[] { "G", "i", "6", "A", "m" };
    string[] ceShiYong_02 = new string[] { "I", "s", "5", "F", "q" };
    string[] ceShiYong_03 = new string[] { "W", "h", "2", "N", "f" };
    string[] ceShiYong_04 = new string[] { "Z", "g", "8", "P", "l" };
    string[] ceShiYong_05 = new string[] { "X", "a", "1", "D", "n" };
    string[] ceShiYong_06 = new string[] { "Y", "c", "4", "K", "o" };
    string[] ceShiYong_07 = new string[] { "M", "x", "0", "Q", "k" };
    string[] ceShiYong_08 = new string[] { "L", "w", "9", "O", "p" };
    string[] ceShiYong_09 = new string[] { "B", "d", "7", "E", "r" };

    /// <summary>
    /// Replaces each digit of m with a random character from its table and drops every other
    /// character, so "12" becomes one character from ceShiYong_01 followed by one from
    /// ceShiYong_02, and repeated calls can differ.
    /// </summary>
    private string GetString(string m)
    {
        string backStr = string.Empty;

        for (int i = 0; i < m.Length; i++)
        {
            backStr += GetString_S(m[i].ToString());
        }


        return backStr;
    }
    private string GetString_S(string s)
    {
        switch (s)
        {
            case "0":
                return ceShiYong_00[UnityEngine.Random.Range(0, ceShiYong_00.Length)];
            case "1":
                return ceShiYong_01[UnityEngine.Random.Range(0, ceShiYong_01.Length)];
            case "2":
                return ceShiYong_02[UnityEngine.Random.Range(0, ceShiYong_02.Length)];
            case "3":
                return ceShiYong_03[UnityEngine.Random.Range(0, ceShiYong_03.Length)];
            case "4":
                return ceShiYong_04[UnityEngine.Random.Range(0, ceShiYong_04.Length)];
            case "5":
                return ceShiYong_05[UnityEngine.Random.Range(0, ceShiYong_05.Length)];
            case "6":
                return ceShiYong_06[UnityEngine.Random.Range(0, ceShiYong_06.Length)];
            case "7":
                return ceShiYong_07[UnityEngine.Random.Range(0, ceShiYong_07.Length)];
            case "8":
                return ceShiYong_08[UnityEngine.Random.Range(0, ceShiYong_08.Length)];
            case "9":
                return ceShiYong_09[UnityEngine.Random.Range(0, ceShiYong_09.Length)];
            default:
                return string.Empty;
        }
    }
    private string GetString_w()
    {
        // Returns Unity's device identifier unchanged.
        return UnityEngine.SystemInfo.deviceUniqueIdentifier;
    }
    #endregion

    #region 存储
    public void LoadPlayerData()
    {
        // The mode is read from plain PlayerPrefs first, because it decides where every other
        // field comes from.
        dateLoadLeiXing = PlayerPrefs.GetString(dateLoadLeiXingKey, "0");

        // Only the exact string "1" selects ShuJuDate; any other stored value, including the "0"
        // default for a missing key, means ObscuredPrefs.
        bool switchLoad = DateLoadLeiXing;

        // The player name is always read from ObscuredPrefs, whatever the mode.
        playerName = ObscuredPrefs.GetString(nameKey, string.Empty);
        xianShiName = (switchLoad ? ShuJuDate.Instance.ZhuJiaoDate.PlayerName : ObscuredPrefs.GetString(xianShiNameKey, string.Empty));
        playerXingBie = (switchLoad ? ShuJuDate.Instance.ZhuJiaoDate.XiangBieID : ObscuredPrefs.GetInt(xingBieKey, 0));
        // Both branches are cast to uint and then back to int, so a stored int keeps its value in
        // this unchecked conversion.
        piFuXuanZe = (int)(switchLoad ? ShuJuDate.Instance.ZhuJiaoDate.PlayerPiFuXuanZeID : (uint)ObscuredPrefs.GetInt(piFuXuanZeKey, 0));
        playerID = (switchLoad ? ShuJuDate.Instance.TongJiDate.WeiYiMa : ObscuredPrefs.GetString(idKey, string.Empty));
        playerChenMiLevel = (int)(switchLoad ? ShuJuDate.Instance.TongJiDate.ChenMiLevel : (uint)ObscuredPrefs.GetInt(chenMiKey, 0));
    }
    #endregion

    /// <summary>
    /// 数据存储方式Key
    /// </summary>
    const string dateLoadLeiXingKey = "DateLoadLeiXingKey";

    /// <summary>
    ///  数据存储方式, 当前PlayerData方法的存储类型  |==| 0 使用ObscuredPrefs ，存储在本地 1 使用ShuJuDate，存储在服务器
    /// </summary>
    string dateLoadLeiXing = "0";
    /// <summary>
    /// 数据存储方式, 当前PlayerData方法的存储类型  |==| 返回：true 使用ShuJuDate，存储在服务器； false 使用ObscuredPrefs ，存储在本地 
    /// </summary>
    public bool DateLoadLeiXing { get { return dateLoadLeiXing == "1" ? true : false; } }
    /// <summary>
    /// 数据存储方式, 当前PlayerData方法的存储类型  |==| 存储类型 0 使用ObscuredPrefs ，存储在本地 1 使用ShuJuDate，存储在服务器
    /// </summary>
    public void SetDaTeLoadLeiXing(string s)
    {
        // Saved in plain PlayerPrefs; already loaded fields are not re-read until LoadPlayerData
        // runs again.
        dateLoadLeiXing = s;
        PlayerPrefs.SetString(dateLoadLeiXingKey, dateLoadLeiXing);
    }

    #region 单例模式
    private static PlayerData _instance;
    public static PlayerData GetInstance()
    {
        // Created on first call; LoadPlayerData must be called separately before the fields hold
        // saved values.
        if (_instance == null)
        {
            _instance = new PlayerData();
        }
        return _instance;
    }
    #endregion
}
