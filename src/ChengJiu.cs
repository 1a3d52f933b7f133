/*
 * Drives one achievement entry in a list. It takes its tier definitions from ChengJiuPool, loads
 * the player's current tier, reads a live progress counter chosen by chengJiuID from various game
 * singletons, and draws the icon, stars, reward, progress bar and button. Awake finds child
 * widgets and sprites, applies the pool's definition, then loads the saved tier. OnEnable
 * recomputes progress and redraws, so the entry is current each time it is shown. The button calls
 * LingQu, which advances the tier when its target is met, saves it, grants diamonds and redraws. A
 * level above levelMax marks every tier as claimed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ChengJiu : MonoBehaviour {
	[SerializeField]
	protected uint chengJiuID;
	[SerializeField]
	protected bool isES2;
	protected Text nameText;
	[SerializeField]
	protected string[] chengJiuName;
	[SerializeField]
	protected string[] chengJiuNeiRong;
	protected Image touXiangImage;
	protected ulong dangQianJinDu;
	protected string neiRong;
	protected Text neiRongText;
	protected ulong zongMuBiao;
	[SerializeField]
	protected ulong[] chengJiuMuBiao;
	protected Image jinDuTiao;
	protected string jinSuString;
	protected Text jinDuText;
	[SerializeField]
	protected string levelKey;
	protected string Key;
	/// <summary>
	/// Index 0 is the locked icon; indices 1 to 3 are the tier icons, indexed directly by level.
	/// </summary>
	protected Sprite[] touXiangSprite = new Sprite[4];
	/// <summary>
	/// The current tier is 1-based, and any value above levelMax means all tiers are claimed. It
	/// stays at 1 until Load overwrites it.
	/// </summary>
	protected int level = 1;
	protected const int levelMax = 3;
	protected Image xingXingImage01;
	protected Image xingXingImage02;
	protected Image xingXingImage03;
	/// <summary>
	/// [1] marks stars counted by completed tiers, and [0] marks the rest.
	/// </summary>
	protected Sprite[] xingXingSprite = new Sprite[2];
	protected uint jiangLi;
	[SerializeField]
	protected uint[] jiangLiShuZu;
	protected Text jiangLiText;
	protected Button myButton;
	protected Image buttonImage;
	protected Text buttonText;
	/// <summary>
	/// [0] is the default button, [1] the claimable button, and [2] the button once every tier is
	/// done.
	/// </summary>
	protected Sprite[] buttonSprite = new Sprite[3];


	protected void Awake () {

		// Each child must exist at these exact paths, because Find returns null otherwise and the
		// GetComponent call then fails.
		touXiangImage = gameObject.transform.Find ("Icon").GetComponent<Image> ();
		jinDuTiao = gameObject.transform.Find ("JinDu/WanCheng").GetComponent<Image> ();
		jinDuText = gameObject.transform.Find ("JinDu/JinDuText").GetComponent<Text> ();
		nameText = gameObject.transform.Find ("Name_Text").GetComponent<Text> ();
		xingXingImage01 = gameObject.transform.Find ("Icon/XingXing01").GetComponent<Image> ();
		xingXingImage02 = gameObject.transform.Find ("Icon/XingXing02").GetComponent<Image> ();
		xingXingImage03 = gameObject.transform.Find ("Icon/XingXing03").GetComponent<Image> ();
		jiangLiText = gameObject.transform.Find ("JiangLi_Text/Text").GetComponent<Text> ();
		neiRongText = gameObject.transform.Find ("NeiRong_Text").GetComponent<Text> ();
		myButton = gameObject.transform.Find("Button").GetComponent<Button> ();
		buttonText = gameObject.transform.Find ("Button/Text").GetComponent<Text> ();
		buttonImage = gameObject.transform.Find ("Button").GetComponent<Image> ();

		for (int i = 0; i < touXiangSprite.Length; i++) {
			if (i == 0) {
				touXiangSprite [i] = Resources.Load<Sprite> ("ChengJiu/Sprites/Icon_WeiJieSuo");
			}else{
				// For example, ID 7 with i = 2 loads "ChengJiu/Sprites/Icon_CJ_07_01", so tier
				// icon files are numbered from 00.
				touXiangSprite [i] = Resources.Load<Sprite> ("ChengJiu/Sprites/Icon_CJ_" + chengJiuID.ToString ("00") + "_" + (i-1).ToString ("00"));
			}
		}
		for (int i = 0; i < buttonSprite.Length; i++) {
			buttonSprite [i] = Resources.Load<Sprite> ("ChengJiu/Sprites/AnNiu_" + i.ToString ("00"));
		}
		for (int i = 0; i < xingXingSprite.Length; i++) {
			xingXingSprite [i] = Resources.Load<Sprite> ("ChengJiu/Sprites/Icon_XingXing_" + i.ToString ("00"));
		}

		// SetPeiZhi runs before Load. It sets isES2 and levelKey from the JSON, so Load and the
		// saves in LingQu use the same storage and key.
		SetPeiZhi ();
		Load ();

	}

	protected void Start () {
		myButton.onClick.AddListener (OnClick);
	}

	/// <summary>
	/// Progress is re-read on every enable, so counters that changed while the entry was hidden
	/// show up; nothing tracks them between enables.
	/// </summary>
	protected void OnEnable () {
		SetDangQianJinDu ();
		GengXinZhuangTai ();
	}

	public void OnClick () {
		LingQu ();
	}

	protected void Load () {
			// Key is built from the configured levelKey. Saves in LingQu reuse this same key, so load
			// and save stay paired.
			Key = JiaMi.Encrypt_New (levelKey, "MHBGLOIU");
		// Whichever source is used, the level is pushed into ChengJiuPool, which saves its whole
		// level table.
		if (PlayerData.GetInstance().DateLoadLeiXing) {
			level = (int)ShuJuDate.Instance.ChengJiuDate.SuoYouChengJiu [chengJiuID].ChengJiuLevel;
			ChengJiuPool.Instance.SetChengJiuLevel (chengJiuID, (uint)level);
		} else {
			if (isES2) {
				// If no saved entry exists, the player is on the first tier.
				if (ES2.Exists (Key)) {
					level = ES2.Load<int> (Key);
				} else {
					level = 1;
				}
			} else {
				// The PlayerPrefs path uses the plain levelKey, not the encrypted Key, and
				// defaults to 1.
				level = PlayerPrefs.GetInt (levelKey, 1);
			}
			ChengJiuPool.Instance.SetChengJiuLevel (chengJiuID, (uint)level);
		}
	}



	/// <summary>
	/// Overwrites the Inspector values with this achievement's definition. The entry is picked by
	/// array position chengJiuID, not by its ChengJiuID field, and a non-zero IsES2 selects ES2
	/// over PlayerPrefs.
	/// </summary>
	private void SetPeiZhi () {
		ChengJiuClass cjc = ChengJiuPool.Instance.SuoYouChengJiu.ChengJius [chengJiuID];
		isES2 = cjc.IsES2 == 0 ? false : true;
		chengJiuName = cjc.ChengJiuNames;
		chengJiuNeiRong = cjc.ChengJiuNeiRongs;
		chengJiuMuBiao = cjc.ChengJiuMuBiao;
		jiangLiShuZu = cjc.ChengJiuJiangLi;
		levelKey = cjc.ChengJiuKey;
	}

	/// <summary>
	/// Sets dangQianJinDu to the counter chosen by chengJiuID. IDs outside 0 to 50 give 0, which
	/// keeps the entry locked; a subclass can override this method.
	/// </summary>
	protected virtual void SetDangQianJinDu () {
		dangQianJinDu = 0;
		switch (chengJiuID) {
		case 0:
			dangQianJinDu = (ulong)PlayerDataModel.GetInstance ().TapCiShu;
			break;
		case 1:
			dangQianJinDu = (ulong)PlayerDataModel.GetInstance ().KanGuangGaoCiShu;
			break;
		case 2:
			dangQianJinDu = (ulong)PlayerDataModel.GetInstance ().JinJiRenWuCiShu;
			break;
		case 3:
			dangQianJinDu = (ulong)PlayerDataModel.GetInstance ().KaiXiangCiShu;
			break;
		case 4:
			// Subtracts one, so being on level 1 counts as 0 progress and level 6 reads as 5.
			dangQianJinDu = (ulong)(PlayerDataModel.GetInstance ().GuanKaLevel - 1);
			break;
		case 5:
			dangQianJinDu = PlayerDataModel.GetInstance ().ZhanDouLi;
			break;
		case 6:
			// IDs 6 to 11 read the hero levels at indices 0 to 5.
			dangQianJinDu = (ulong)HeroPool.Instens.SuoYouHero[0].Level;
			break;
		case 7:
			dangQianJinDu = (ulong)HeroPool.Instens.SuoYouHero[1].Level;
            break;
		case 8:
			dangQianJinDu = (ulong)HeroPool.Instens.SuoYouHero[2].Level;
            break;
		case 9:
			dangQianJinDu = (ulong)HeroPool.Instens.SuoYouHero[3].Level;
            break;
		case 10:
			dangQianJinDu = (ulong)HeroPool.Instens.SuoYouHero[4].Level;
            break;
		case 11:
			dangQianJinDu = (ulong)HeroPool.Instens.SuoYouHero[5].Level;
            break;
		case 12:
			dangQianJinDu = (ulong)PlayerDataModel.GetInstance ().LianJiShu_Best;
            break;
		case 13:
			dangQianJinDu = (ulong)ShengMingShuDate.GetIntance().JiHuoCiShu;
            break;
		case 14:
			// Sums each of the six heroes' bonus minus one: if all six are 1 the result is 0, and
			// one hero at 3 adds 2.
			dangQianJinDu = (ulong)((ZhuangBeiPool.Instens.Hero01PiFuJiaCheng - 1) + (ZhuangBeiPool.Instens.Hero02PiFuJiaCheng - 1)
				+ (ZhuangBeiPool.Instens.Hero03PiFuJiaCheng - 1) + (ZhuangBeiPool.Instens.Hero04PiFuJiaCheng - 1)
				+ (ZhuangBeiPool.Instens.Hero05PiFuJiaCheng - 1) + (ZhuangBeiPool.Instens.Hero06PiFuJiaCheng - 1));
            break;
		case 15:
			dangQianJinDu = (ulong)PlayerDataModel.GetInstance ().GameMiMiShuLiang;
            break;
		case 16:
			dangQianJinDu = (ulong)PlayerDataModel.GetInstance ().JingLingGeShu;
			break;
		case 17:
			// IDs 17 to 22 pass hero numbers 1 to 6, which are one-based unlike the hero-level
			// cases above.
			dangQianJinDu = (ulong)ZhuangBeiPool.Instens.GetHeroZhuangBeiShu (1);
            break;
		case 18:
			dangQianJinDu = (ulong)ZhuangBeiPool.Instens.GetHeroZhuangBeiShu (2);
            break;
		case 19:
			dangQianJinDu = (ulong)ZhuangBeiPool.Instens.GetHeroZhuangBeiShu (3);
            break;
		case 20:
			dangQianJinDu = (ulong)ZhuangBeiPool.Instens.GetHeroZhuangBeiShu (4);
            break;
		case 21:
			dangQianJinDu = (ulong)ZhuangBeiPool.Instens.GetHeroZhuangBeiShu (5);
            break;	
		case 22:
			dangQianJinDu = (ulong)ZhuangBeiPool.Instens.GetHeroZhuangBeiShu (6);
            break;
		case 23:
			dangQianJinDu = (ulong)ShengChanDataModel.GetInstance().JiaYuanLevel;
            break;
		case 24:
			dangQianJinDu = (ulong)ShengChanDataModel.GetInstance().FaMuChangLevel;
            break;
		case 25:
			dangQianJinDu = (ulong)ShengChanDataModel.GetInstance().KuangShiChangLevel;
            break;
		case 26:
			dangQianJinDu = (ulong)ShengChanDataModel.GetInstance().ZhaoMuCiShu;
            break;
		case 27:
			// IDs 27 to 35 assign the gem counters directly, with no cast.
			dangQianJinDu = ShenQiBaoShiDateModel.Instens.BaoShiTongJi.baoShiShu_Hong;
            break;
		case 28:
			dangQianJinDu = ShenQiBaoShiDateModel.Instens.BaoShiTongJi.baoShiShu_Lv;
            break;
		case 29:
			dangQianJinDu = ShenQiBaoShiDateModel.Instens.BaoShiTongJi.baoShiShu_lan;
            break;
		case 30:
			dangQianJinDu = ShenQiBaoShiDateModel.Instens.BaoShiTongJi.baoShiShu_Huang;
            break;
		case 31:
			dangQianJinDu = ShenQiBaoShiDateModel.Instens.BaoShiTongJi.baoShiShu_Zi;
            break;
		case 32:
			dangQianJinDu = ShenQiBaoShiDateModel.Instens.BaoShiTongJi.baoShiShu_Zuan;
            break;
		case 33:
			dangQianJinDu = ShenQiBaoShiDateModel.Instens.BaoShiTongJi.baoShiShu_FenJie;
            break;
		case 34:
			dangQianJinDu = ShenQiBaoShiDateModel.Instens.BaoShiTongJi.baoShiShu_ChuanShuo;
            break;
		case 35:
			dangQianJinDu = ShenQiBaoShiDateModel.Instens.BaoShiTongJi.baoShiShu_YuanGu;
            break;
		case 36:
			// IDs 36 to 41 read ShenQi entries 0 to 5.
			dangQianJinDu = (ulong)ZhuangBeiPool.Instens.ShenQi[0].ShenQiLevel;
            break;
		case 37:
			dangQianJinDu = (ulong)ZhuangBeiPool.Instens.ShenQi[1].ShenQiLevel;
            break;
		case 38:
			dangQianJinDu = (ulong)ZhuangBeiPool.Instens.ShenQi[2].ShenQiLevel;
            break;
		case 39:
			dangQianJinDu = (ulong)ZhuangBeiPool.Instens.ShenQi[3].ShenQiLevel;
            break;
		case 40:
			dangQianJinDu = (ulong)ZhuangBeiPool.Instens.ShenQi[4].ShenQiLevel;
            break;
		case 41:
			dangQianJinDu = (ulong)ZhuangBeiPool.Instens.ShenQi[5].ShenQiLevel;
            break;
		case 42:
			dangQianJinDu = (ulong)ChongWuPool.Instens.ZhuaChongZongShu;
            break;
		case 43:
			dangQianJinDu = (ulong)PlayerDataModel.GetInstance().ChongWuShiBai;
            break;
		case 44:
			dangQianJinDu = (ulong)PlayerDataModel.GetInstance().HeiShiGouMaiCiShu;
            break;
		case 45:
			dangQianJinDu = (ulong)ChongWuPool.Instens.HeChengCiShu;
            break;
		case 46:
			dangQianJinDu = (ulong)PlayerDataModel.GetInstance().BaMaoChengGongShu;
            break;
		case 47:
			dangQianJinDu = (ulong)System.Convert.ToUInt64(PlayerDataModel.GetInstance().BaYaZongShu);
            break;
		case 48:
			dangQianJinDu = (ulong)System.Convert.ToUInt64(PlayerDataModel.GetInstance().WanMeiBaYaConst);
            break;
		case 49:
			dangQianJinDu = (ulong)MoShiKuManager.Instens.MoGaoLevel;
            break;
		case 50:
			dangQianJinDu = (ulong)MoShiKuManager.Instens.MoShiKuNanDu_Best;
			break;
		default:
			dangQianJinDu = 0;
			break;
		}

	}

	/// <summary>
	/// tiaoJian is the unlock threshold, and progress must be strictly above it. GengXinZhuangTai
	/// sets it and LingQu reads it, so LingQu depends on an earlier redraw such as the one in
	/// OnEnable.
	/// </summary>
	private ulong tiaoJian;
	/// <summary>
	/// Draws one of three states: locked, open tier or all claimed. It also sets tiaoJian, jiangLi
	/// and zongMuBiao, which LingQu reads.
	/// </summary>
	protected void GengXinZhuangTai () {
		switch (chengJiuID) {
		// IDs 49 and 50 need progress of at least 2 to unlock; every other ID needs at least 1.
		case 49:
			tiaoJian = 1;
			break;
		case 50:
			tiaoJian = 1;
			break;
		default:
			tiaoJian = 0;
			break;
		}
		// Progress at or below the threshold shows the locked state, whatever the level is.
		if (dangQianJinDu > tiaoJian) {
			if (level <= levelMax) {
				touXiangImage.sprite = touXiangSprite [level];
				nameText.text = chengJiuName [level - 1];
				// For example, level 2 with targets [10, 50, 100] places 50 between the two text
				// pieces.
				neiRongText.text = chengJiuNeiRong [0] + PlayerDataModel.HumanReadableByteCount (chengJiuMuBiao [level - 1]) + chengJiuNeiRong [1];
				// Stars set to sprite 1 count the completed tiers: none at level 1, one at level
				// 2, two at level 3.
				switch (level) {
				case 1:
					xingXingImage01.sprite = xingXingSprite [0];
					xingXingImage02.sprite = xingXingSprite [0];
					xingXingImage03.sprite = xingXingSprite [0];
					break;
				case 2:
					xingXingImage01.sprite = xingXingSprite [1];
					xingXingImage02.sprite = xingXingSprite [0];
					xingXingImage03.sprite = xingXingSprite [0];
					break;
				case 3:
					xingXingImage01.sprite = xingXingSprite [1];
					xingXingImage02.sprite = xingXingSprite [1];
					xingXingImage03.sprite = xingXingSprite [0];
					break;
				default:
					break;
				}
				// This is the reward for the tier shown, and LingQu grants it.
				jiangLi = jiangLiShuZu [level - 1];
				jiangLiText.text = jiangLi.ToString ();
				zongMuBiao = chengJiuMuBiao [level - 1];
				jinDuText.text = PlayerDataModel.HumanReadableByteCount (dangQianJinDu) + "/" + PlayerDataModel.HumanReadableByteCount (zongMuBiao);
				// For example, progress 30 of target 50 fills 0.6. Progress above the target gives
				// a ratio over 1, which Image.fillAmount clamps to 1.
				jinDuTiao.fillAmount = (float)dangQianJinDu / (float)zongMuBiao;
				// The button is reset to its default look on every redraw and then switched to
				// claimable if the target is met, so no earlier state lingers.
				buttonImage.sprite = buttonSprite [0];
				buttonImage.color = Color.white;
				buttonText.text = "未达成";
				// This uses the same >= test that LingQu uses to allow the claim.
				if (dangQianJinDu >= zongMuBiao) {
					buttonImage.sprite = buttonSprite [1];
					buttonText.text = "领取";
				}
			} else {
				// This branch runs when level is above levelMax, for example 4 after the third
				// claim. It shows the final tier's texts with all three stars and a disabled grey
				// button.
				myButton.interactable = false;
				touXiangImage.sprite = touXiangSprite [3];
				nameText.text = chengJiuName [2];
				neiRongText.text = chengJiuNeiRong [0] + PlayerDataModel.HumanReadableByteCount (chengJiuMuBiao [2]) + chengJiuNeiRong [1];
				xingXingImage01.sprite = xingXingSprite [1];
				xingXingImage02.sprite = xingXingSprite [1];
				xingXingImage03.sprite = xingXingSprite [1];
				// levelMax - 1 = 2 indexes the last tier's reward.
				jiangLi = jiangLiShuZu [(int)levelMax - 1];
				jiangLiText.text = jiangLi.ToString ();
				jinDuText.text = "已达成";
				jinDuTiao.fillAmount = 1;
				buttonImage.sprite = buttonSprite [2];
				buttonImage.color = Color.gray;
				buttonText.text = "已达成";
			}
		} else {
			// In the locked state the name, description and reward are hidden and the bar is
			// emptied.
			nameText.text = "???";
			touXiangImage.sprite = touXiangSprite [0];
			neiRongText.text = "????";
			xingXingImage01.sprite = xingXingSprite [0];
			xingXingImage02.sprite = xingXingSprite [0];
			xingXingImage03.sprite = xingXingSprite [0];
			jiangLiText.text = "???";
			jinDuTiao.fillAmount = 0;
			buttonImage.sprite = buttonSprite [0];
			buttonImage.color = Color.white;
			buttonText.text = "未解锁";
		}
	}


	/// <summary>
	/// Claims the tier shown. The guards match GengXinZhuangTai, so only a claimable state
	/// advances.
	/// </summary>
	protected void LingQu () {
		if((level<= levelMax)&& (dangQianJinDu > tiaoJian)){
			if (dangQianJinDu >= zongMuBiao) {
				// After the increment, for example from 3 to 4, the next redraw takes the
				// all-claimed branch.
				level++;
				// Saves to the same store and key that Load reads.
				if (isES2) {
					ES2.Save<int> (level, Key);
				} else {
					PlayerPrefs.SetInt (levelKey, level);
				}
				// jiangLi still holds the claimed tier's reward at this point; the
				// GengXinZhuangTai call below replaces it with the next tier's reward.
				PlayerDataModel.GetInstance().AddZuanShi((int)jiangLi);
                TiShiManager.Instens.SetTiShi("获得钻石+" + jiangLi + "颗");
                GengXinZhuangTai ();
				ChengJiuPool.Instance.SetChengJiuLevel (chengJiuID, (uint)level);
			}
		}
	}

}
