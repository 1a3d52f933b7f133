/*
 * Sends a blocking HTTP POST from Awake and logs the reply as an error message. GetResponseData
 * writes the UTF-8 body, waits for the response and returns its text. On a WebException it instead
 * returns the error body or message prefixed with H. Its finally block closes the streams and
 * response and aborts the request, which are all kept in instance fields.
 */
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using UnityEngine;

public class ReadJsondata : MonoBehaviour
{
    HttpWebRequest request;
    Stream reqstream;
    HttpWebResponse response;
    Stream streamReceive;

    string json;
    string JsonPath;


    void Awake()
    {
        SendDataToService();
    }
    /// <summary>
    /// 发送网络请求并获取返回值
    /// </summary>
    public void SendDataToService()
    {
        //第二步写需要访问的URL
        string Url = "协商好的Url地址" + json;
        //第三步发送网络请求并接受返回值
        string ReturnDate = GetResponseData(json, Url);
        //第四步打印获得的返回值
        UnityEngine.Debug.LogError(ReturnDate.ToString());
    }
    /// <summary>
    /// Blocks the caller until the response has been read or the request fails; other exception
    /// types than WebException leave this method.
    /// </summary>
    public string GetResponseData(string JSONData, string Url)
    {
        try
        {
            Encoding encoding = Encoding.UTF8;//根据网站的编码自定义

            // A null body is sent as zero bytes; Content-Length is the UTF-8 byte count, e.g. 3
            // for a=1.
            byte[] buffer = Encoding.UTF8.GetBytes(JSONData ?? string.Empty);

            request = (HttpWebRequest)WebRequest.Create(Url);


            request.Method = "POST";
            request.KeepAlive = true;
            request.ContentLength = buffer.Length;
            request.ContentType = "application/x-www-form-urlencoded";

            reqstream = request.GetRequestStream();
            reqstream.Write(buffer, 0, buffer.Length);
            reqstream.Close();

            request.Timeout = 90000;
            request.Headers.Set("paramaters", "no-cache");

            // GetResponse throws WebException for error status codes as well as for network
            // failures, so both end in the catch below.
            response = (HttpWebResponse)request.GetResponse();
            streamReceive = response.GetResponseStream();

            StreamReader streamReader = new StreamReader(streamReceive, encoding);

            // This local hides the json field, which keeps its value.
            string json = streamReader.ReadToEnd();

            streamReceive.Close();
            streamReader.Dispose();

            return json;
        }
        catch (WebException WebReException)
        {
            // On error, the body of the error reply is returned with an "H" prefix. With no
            // Response, as on network failure, the exception message is returned instead.
            WebResponse errorResponse = WebReException.Response;
            if (errorResponse == null) return "H" + WebReException.Message;
            using (StreamReader errorReader = new StreamReader(errorResponse.GetResponseStream(), Encoding.UTF8))
            {
                string errorText = errorReader.ReadToEnd();
                return "H" + errorText;
            }
        }
        finally
        {
            // Runs whether the call returned the body, returned an H string or threw, closing
            // whatever the fields still hold.
            if (reqstream != null) reqstream.Close();
            if (streamReceive != null) streamReceive.Close();
            if (response != null) response.Close();
            if (request != null) request.Abort();
        }
    }
}
