/*
 * Loads a sensitive-word list from a JSON text asset on Awake and then checks the input field's
 * text against it through ShieldedWordData.
 */
using LitJson;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MinGanCiGuoLu : MonoBehaviour
{
    public TextAsset txt;
    public InputField inputField;

    /// <summary>
    /// Only element 0 of the parsed JSON is handed to ShieldedWordData, so the asset must hold its
    /// word data at that index.
    /// </summary>
    private void Awake()
    {
        // 敏感词
        JsonData jsonStr = JsonMapper.ToObject(txt.text);
        //单个敏感词检测
        ShieldedWordData.Instance().Check(jsonStr[0].ToString());
    }

    public bool PanDuanHeFa()
    {
        if (inputField.text != null)
        {
            // Passing true skips the special-character test, so only the word filter decides the
            // result.
            bool b = CheckStringValid(inputField.text, true);
            if (b)
            {
                return true;
            }
            return false;
        }
        else
        {
            return false;
        }
    }




    // 判断是否包含特殊字符
    public static bool CheckStringValid(string value, bool ignoreSpecialCharac = false)
    {
        if (!ignoreSpecialCharac && ValidCheckSpecialChara(value))
        {
            return false;
        }
        // A false result from isWord rejects the text whatever the special-character outcome.
        if (!ShieldedWordData.Instance().isWord(value))
        {
            return false;
        }
        return true;
    }

    public static bool ValidCheckSpecialChara(string value)
    {
        // One occurrence of any of these characters, such as a single comma, marks the value as
        // containing special characters.
        var specialCharacters = "\"'{}[]:,!@#$%^&*";
        foreach (var item in specialCharacters)
        {
            if (value.Contains(item))
                return true;
        }
        return false;
    }
}
