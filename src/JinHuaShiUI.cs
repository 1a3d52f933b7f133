using UnityEngine;
using UnityEngine.UI;
public class JinHuaShiUI : MonoBehaviour {

    public ShuXing shuXing;
    public Text jinHuaShiText;

    // Update is called once per frame
    void Update()
    {
        // Polled every frame, so the count tracks any change without events.
        jinHuaShiText.text = PlayerDataModel.GetInstance().JinHuaShi(shuXing).ToString();

    }
}
