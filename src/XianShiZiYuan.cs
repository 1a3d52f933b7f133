/*
 * Every frame, refreshes one Text with the counter chosen by ID, read from the PlayerDataModel,
 * ShengChanDataModel, ChongWuPool or MoShiKuManager singletons. Most cases turn the text red once
 * the value reaches its cap and white otherwise. IDs outside 0–11 leave the text untouched.
 */
using UnityEngine;
using UnityEngine.UI;
public class XianShiZiYuan : MonoBehaviour {

    public Text text;
    public int ID;
        void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // ID is set per instance, so one script serves every counter label; the colour checks
        // compare the raw numbers, not the formatted strings.
        switch (ID) {
            case 0:
                text.text = PlayerDataModel.GetInstance().WaWaBiShuLiang.ToString();
                text.color = PlayerDataModel.GetInstance().WaWaBiShuLiang >= PlayerDataModel.GetInstance().WaWaBiMax ? Color.red : Color.white;
                break;
            case 1:
                text.text = PlayerDataModel.GetInstance().BaoShi.ToString();
                text.color = PlayerDataModel.GetInstance().BaoShi >= PlayerDataModel.GetInstance().BaoShi_Max ? Color.red : Color.white;
                break;
            case 2:
                // Case 2 has no cap, so it never sets the colour and the text keeps whatever
                // colour it already has.
                text.text = PlayerDataModel.HumanReadableByteCount( PlayerDataModel.GetInstance().EXP);
                break;
            case 3:
                // Both the amount and the cap go through HumanReadableByteCount for display, while
                // the colour check uses the unformatted values.
                text.text = PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().MuCaiShuLiang)+"/"+ PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().FaMuChangKuCun_Max);
                text.color = ShengChanDataModel.GetInstance().MuCaiShuLiang >= ShengChanDataModel.GetInstance().FaMuChangKuCun_Max ? Color.red : Color.white;
                break;
            case 4:
                text.text = PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().KuangShiShuLiang) + "/" + PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().KuangShiChangKuCun_Max);
                text.color = ShengChanDataModel.GetInstance().KuangShiShuLiang >= ShengChanDataModel.GetInstance().KuangShiChangKuCun_Max ? Color.red : Color.white;
                break;
            case 5:
                text.text = PlayerDataModel.GetInstance().DaoZeiYaoShi + "/" + PlayerDataModel.GetInstance().DaoZeiYaoShi_Max;
                text.color = PlayerDataModel.GetInstance().DaoZeiYaoShi >= PlayerDataModel.GetInstance().DaoZeiYaoShi_Max ? Color.red : Color.white;
                break;
                case 6:
                    text.text = PlayerDataModel.GetInstance().ChongWuSiLiao + "/" + PlayerDataModel.GetInstance().ChongWuSiLiao_Max;
                    text.color = PlayerDataModel.GetInstance().ChongWuSiLiao >= PlayerDataModel.GetInstance().ChongWuSiLiao_Max ? Color.red : Color.white;
                    break;
            case 7:
                    // The cap here is the size of SuoYouChongWu, so the text turns red once
                    // YiYouShuLiang reaches the count of that list.
                    text.text = ChongWuPool.Instens.YiYouShuLiang + "/" + ChongWuPool.Instens.SuoYouChongWu.Count;
                    text.color = ChongWuPool.Instens.YiYouShuLiang >= ChongWuPool.Instens.SuoYouChongWu.Count ? Color.red : Color.white;
                    break;
                case 8:
                    text.text = MoShiKuManager.Instens.MoShiShuLiang + "/" + MoShiKuManager.Instens.MoShiShuLiangMax;
                    text.color = MoShiKuManager.Instens.MoShiShuLiang >= MoShiKuManager.Instens.MoShiShuLiangMax ? Color.red : Color.white;
                    break;
                case 9:
                    // Cases 9 and 10 share QiTiShuMax as their cap.
                    text.text =PlayerDataModel.GetInstance().OuQiShuLiang+ "/" + PlayerDataModel.GetInstance().QiTiShuMax;
                    text.color = PlayerDataModel.GetInstance().OuQiShuLiang >= PlayerDataModel.GetInstance().QiTiShuMax ? Color.red : Color.white;
                    break;
                case 10:
                    text.text = PlayerDataModel.GetInstance().FeiQiShuLiang + "/" + PlayerDataModel.GetInstance().QiTiShuMax;
                    text.color = PlayerDataModel.GetInstance().FeiQiShuLiang >= PlayerDataModel.GetInstance().QiTiShuMax ? Color.red : Color.white;
                    break;
                case 11:
                    // Only the count is shown, but the colour still compares it with
                    // MoWuSuiPianMax.
                    text.text = MoShiKuManager.Instens.MoWuSuiPianShuLiang.ToString();
                    text.color = MoShiKuManager.Instens.MoWuSuiPianShuLiang >= MoShiKuManager.Instens.MoWuSuiPianMax ? Color.red : Color.white;
                    break;
            default:
                break;
        }
	}
}
