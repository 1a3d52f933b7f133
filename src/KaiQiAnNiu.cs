/*
 * On Start, shows KaiQiObject only when the stage level is strictly above KaiQiTiaoJian; the check
 * is not repeated afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class KaiQiAnNiu : MonoBehaviour {
    [SerializeField]
    private int KaiQiTiaoJian;
    public GameObject KaiQiObject;
	// Use this for initialization
	void Start () {
        KaiQiObject.SetActive(PlayerDataModel.GetInstance().GuanKaLevel > KaiQiTiaoJian);
	}
}
