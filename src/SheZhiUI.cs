/*
 * Unity component that activates FLButton at start, counts myButton clicks, and offers OpenUI and
 * CloseUI to show or hide whatever object is passed in.
 */
using UnityEngine;
using UnityEngine.UI;

public class SheZhiUI : MonoBehaviour {
    public Button myButton;

    public GameObject FLButton;
    private int clickCiShu;

    private void Start() {
        if (FLButton != null) {
            FLButton.SetActive(true);
        }

        clickCiShu = 0;
        // The null checks let either reference stay unassigned in the Inspector.
        if (myButton != null) {
            myButton.onClick.AddListener(OnClick);
        }
    }

    private void OnClick() {
        ++clickCiShu;
    }

    public void OpenUI(GameObject g) {
        g.SetActive(true);
    }

    public void CloseUI(GameObject g) {
        g.SetActive(false);
    }
}
