// Stands in for the Unity engine's web layer: WWWForm, sent as application/x-www-form-urlencoded (UTF-8).
using System.Net;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly StringBuilder fields = new StringBuilder();
        public void AddField(string fieldName, string value)
        {
            if (fields.Length > 0) fields.Append('&');
            fields.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value ?? ""));
        }
        public byte[] data => Encoding.UTF8.GetBytes(fields.ToString());
    }
}
