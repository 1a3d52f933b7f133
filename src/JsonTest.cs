/*
 * Posts a form with userid and pwd fields when the button is clicked, and logs the reply.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.Networking;

public class JsonTest : MonoBehaviour
{
    public UnityEngine.UI.Button MyButton;
    string url = "http://www.studio.example/postTest.asp";
    
    void Start()
    {
        MyButton.onClick.AddListener(ShangChuan);
    }

    void ShangChuan()
    {
        StartCoroutine(PostTest());
    }
    IEnumerator PostTest()
    {
        string date = "123455";
        //*必须用WWWForm对象 将数据添加到缓冲区  
        WWWForm form = new WWWForm();
        form.AddField("userid", "ABC");
        form.AddField("pwd", date);
        // The using block disposes the request once the coroutine resumes and has logged the
        // result.
        using (UnityWebRequest uwr = UnityWebRequest.Post(url, form))
        {
            
            yield return uwr.SendWebRequest();
            if (uwr.isHttpError || uwr.isNetworkError)
            {
                Debug.Log("请求失败");
            }
            else
            {
                // Logs the piece between the first and second '#', e.g. a reply of ok#42#x logs
                // 42, so the reply has to contain a '#'.
                string str = uwr.downloadHandler.text.Split('#')[1];
                
                Debug.Log("成功" + str);
            }
        }
    }
}
