/*
 * Shows only the given panel from UIs, starting with the first; CloseUI hides this object and sets
 * time scale back to 1.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

	public GameObject[] UIs;

	public  void SetUI(GameObject g){
		for (int i = 0; i < UIs.Length; i++) {
			UIs [i].SetActive (UIs [i] == g);
		}
	}
	private void Start () {
		SetUI (UIs [0]);
	}


	public void CloseUI () {
		this.gameObject.SetActive (false);
		Time.timeScale = 1;
	}
}
