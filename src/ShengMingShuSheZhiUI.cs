using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Closes the settings panel by hiding the object this button sits on.
/// </summary>
public class ShengMingShuSheZhiUI : MonoBehaviour
{
    private Button myButton;
    // Start is called before the first frame update
    void Start()
    {
        myButton = GetComponent<Button>();
        myButton.onClick.AddListener(CloseUI);
    }

   private void CloseUI()
    {
        this.gameObject.SetActive(false);
    }
}
