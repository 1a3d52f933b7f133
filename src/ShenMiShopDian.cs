/*
 * Shows the ShenMi shop entry only when GuanKaLevel is at least 50 and TimeGetter has a time other
 * than -1, and places it at the local position of one randomly chosen anchor.
 */
using UnityEngine;

public class ShenMiShopDian : MonoBehaviour {

    [SerializeField] RectTransform[] shenMiShopZuoBiao;
    [SerializeField] GameObject shenMiShopGO;

    void Start() {
        if (PlayerDataModel.GetInstance().GuanKaLevel > 49 && TimeGetter.Instance.Time != -1) {
            // The int overload of Random.Range excludes its upper bound, so the index runs from 0
            // to Length-1; an empty anchor array fails here.
            shenMiShopGO.GetComponent<RectTransform>().localPosition = shenMiShopZuoBiao[Random.Range(0, shenMiShopZuoBiao.Length)].localPosition;
            shenMiShopGO.SetActive(true);
        }
        else {
            shenMiShopGO.SetActive(false);
        }
    }
}
