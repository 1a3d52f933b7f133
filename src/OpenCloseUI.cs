/*
 * Closing restores normal game speed (timeScale 1) and hides this panel's object.
 */
using UnityEngine;

public class OpenCloseUI : MonoBehaviour {

    public void CloseUI()
    {
        Time.timeScale = 1;
        this.gameObject.SetActive(false);
    }
}
