/*
 * Drives a login panel and, through the ZhuCeUI subclass, a registration panel that shares its
 * input fields, captcha fetch and server request. Start wires the buttons and fills in saved
 * credentials. Start and OnEnable both fetch a captcha from the server and tick the agreement
 * toggle. The submit button runs OnClickButton, which checks the fields locally and then starts
 * GetYongHuQingQiu with a request ID: "100" for login, "0" for registration. The response text is
 * matched against fixed codes, and on success the credentials are saved through ShuJuDate and
 * ChuangJian.DengLuChengGong is called.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

//登陆界面
public class DengLuUI : MonoBehaviour
{
    /// <summary>
    /// Receives the DengLuChengGong call once the server reports a successful login or
    /// registration.
    /// </summary>
    public ChuangJianPlayer ChuangJian;

    public InputField ZhangHaoIF;//账号
    public InputField MiMaIF;//密码
    public Button XianShiMiMaButton;//显示或者隐藏密码按钮
    public Toggle JiZhuMiMa;//记住密码按钮
    public InputField YanZhengMaIF;//验证码
    public Toggle YongHuXieYi;//用户协议
    public Button ChaKanXieYiButton;//查看用户协议
    public Button MyButton;//登录按钮
    public Button ShuaXinButton;//刷新验证码
    public Text YanZhengMaText;//验证码文本
    /// <summary>
    /// Captcha text from the last download. It is cleared at the start of each fetch, so a failed
    /// fetch leaves it empty. It is never compared with the typed captcha; that value goes to the
    /// server instead.
    /// </summary>
    protected string yanZhengMaStr;//验证码字符串

    //按钮功能
    protected virtual void OnClickButton()
    {
        //如果验证码不为空
 
            if (YanZhengMaIF.text != string.Empty)
        {
            //如果勾选用户协议，才可以进行操作
            if (YongHuXieYi.isOn)
            {
                // Checks run in a fixed order: captcha, then agreement, then account and password.
                // Only the first failing check shows its message.
                if (ZhangHaoIF.text == string.Empty || MiMaIF.text == string.Empty)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("请输入账户和密码");
                }
                else
                {
                    // Login sends request ID "100", while the registration subclass sends "0". The
                    // server answers each with its own set of codes.
                    StartCoroutine(GetYongHuQingQiu("100", ZhangHaoIF.text, MiMaIF.text, YanZhengMaIF.text));
                }
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("请阅读并同意《用户协议》，才可以继续游戏");
            }
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("请输入验证码！");
        }



    }

    //刷新验证码    
    protected void ShuaXinYanZhengMa()
    {
        StartCoroutine(GetYanZhengMa());
    }

    //可视化隐藏密码
    protected void XianShiYinCangMiMa()
    {
        // The button only switches between Password and Standard. Any other content type set in
        // the editor is left as it is.
        if (MiMaIF.contentType == InputField.ContentType.Password)
        {
            MiMaIF.contentType = InputField.ContentType.Standard;
        }
        else if (MiMaIF.contentType == InputField.ContentType.Standard)
        {
            MiMaIF.contentType = InputField.ContentType.Password;
        }
        MiMaIF.Select();
    }

    //查看用户协议  
    protected void ChaKanYongHuXieYi()
    {
        Application.OpenURL("http://www.game-studio.example/agreement.html");
    }

    // Start is called before the first frame update
    protected virtual void Start()
    {
        //读取保存的账号密码  
        if (JiZhuMiMa != null)
        {
            // A saved account always fills the field. The saved password is restored only when the
            // remember toggle is on. The whole block is skipped when no remember toggle is
            // assigned, so that panel starts empty.
            if (ShuJuDate.Instance.PlayerZhangHao != string.Empty)
            {
                ZhangHaoIF.text = ShuJuDate.Instance.PlayerZhangHao;
            }
            if (ShuJuDate.Instance.PlayerMiMa != string.Empty && JiZhuMiMa.isOn)
            {
                MiMaIF.text = ShuJuDate.Instance.PlayerMiMa;
            }
        }

        // Listeners are added in Start, so each is attached once for the component's lifetime,
        // while OnEnable runs on every activation.
        XianShiMiMaButton.onClick.AddListener(XianShiYinCangMiMa);

        ShuaXinButton.onClick.AddListener(ShuaXinYanZhengMa);

        //添加启动
        MyButton.onClick.AddListener(OnClickButton);

        ChaKanXieYiButton.onClick.AddListener(ChaKanYongHuXieYi);

        //获取验证码
        StartCoroutine(GetYanZhengMa());

        YongHuXieYi.isOn = true;
    }
    protected void OnEnable()
    {
        // Each time the panel is shown again, a new captcha is requested, so a reopened panel does
        // not keep an earlier code.
        StartCoroutine(GetYanZhengMa());
        // The agreement toggle is forced on at every activation, whatever the user left it as.
        YongHuXieYi.isOn = true;
    }
    //刷新验证码
    protected IEnumerator GetYanZhengMa()
    {
        // Placeholder text shown while the request is pending.
        YanZhengMaText.text = "获取中...";
        yanZhengMaStr = string.Empty;

        //发送网址
        string url = "http://www.game-studio.example/yanZhengMa.asp";
        UnityWebRequest uwr = UnityWebRequest.Get(url);

        yield return uwr.SendWebRequest();

        // Either an HTTP error status or a network failure counts as failure. In that case the
        // failure text is shown and yanZhengMaStr stays empty.
        if (uwr.isHttpError || uwr.isNetworkError)
        {
            YanZhengMaText.text = "获取失败";
        }
        else
        {
            // The response body is displayed verbatim as the captcha.
            yanZhengMaStr = uwr.downloadHandler.text;
            YanZhengMaText.text = yanZhengMaStr;
        }

    }

    //用户请求按钮  
    protected IEnumerator GetYongHuQingQiu(string qingQiuID, string playerID, string playerMiMa, string yanZhengMa)
    {
        // Disabled for the length of the request so that repeated clicks cannot start overlapping
        // posts. Both the failure branch and the end of the success branch turn it back on.
        MyButton.interactable = false;

        //发送网址
        string url = "http://www.game-studio.example/qingQiu.asp";
        // Posted as form fields: request ID, account, password and the typed captcha.
        WWWForm form = new WWWForm();
        //请求ID  
        form.AddField("qingQiuID", qingQiuID);
        //账号密码  
        form.AddField("playerID", playerID);
        form.AddField("playerMiMa", playerMiMa);
        //验证码  
        form.AddField("yanZhengMa", yanZhengMa);

        UnityWebRequest uwr = UnityWebRequest.Post(url, form);

        yield return uwr.SendWebRequest();

        if (uwr.isHttpError || uwr.isNetworkError)
        {
            MyButton.interactable = true;
            TiShiManager.Instens.SetCuoWuTiShi("服务器连接失败！");
        }
        else
        {
            string tarStr = uwr.downloadHandler.text;
            Debug.Log("服务器返回结果：" + tarStr);
            // "-1", "0", "1" and "2" answer a registration request, and "000", "111", "222" and
            // "333" answer a login. Any other body, including an empty one, falls to default. For
            // example, a login with a wrong captcha returns "000".
            switch (tarStr)
            {
                case "-1":
                    TiShiManager.Instens.SetCuoWuTiShi("请正确填写账号密码！");
                    break;

                case "0":
                    TiShiManager.Instens.SetCuoWuTiShi("验证码不正确，请刷新验证码！");
                    break;

                case "1":
                    //注册成功
                    TiShiManager.Instens.SetTiShi("注册成功，开始游戏～");
                    // Saves what the input fields hold when the response arrives, not the
                    // arguments that were posted.
                    ShuJuDate.Instance.SetZhangHao(ZhangHaoIF.text, MiMaIF.text);
                    ChuangJian.DengLuChengGong();
                    break;

                case "2":
                    TiShiManager.Instens.SetCuoWuTiShi("该账号已存在！");
                    break;

                //登录  
                case "000":
                    TiShiManager.Instens.SetCuoWuTiShi("验证码不正确，请刷新验证码！");
                    break;

                case "111":
                    //登录成功  
                    TiShiManager.Instens.SetTiShi("登陆成功，开始游戏～");
                    ShuJuDate.Instance.SetZhangHao(ZhangHaoIF.text, MiMaIF.text);
                    ChuangJian.DengLuChengGong();
                    break;

                case "222":
                    TiShiManager.Instens.SetCuoWuTiShi("账号或者密码不正确！");
                    break;

                case "333":
                    TiShiManager.Instens.SetCuoWuTiShi("账号或者密码不正确！");
                    break;

                default:
                    TiShiManager.Instens.SetCuoWuTiShi("错误！！");
                    break;
            }
            MyButton.interactable = true;
        }
    }

}


//注册界面  
public class ZhuCeUI : DengLuUI
{
    /// <summary>
    /// Registration panel. It reuses the base fields and request, adds a confirm-password field
    /// with its own show/hide button, and replaces the submit checks.
    /// </summary>
    public InputField QueRenMiMaIF;//确认密码
    public Button XianShiQueRenMiMaButton;//显示或者隐藏确认密码按钮

    //按钮功能
    protected override void OnClickButton()
    {
        //如果验证码不为空
        if (YanZhengMaIF.text != string.Empty)
        {
            //如果勾选用户协议，才可以进行操作
            if (YongHuXieYi.isOn)
            {
                if (ZhangHaoIF.text == string.Empty || MiMaIF.text == string.Empty || QueRenMiMaIF.text == string.Empty)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("请输入账户和密码");
                }
                else if (ZhangHaoIF.text.IndexOf(" ") >= 0 || MiMaIF.text.IndexOf(" ") >= 0 || QueRenMiMaIF.text.IndexOf(" ") >= 0)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("账号或者密码中有空格");
                }
                else if (ZhangHaoIF.text.IndexOf("@") >= 0 && ZhangHaoIF.text.IndexOf(".com") >= 0)
                {
                    //判断密码和确认密码是否相同  
                    if (MiMaIF.text != QueRenMiMaIF.text)
                    {
                        TiShiManager.Instens.SetCuoWuTiShi("密码于确认密码不一致！");
                    }
                    else
                    {
                        // Both bounds are inclusive, so 6 and 15 characters pass and 16 fails.
                        if (MiMaIF.text.Length>=6 && MiMaIF.text.Length<=15)
                        {
                                //判断密码是否包含特殊字符  
                                bool tar = !ValidCheckSpecialChara(MiMaIF.text);
                                // tar is true when the password holds none of the listed special
                                // characters.
                                if (tar)
                                {
                                    //如果正确，则验证  
                                    StartCoroutine(GetYongHuQingQiu("0", ZhangHaoIF.text, MiMaIF.text, YanZhengMaIF.text));
                                }
                                else
                                {
                                    TiShiManager.Instens.SetCuoWuTiShi("密码中不可包含特殊字符！");
                                }
                        }
                        else
                        {
                            TiShiManager.Instens.SetCuoWuTiShi("您的密码不规范，请设置6～15位密码");
                        }
                       
                    }
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("请设置您的邮箱为账号，方便密码找回！");
                }
               
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("请阅读并同意《用户协议》，才可以继续游戏");
            }
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("请输入验证码！");
        }
    }

    //可视化隐藏确认密码
    protected void XianShiYinCangQueRenMiMa()
    {
        if (QueRenMiMaIF.contentType == InputField.ContentType.Password)
        {
            QueRenMiMaIF.contentType = InputField.ContentType.Standard;
        }
        else if (QueRenMiMaIF.contentType == InputField.ContentType.Standard)
        {
            QueRenMiMaIF.contentType = InputField.ContentType.Password;
        }
        QueRenMiMaIF.Select();
    }

    // Start is called before the first frame update
    protected override void Start()
    {
        // base.Start runs first so the shared wiring, saved credentials and captcha fetch happen
        // before the confirm-password button is hooked up.
        base.Start();

        XianShiQueRenMiMaButton.onClick.AddListener(XianShiYinCangQueRenMiMa);

    }

    //判断密码的规范 
    public bool ValidCheckSpecialChara(string value)
    {
        // Returns true as soon as any listed character occurs in value, and false for an empty
        // string. It is applied only to the password, so the "@" that an account requires is not
        // affected.
        char[] SpecialCharacter = new char[]{'"','\'','{','}','[',']',':',',','!','@','#','$','%','^','&','*'};

        for (int i = 0; i < SpecialCharacter.Length; i++)
        {
            //如果包含特殊值，则执行  
            if (value.Contains(SpecialCharacter[i]))
            {
                return true;
            }
        }

        return false;
    }

}
