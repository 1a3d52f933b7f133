/*
 * Skill button for one ShenQi. Each frame it reads that ShenQi's level from ZhuangBeiPool and
 * shows the JieSuo_Text child while the skill is still locked. A click opens a tooltip through
 * XuanZeGuanKa with the serialized name, sprite, description and unlock condition.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShenQiJiNengButton : MonoBehaviour {

    ShenQi shenQi;
    public int shenQiId;
    public int jiNengID;
    int shenQiLevel;
    GameObject jieSuoTextGO;

    public string jiNengName;
    public Sprite jiNengSprite;
    public string jiNengMiaoShu;
    public int jieSuoTiaoJian;

    Button myButton;

    void OnEnable() {
        // Init must run first, because the level read and the lock check use the ShenQi and the
        // child it finds.
        Init();
        GetShenQiLevel();
        IsJieSuo();

        myButton.onClick.AddListener(OpenTiShi);
    }

    void Init() {
        jieSuoTextGO = gameObject.transform.Find("JieSuo_Text").gameObject;
        myButton = gameObject.GetComponent<Button>();
        // shenQiId is 1-based: ID 1 reads ShenQi[0].
        shenQi = ZhuangBeiPool.Instens.ShenQi[shenQiId - 1];
    }

    void GetShenQiLevel() {
        shenQiLevel = shenQi.ShenQiLevel;
    }

    void IsJieSuo() {
        // Skills 1, 2 and 3 unlock at ShenQi level 1, 5 and 10; for example, at level 4 skill 2
        // still shows the lock text, and other IDs leave the text unchanged.
        switch (jiNengID) {
            case 1:
                if (shenQiLevel >= 1) {
                    jieSuoTextGO.SetActive(false);
                }
                else {
                    jieSuoTextGO.SetActive(true);
                }
                break;
            case 2:
                if (shenQiLevel >= 5) {
                    jieSuoTextGO.SetActive(false);
                }
                else {
                    jieSuoTextGO.SetActive(true);
                }
                break;
            case 3:
                if (shenQiLevel >= 10) {
                    jieSuoTextGO.SetActive(false);
                }
                else {
                    jieSuoTextGO.SetActive(true);
                }
                break;
            default:
                break;
        }
    }

    public void OpenTiShi() {
        XuanZeGuanKa.Instens.OpenShenQiTiShi(jiNengSprite, jiNengName, jiNengMiaoShu, jieSuoTiaoJian);
    }

    void CloseTiShi() {

    }

    /// <summary>
    /// Polled every frame so the lock text follows level changes made elsewhere while the button is
    /// enabled.
    /// </summary>
    void Update() {
        GetShenQiLevel();
        IsJieSuo();
    }
}
