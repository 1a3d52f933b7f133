/*
 * Runs a gift-code panel. When the player submits the input field's text, codes of 1 to 6
 * characters go to LiBaoPool for matching. Codes of 32 or more characters are hex-encoded DES
 * ciphertext holding a millisecond timestamp and a reward number, and they are accepted only after
 * Start's web request has set isDuiHuan. A decrypted long code must be at most 60000 ms old by
 * TimeGetter's Time and must differ from the last long code saved under "DuiHuanMaKey". After F_ID
 * is subtracted, its number picks a reward in DuiHuanChengGong. OnEnable reloads that saved code
 * and clears the field each time the panel opens.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Networking;

public class DuiHuanLiBao : MonoBehaviour
{
    [SerializeField]
    InputField inputField;

    /// <summary>
    /// Copy of the input text taken at each submission. IsDuiHuan compares against it, so it must
    /// be set before that check runs.
    /// </summary>
    string shuRuString;

    /// <summary>
    /// Stays false until GetIsDuiHuan gets a successful reply whose body is exactly "0". While it
    /// is false, every input of 7 or more characters falls to the generic error prompt.
    /// </summary>
    bool isDuiHuan;

    /// <summary>
    /// The last long code redeemed, persisted under "DuiHuanMaKey". It is empty when nothing has
    /// been saved.
    /// </summary>
    string duiHuanMa;

    private void OnEnable()
    {
        // Called each time the panel becomes active, before the saved code is read.
        LiBaoPool.Instens.GetWangLuoLiBao();

        if (ES2.Exists("DuiHuanMaKey"))
        {
            duiHuanMa = ES2.Load<string>("DuiHuanMaKey");
        }
        else
        {
            duiHuanMa = string.Empty;
        }

        inputField.text = string.Empty;
    }

    public void LingQuLiBao()
    {
        // A Time of -1 means TimeGetter has no time. Nothing is attempted then, since the expiry
        // check below depends on it.
        if (TimeGetter.Instance.Time == -1)
        {
            TiShiManager.Instens.SetCuoWuTiShi("请连接网络！");
            return;
        }

        shuRuString = inputField.text;
        // Routing by length: 1 to 6 characters go to the pool, 32 or more go to decryption when
        // isDuiHuan is set, and 0 prompts for input. Everything else is rejected as a wrong code,
        // which covers 7 to 31 characters, and 32 or more while isDuiHuan is false.
        if (shuRuString.Length > 0 && shuRuString.Length < 7)
        {
            LiBaoPool.Instens.DuiHuanLiBao(shuRuString);
        }
        else if (shuRuString.Length >= 32 && isDuiHuan)
        {
            // Any exception from DesDecrypt, such as non-hex characters or padding that does not
            // check out, becomes an error prompt instead of escaping.
            try
            {
                string dd = DesDecrypt(shuRuString, TimeGetter.Instance.PoJieSiQuanJia);
            }
            catch (Exception e)
            {
                TiShiManager.Instens.SetCuoWuTiShi("礼包码错误！");
                Debug.Log(e);
                return;
            }

            string n = DesDecrypt(shuRuString, TimeGetter.Instance.PoJieSiQuanJia);
            // The plaintext is 13 timestamp digits followed by the reward number, so anything
            // shorter than 15 characters is rejected.
            if (n.Length >= 15)
            {
                long time = Convert.ToInt64(n.Substring(0, 13));
                // A code stamped T is accepted while TimeGetter's Time is at most T + 60000. For
                // example, T = 1000 still passes at 61000 but fails at 61001.
                if (time + 60000 < TimeGetter.Instance.Time)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("兑换码已过期！");
                    return;
                }
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("兑换码错误！");
                return;
            }

            // Only the single most recently redeemed long code is stored, so this rejects an exact
            // repeat of that code.
            if (IsDuiHuan())
            {
                TiShiManager.Instens.SetCuoWuTiShi("已经兑换过了！");
                return;
            }

            // Example: the digits after position 13 are "1035" and F_ID is 1000, so 1035 - 1000 =
            // 35 selects case 35 below.
            int duiHuanID = Convert.ToInt32(n.Substring(13, n.Length - 13));

            DuiHuanChengGong(duiHuanID - PlayerDataModel.GetInstance().F_ID);

            // Recorded only after the reward has been granted. The ES2 save makes the repeat check
            // hold across restarts.
            duiHuanMa = shuRuString;

            ES2.Save(duiHuanMa, "DuiHuanMaKey");
        }
        else if (shuRuString.Length == 0)
        {
            TiShiManager.Instens.SetCuoWuTiShi("请输入礼包码！");
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("礼包码错误！");
        }
    }
    /// <summary>
    /// Maps a reward number to a grant. The numbers have gaps (48, 56 to 60, 66 to 70, 80 to 83),
    /// and any value outside the listed cases loads the "Level_ZuoBi" scene instead. That includes
    /// a code whose number was built for a different F_ID.
    /// </summary>
    void DuiHuanChengGong(int a)
    {
        switch (a)
        {
            case 30:
                XuanZeGuanKa.Instens.JingYan();
                break;
            case 31:
                XuanZeGuanKa.Instens.zhiFuChengGong01();
                break;
            case 32:
                XuanZeGuanKa.Instens.zhiFuChengGong02();
                break;
            case 33:
                XuanZeGuanKa.Instens.zhiFuChengGong03();
                break;
            case 34:
                XuanZeGuanKa.Instens.zhiFuChengGong04();
                break;
            case 35:
                XuanZeGuanKa.Instens.zhiFuChengGong05();
                break;
            case 36:
                XuanZeGuanKa.Instens.zhiFuChengGong06();
                break;
            case 37:
                XuanZeGuanKa.Instens.zhiFuShiJieShu();
                break;
            case 38:
                XuanZeGuanKa.Instens.zhiFuHuangJinShu();
                break;
            case 39:
                XuanZeGuanKa.Instens.TongGuan();
                break;
            case 40:
                XuanZeGuanKa.Instens.JinHuaShi_Shui(10);
                break;
            case 41:
                XuanZeGuanKa.Instens.JinHuaShi_Huo(10);
                break;
            case 42:
                XuanZeGuanKa.Instens.JinHuaShi_Feng(10);
                break;
            case 43:
                XuanZeGuanKa.Instens.JinHuaShi_Di(10);
                break;
            case 44:
                XuanZeGuanKa.Instens.JinHuaShi_Guang(10);
                break;
            case 45:
                XuanZeGuanKa.Instens.JinHuaShi_An(10);
                break;
            case 46:
                XuanZeGuanKa.Instens.SuiJiChongWu(50);
                break;
            case 47:
                XuanZeGuanKa.Instens.SuiJiChongWu(100);
                break;
            case 49:
                XuanZeGuanKa.Instens.SuiJiXianLiangChongWu();
                break;
            case 50:
                XuanZeGuanKa.Instens.JinHuaShi_Shui(50);
                break;
            case 51:
                XuanZeGuanKa.Instens.JinHuaShi_Huo(50);
                break;
            case 52:
                XuanZeGuanKa.Instens.JinHuaShi_Feng(50);
                break;
            case 53:
                XuanZeGuanKa.Instens.JinHuaShi_Di(50);
                break;
            case 54:
                XuanZeGuanKa.Instens.JinHuaShi_Guang(50);
                break;
            case 55:
                XuanZeGuanKa.Instens.JinHuaShi_An(50);
                break;
            case 61:
                ShenQiBaoShiDateModel.Instens.BaoShiMiMi();
                break;
            case 62:
                // Cases 62 and 63 differ only in ZhiDingBaoShi's first argument. The built gem is
                // added, and its name is shown in the prompt.
                ShenQiBaoShiClass bao = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(0, 6, BaoShiXiYouDu.ChuanShuo);
                ShenQiBaoShiDateModel.Instens.AddBaoShi(bao);
                TiShiManager.Instens.SetTiShi("获得 " + ShenQiBaoShiDateModel.Instens.GetBaoShiName(bao));
                break;
            case 63:
                ShenQiBaoShiClass baos = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(5, 6, BaoShiXiYouDu.ChuanShuo);
                ShenQiBaoShiDateModel.Instens.AddBaoShi(baos);
                TiShiManager.Instens.SetTiShi("获得 " + ShenQiBaoShiDateModel.Instens.GetBaoShiName(baos));
                break;
            case 64:
                // Cases 64 and 65 repeat case 61's single BaoShiMiMi call 10 and 100 times.
                for (int i = 0; i < 10; i++)
                {
                    ShenQiBaoShiDateModel.Instens.BaoShiMiMi();
                }
                break;
            case 65:
                for (int i = 0; i < 100; i++)
                {
                    ShenQiBaoShiDateModel.Instens.BaoShiMiMi();
                }
                break;
            case 71:
                XuanZeGuanKa.Instens.MiMiDaiMa(199);
                break;
            case 72:
                XuanZeGuanKa.Instens.MiMiDaiMa(299);
                break;
            case 73:
                XuanZeGuanKa.Instens.ZhuangBeiMiMi(100);
                break;
            case 74:
                XuanZeGuanKa.Instens.ZhuangBeiMiMi(200);
                break;
            // The braces give each case its own scope, so a02 can be redeclared with a different
            // type (long, int, ulong) in each case.
            case 75:
                {
                    long a02 = 5000000;
                    ShengChanDataModel.GetInstance().AddMuCaiShuLiang(a02);
                    ShengChanDataModel.GetInstance().AddKuangShiShuLiang(a02);
                    // The same 5000000 is added to both resources and shown once through
                    // HumanReadableByteCount.
                    TiShiManager.Instens.SetTiShi("资源+" + PlayerDataModel.HumanReadableByteCount(a02));
                }
                break;
            case 76:
                {
                    int a02 = 50;
                    PlayerDataModel.GetInstance().AddOuQiShu(a02);
                    TiShiManager.Instens.SetTiShi("获得 欧气+50");
                }
                break;
            case 77:
                {
                    int a02 = 50;
                    PlayerDataModel.GetInstance().AddFeiQiShu(a02);
                    TiShiManager.Instens.SetTiShi("获得 非气+50");
                }
                break;
            case 78:
                {
                    ulong a02 = 100000;
                    ShenQiBaoShiDateModel.Instens.AddBaoShiSuiPian(a02);
                }
                break;
            case 79:
                {
                    long a02 = 5000;
                    MoShiKuManager.Instens.AddMoShiShuLiang(a02);
                }
                break;
            case 84:
                XuanZeGuanKa.Instens.TeShuChongWu(71);
                break;
            case 85:
                XuanZeGuanKa.Instens.TeShuChongWu(68);
                break;
            case 86:
                XuanZeGuanKa.Instens.TeShuChongWu(69);
                break;
            case 87:
                XuanZeGuanKa.Instens.TeShuChongWu(76);
                break;
            case 88:
                XuanZeGuanKa.Instens.TeShuChongWu(78);
                break;

            default:
                SceneManager.LoadScene("Level_ZuoBi");
                break;
        }
    }

    /// <summary>
    /// Plain string equality with the stored code. An empty stored code cannot match here, since
    /// this path needs 32 or more characters.
    /// </summary>
    private bool IsDuiHuan()
    {
        if (duiHuanMa == shuRuString)
            return true;
        return false;
    }

    /// <summary>
    /// Turns each pair of hex characters into one byte (64 characters give 32 bytes), and integer
    /// division drops an odd trailing character. It then DES-decrypts with sKey's ASCII bytes as
    /// both key and IV, using the provider's default CBC mode and PKCS7 padding, and reads the
    /// result as UTF-8. DES needs an 8-byte key, so sKey must be 8 ASCII characters.
    /// </summary>
    private String DesDecrypt(String DecryptText, String sKey)
    {
        DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
        //定义字节数组，用来存储要解密的字符串  
        Byte[] inputByteArray = new Byte[DecryptText.Length / 2];
        //将要解密字符串中的每2位转换为字节数组  
        for (int x = 0; x < DecryptText.Length / 2; x++)
        {
            int i = (Convert.ToInt32(DecryptText.Substring(x * 2, 2), 16));
            inputByteArray[x] = (Byte)i;
        }
        //建立加密对象的密钥和偏移量，此值重要，不能修改  
        DES.Key = Encoding.ASCII.GetBytes(sKey);
        DES.IV = Encoding.ASCII.GetBytes(sKey);
        MemoryStream ms = new MemoryStream();
        CryptoStream cs = new CryptoStream(ms, DES.CreateDecryptor(), CryptoStreamMode.Write);
        cs.Write(inputByteArray, 0, inputByteArray.Length);
        // FlushFinalBlock processes the last block and removes its padding. Without it, the final
        // block would be missing from ms.
        cs.FlushFinalBlock();
        return System.Text.Encoding.UTF8.GetString(ms.ToArray());
    }

    void Start()
    {
        StartCoroutine(GetIsDuiHuan());
    }

    /// <summary>
    /// Runs once from Start with no retry. A failed request leaves long codes disabled for this
    /// component's lifetime.
    /// </summary>
    IEnumerator GetIsDuiHuan()
    {
        UnityWebRequest uwr = UnityWebRequest.Get("https://switches.example/TapDemons/PanDuan/DuiHuan");

        yield return uwr.SendWebRequest();

        // Either error flag counts as failure and keeps long codes disabled.
        if (uwr.isHttpError || uwr.isNetworkError)
        {
            isDuiHuan = false;
        }
        else
        {
            if (uwr.downloadHandler.text == "0")
            {
                isDuiHuan = true;
            }
            else
            {
                isDuiHuan = false;
            }
        }
    }
}
