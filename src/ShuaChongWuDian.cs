/*
 * Moves the caoCong object to a random point from chongWuShuaXinDi or hides it, based on
 * ChongWuPool's ZhuaCiShu and KeZhuaChongWu and the player's GuanKaLevel; Start also loads the
 * Level_ZuoBi scene once ZhuaCiShu exceeds 35.
 */
using UnityEngine;

public class ShuaChongWuDian : MonoBehaviour {
    public static ShuaChongWuDian Instens { get; private set; }
    [SerializeField] private RectTransform[] chongWuShuaXinDi;
    [SerializeField] private GameObject caoCong;
    void Awake() {
        Instens = this;
    }
    void Start() {
        if (ChongWuPool.Instens.ZhuaCiShu > 0) {
            Instens.SuiJiDiDian();
        }
        if (ChongWuPool.Instens.ZhuaCiShu > 35) {
            Application.LoadLevel("Level_ZuoBi");
        }
    }
    /// <summary>
    /// This does nothing unless GuanKaLevel is above 49. chongWuShuaXinDi must hold at least one
    /// point, because integer Random.Range excludes its upper bound.
    /// </summary>
    public void SuiJiDiDian() {
        if (PlayerDataModel.GetInstance().GuanKaLevel > 49) {
            if (ChongWuPool.Instens.ZhuaCiShu <= 0 || ChongWuPool.Instens.KeZhuaChongWu.Count == 0) {
                caoCong.SetActive(false);

            } else {
                caoCong.GetComponent<RectTransform>().localPosition = chongWuShuaXinDi[Random.Range(0, chongWuShuaXinDi.Length)].localPosition;
                caoCong.SetActive(true);
            }
        }
    }
}
