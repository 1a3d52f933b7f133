/*
 * Runs two detail panels that exclude each other: a text description and a skill list, shared by
 * the bestiary pages. Opening either panel hides the other. The public flags track which panel is
 * open, so a page can refill that panel when it switches entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class TuJianManager : MonoBehaviour {
    [SerializeField] private GameObject jieShaoUIGO;
    [SerializeField] private GameObject jiNengUIGO;
    [SerializeField] private Text jieShaoText;
    [SerializeField] private GameObject[] jiNengShuZuGO;
    [SerializeField] private UnityEngine.UI.Image[] jiNengIconImage;
    [SerializeField] private Text[] jiNengNameText;
    [SerializeField] private Text[] jiNengShuoMingText;
    public bool isOpenMiaoShuUI = false;
    public bool isOpenJiNengUI = false;
    void Start() {

    }
    public void OpenJieShaoUI(string neiRong) {
        if (jiNengUIGO.activeSelf) {
            jiNengUIGO.SetActive(false);
            isOpenJiNengUI = false;
        }
        jieShaoUIGO.SetActive(true);
        isOpenMiaoShuUI = true;
        jieShaoText.text = neiRong;
    }
    public void CloseJieShaoUI() {
        jieShaoUIGO.SetActive(false);
        isOpenMiaoShuUI = false;
    }
    public void OpenJiNengUI(JiNeng[] js) {
        if (jieShaoUIGO.activeSelf) {
            jieShaoUIGO.SetActive(false);
            isOpenMiaoShuUI = false;
        }
        jiNengUIGO.SetActive(true);
        isOpenJiNengUI = true;
        // All skill slots are hidden first, so slots beyond js.Length stay hidden. js must not be
        // longer than any slot array, or the indexing throws.
        for (int j = 0; j < jiNengShuZuGO.Length; j++) {
            jiNengShuZuGO[j].SetActive(false);
        }
        for (int i = 0; i < js.Length; i++) {
            jiNengShuZuGO[i].SetActive(true);
            // Each icon loads from Resources under JiNengSprites by the JiNeng value's string
            // form; names and descriptions come from GetJiNengXinXi.
            jiNengIconImage[i].sprite = Resources.Load<Sprite>("JiNengSprites/" + js[i]);
            jiNengNameText[i].text = GetJiNengXinXi.Instens().JiNengName(js[i]);
            jiNengShuoMingText[i].text = GetJiNengXinXi.Instens().JiNengMiaoShu(js[i]);
        }
    }
    public void CloseJiNengUI() {
        jiNengUIGO.SetActive(false);
        isOpenJiNengUI = false;
    }
}
