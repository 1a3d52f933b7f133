/*
 * Sets three menu objects visible once at Start: ZiYuanButtonGO past GuanKaLevel 10,
 * ChongWuButtonGO past 49 when YiYouShuLiang is positive, and the shop hint while IsHuoDong()
 * returns true.
 */
using UnityEngine;

public class CaiDanButtonManager : MonoBehaviour {

    public GameObject ZiYuanButtonGO;
    public GameObject ChongWuButtonGO;
    public GameObject ShopHuoDongTiShiGO;

	void Start () {
        ZiYuanButtonGO.SetActive(PlayerDataModel.GetInstance().GuanKaLevel > 10);
        ChongWuButtonGO.SetActive(PlayerDataModel.GetInstance().GuanKaLevel > 49 && ChongWuPool.Instens.YiYouShuLiang>0);
        ShopHuoDongTiShiGO.SetActive(NeiGouManager.Instance.IsHuoDong());
	}
}
