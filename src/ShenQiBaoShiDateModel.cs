/*
 * Keeps a player's ShenQiBaoShiClass items in six lists, a baoShiSuiPian counter, a BaoShiTongJi
 * tally and the BaoShiDong state, and is reached through the static Instens set in Awake. New
 * items get their colour, pinJie, rarity and level from the weighted tables below, chosen by a
 * cengJi index, and each new item bumps the tally, which is saved at once. AddBaoShi routes an
 * item into a list by baoShiZhuanShuID, and SaveHeroBaoShi sorts that list and writes it as JSON
 * through ES2. Decomposing turns items into suiPian and MoShi, and levelling up spends both on a
 * chance roll. LoadShenQiBaoShiDate must run before any load or save, because it assigns the keys
 * those calls use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class ShenQiBaoShiDateModel : MonoBehaviour
{
	/// <summary>
	/// Counter raised by AddBaoShiDongTiLi and zeroed by ChongZhiBaoShiDong; every change is
	/// written under tiLiKey straight away.
	/// </summary>
	private int baoShiDongTiLi;

	/// <summary>
	/// Stored exactly as passed to SetBaoShiDongCengJi, with no range check; ChongZhiBaoShiDong
	/// leaves it untouched.
	/// </summary>
	private int baoShiDongDangQianCengJi;

	/// <summary>
	/// Time value from TimeGetter.ChongZhiTime; once TimeGetter.Instance.Time is greater than this,
	/// loading resets baoShiDongTiLi.
	/// </summary>
	private long baoShiDongChongZhiTime;

	private string baoShiDiaoLuoStr;

	/// <summary>
	/// Each sprite array is indexed by baoShiPinJie and picked by baoShiZhuanShuID in
	/// GetBaoShiSprite; the generators yield pinJie up to 6, so each array needs at least seven
	/// entries or the lookup throws.
	/// </summary>
	public Sprite[] hongBaoShiSprites;

	public Sprite[] lvBaoShiSprites;

	public Sprite[] lanBaoShiSprites;

	public Sprite[] huangBaoShiSprites;

	public Sprite[] ziBaoShiSprites;

	public Sprite[] zuanShiSprites;

	/// <summary>
	/// These three keys are computed when the object is built, so the BaoShiDong state can be saved
	/// before LoadShenQiBaoShiDate runs; the keys declared further down are null until that method
	/// assigns them.
	/// </summary>
	private string tiLiKey = JiaMi.Encrypt_New("BaoShiDongTiLi_Key", "YHGNSOIJ");

	private string cengJiKey = JiaMi.Encrypt_New("BaoShiCengJi_Key", "YHGNSOIJ");

	private string chongZhiKey_BSD = JiaMi.Encrypt_New("BaoShiDongChongZhi_Key", "YHGNSOIJ");

	private string baoShiSuiPianKey;

	/// <summary>
	/// Kept between 0 and 99999999 by AddBaoShiSuiPian and RemoveBaoShiSuiPian, and written under
	/// baoShiSuiPianKey on each change.
	/// </summary>
	private ulong baoShiSuiPian;

	private const ulong baoShiSuiPianMax = 99999999uL;

	/// <summary>
	/// BaoShiLevelUp returns 2 without spending anything once an item's level reaches this value.
	/// </summary>
	private const uint baoShiLevelMax = 100u;

	/// <summary>
	/// Per-list cap checked in AddBaoShi; a full list makes AddBaoShi return false.
	/// </summary>
	private const uint baoShiDaiMax = 200u;

	private string baoShiTongJiKey;

	/// <summary>
	/// One key per list: hero01BaoShiKey stores hero01BaoShiList, which holds baoShiZhuanShuID 0,
	/// and so on up to hero06 for ID 5.
	/// </summary>
	private string hero01BaoShiKey;

	private string hero02BaoShiKey;

	private string hero03BaoShiKey;

	private string hero04BaoShiKey;

	private string hero05BaoShiKey;

	private string hero06BaoShiKey;

	private const string MIMA = "JNHPLSWE";

	/// <summary>
	/// Only exposed through BaoShiJiaCheng_JiChuMax.
	/// </summary>
	private const ulong baoShiJiaCheng_JiChuMax = 10uL;

	/// <summary>
	/// Also used as the base of every generated baoShiID (1000 plus the running baoShiZongShu), so
	/// the first item gets 1001; GetChouBaoShiNeedZiYuanShu repeats 1000 and 800 as literals
	/// instead of reading these constants.
	/// </summary>
	private const ulong needMuCai_JiChu = 1000uL;

	private const ulong needKuangShi_JiChu = 800uL;

	/// <summary>
	/// Level ranges for cengJi 0, one entry per rarity index ((int)BaoShiXiYouDu, 0 to 5).
	/// GetRandomBaoShi rolls a float in [minLevel, maxLevel] and truncates it, so maxLevel is
	/// reached only on an exact top roll: here index 0 gives levels 1 to 4 in practice.
	/// </summary>
	private BaoShiLevel[] baoShiLevel_00 = new BaoShiLevel[6]
	{
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 5u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 4u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		}
	};

	/// <summary>
	/// cengJi 1 table; index 0 rolls levels 2 to 10 in practice, while indexes 3 to 5 stay at the 1
	/// to 2 range used at every cengJi.
	/// </summary>
	private BaoShiLevel[] baoShiLevel_01 = new BaoShiLevel[6]
	{
		new BaoShiLevel
		{
			minLevel = 2u,
			maxLevel = 11u
		},
		new BaoShiLevel
		{
			minLevel = 2u,
			maxLevel = 7u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 3u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		}
	};

	private BaoShiLevel[] baoShiLevel_02 = new BaoShiLevel[6]
	{
		new BaoShiLevel
		{
			// cengJi 2 table; the lowest rarity now starts at level 10.
			minLevel = 10u,
			maxLevel = 21u
		},
		new BaoShiLevel
		{
			minLevel = 3u,
			maxLevel = 13u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 5u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		}
	};

	private BaoShiLevel[] baoShiLevel_03 = new BaoShiLevel[6]
	{
		new BaoShiLevel
		{
			// cengJi 3 table; index 2 widens to 2 to 13.
			minLevel = 15u,
			maxLevel = 31u
		},
		new BaoShiLevel
		{
			minLevel = 6u,
			maxLevel = 25u
		},
		new BaoShiLevel
		{
			minLevel = 2u,
			maxLevel = 13u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		}
	};

	private BaoShiLevel[] baoShiLevel_04 = new BaoShiLevel[6]
	{
		new BaoShiLevel
		{
			// cengJi 4 table; the first three rarities grow again while the last three stay at 1
			// to 2.
			minLevel = 20u,
			maxLevel = 41u
		},
		new BaoShiLevel
		{
			minLevel = 12u,
			maxLevel = 31u
		},
		new BaoShiLevel
		{
			minLevel = 3u,
			maxLevel = 21u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		}
	};

	private BaoShiLevel[] baoShiLevel_05 = new BaoShiLevel[6]
	{
		new BaoShiLevel
		{
			// cengJi 5 table; index 3 is the first of the upper three rarities to widen, to 1 to
			// 3.
			minLevel = 25u,
			maxLevel = 51u
		},
		new BaoShiLevel
		{
			minLevel = 20u,
			maxLevel = 41u
		},
		new BaoShiLevel
		{
			minLevel = 5u,
			maxLevel = 31u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 3u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		}
	};

	private BaoShiLevel[] baoShiLevel_06 = new BaoShiLevel[6]
	{
		new BaoShiLevel
		{
			// cengJi 6 table, the highest one GetBaoShiLevel can select; larger cengJi values fall
			// back to the cengJi 0 table.
			minLevel = 30u,
			maxLevel = 61u
		},
		new BaoShiLevel
		{
			minLevel = 25u,
			maxLevel = 51u
		},
		new BaoShiLevel
		{
			minLevel = 10u,
			maxLevel = 41u
		},
		new BaoShiLevel
		{
			minLevel = 2u,
			maxLevel = 11u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 3u
		},
		new BaoShiLevel
		{
			minLevel = 1u,
			maxLevel = 2u
		}
	};

	/// <summary>
	/// One reusable weight object per cengJi 0 to 6. GetXiYouDuDiaoLuo overwrites its fields on
	/// every call, so a returned object changes whenever the same cengJi is requested again.
	/// </summary>
	private BaoShiXiYouDuDiaoLuo baoShiXiYouDuDiaoLuo_01 = new BaoShiXiYouDuDiaoLuo();

	private BaoShiXiYouDuDiaoLuo baoShiXiYouDuDiaoLuo_02 = new BaoShiXiYouDuDiaoLuo();

	private BaoShiXiYouDuDiaoLuo baoShiXiYouDuDiaoLuo_03 = new BaoShiXiYouDuDiaoLuo();

	private BaoShiXiYouDuDiaoLuo baoShiXiYouDuDiaoLuo_04 = new BaoShiXiYouDuDiaoLuo();

	private BaoShiXiYouDuDiaoLuo baoShiXiYouDuDiaoLuo_05 = new BaoShiXiYouDuDiaoLuo();

	private BaoShiXiYouDuDiaoLuo baoShiXiYouDuDiaoLuo_06 = new BaoShiXiYouDuDiaoLuo();

	private BaoShiXiYouDuDiaoLuo baoShiXiYouDuDiaoLuo_07 = new BaoShiXiYouDuDiaoLuo();

	/// <summary>
	/// pinJie weights for cengJi 0 to 6. In each table the seven weights add up to 1, and field
	/// pinJie_0k is the chance of returned pinJie k-1 in RandomPinJie.
	/// </summary>
	private BaoShiPinJieDiaoLuo baoShiPinJieDiaoLuo_01 = new BaoShiPinJieDiaoLuo
	{
		pinJie_01 = 0.6f,
		pinJie_02 = 0.4f,
		pinJie_03 = 0f,
		pinJie_04 = 0f,
		pinJie_05 = 0f,
		pinJie_06 = 0f,
		pinJie_07 = 0f
	};

	private BaoShiPinJieDiaoLuo baoShiPinJieDiaoLuo_02 = new BaoShiPinJieDiaoLuo
	{
		pinJie_01 = 0.5f,
		pinJie_02 = 0.3f,
		pinJie_03 = 0.2f,
		pinJie_04 = 0f,
		pinJie_05 = 0f,
		pinJie_06 = 0f,
		pinJie_07 = 0f
	};

	private BaoShiPinJieDiaoLuo baoShiPinJieDiaoLuo_03 = new BaoShiPinJieDiaoLuo
	{
		pinJie_01 = 0.4f,
		pinJie_02 = 0.3f,
		pinJie_03 = 0.2f,
		pinJie_04 = 0.1f,
		pinJie_05 = 0f,
		pinJie_06 = 0f,
		pinJie_07 = 0f
	};

	private BaoShiPinJieDiaoLuo baoShiPinJieDiaoLuo_04 = new BaoShiPinJieDiaoLuo
	{
		pinJie_01 = 0.05f,
		pinJie_02 = 0.4f,
		pinJie_03 = 0.35f,
		pinJie_04 = 0.15f,
		pinJie_05 = 0.05f,
		pinJie_06 = 0f,
		pinJie_07 = 0f
	};

	private BaoShiPinJieDiaoLuo baoShiPinJieDiaoLuo_05 = new BaoShiPinJieDiaoLuo
	{
		pinJie_01 = 0.03f,
		pinJie_02 = 0.07f,
		pinJie_03 = 0.5f,
		pinJie_04 = 0.2f,
		pinJie_05 = 0.15f,
		pinJie_06 = 0.05f,
		pinJie_07 = 0f
	};

	private BaoShiPinJieDiaoLuo baoShiPinJieDiaoLuo_06 = new BaoShiPinJieDiaoLuo
	{
		pinJie_01 = 0f,
		pinJie_02 = 0.03f,
		pinJie_03 = 0.07f,
		pinJie_04 = 0.5f,
		pinJie_05 = 0.3f,
		pinJie_06 = 0.1f,
		pinJie_07 = 0f
	};

	private BaoShiPinJieDiaoLuo baoShiPinJieDiaoLuo_07 = new BaoShiPinJieDiaoLuo
	{
		pinJie_01 = 0f,
		pinJie_02 = 0f,
		pinJie_03 = 0.04f,
		pinJie_04 = 0.05f,
		pinJie_05 = 0.5f,
		pinJie_06 = 0.35f,
		pinJie_07 = 0.06f
	};

	/// <summary>
	/// Colour weights adding up to 1; the index is the baoShiZhuanShuID that RandomYanSeBaoShi
	/// returns, so ID 0 comes 30% of the time and ID 5 comes 3% of the time.
	/// </summary>
	private float[] baoShiZhongLeiDiaoLuo = new float[6]
	{
		0.3f,
		0.25f,
		0.2f,
		0.15f,
		0.07f,
		0.03f
	};

	/// <summary>
	/// Running tally of generated items by rarity, colour and pinJie, plus the total and the number
	/// decomposed; it is stored as JSON under baoShiTongJiKey, and its baoShiZongShu also feeds new
	/// IDs.
	/// </summary>
	private BaoShiTongJi baoShiTongJi = new BaoShiTongJi();

	/// <summary>
	/// The list number is baoShiZhuanShuID plus one: AddBaoShi puts ID 0 here, and the methods that
	/// take a heroID map heroID 1 to this list.
	/// </summary>
	[SerializeField]
	private List<ShenQiBaoShiClass> hero01BaoShiList = new List<ShenQiBaoShiClass>();

	[SerializeField]
	private List<ShenQiBaoShiClass> hero02BaoShiList = new List<ShenQiBaoShiClass>();

	[SerializeField]
	private List<ShenQiBaoShiClass> hero03BaoShiList = new List<ShenQiBaoShiClass>();

	[SerializeField]
	private List<ShenQiBaoShiClass> hero04BaoShiList = new List<ShenQiBaoShiClass>();

	[SerializeField]
	private List<ShenQiBaoShiClass> hero05BaoShiList = new List<ShenQiBaoShiClass>();

	[SerializeField]
	private List<ShenQiBaoShiClass> hero06BaoShiList = new List<ShenQiBaoShiClass>();

	/// <summary>
	/// Wrapper objects whose arrays are the JSON snapshot of each list; they are refreshed on save
	/// and load, and IDGetBaoShi searches these arrays rather than the lists.
	/// </summary>
	private Heros01ShenQiBaoShi heros01ShenQiBaoShi = new Heros01ShenQiBaoShi();

	private Heros02ShenQiBaoShi heros02ShenQiBaoShi = new Heros02ShenQiBaoShi();

	private Heros03ShenQiBaoShi heros03ShenQiBaoShi = new Heros03ShenQiBaoShi();

	private Heros04ShenQiBaoShi heros04ShenQiBaoShi = new Heros04ShenQiBaoShi();

	private Heros05ShenQiBaoShi heros05ShenQiBaoShi = new Heros05ShenQiBaoShi();

	private Heros06ShenQiBaoShi heros06ShenQiBaoShi = new Heros06ShenQiBaoShi();

	/// <summary>
	/// Scratch list for YiJianFenJieBaoShi. Matches are collected here first because FenSuiBaoShi
	/// removes items from the hero list, which would shift indexes if that list were walked
	/// directly.
	/// </summary>
	private List<ShenQiBaoShiClass> fenJieBaoShi = new List<ShenQiBaoShiClass>();

	public int BaoShiDongTiLi => baoShiDongTiLi;

	/// <summary>
	/// Raises the counter by one with no upper bound and saves it at once.
	/// </summary>
	public void AddBaoShiDongTiLi()
	{
		baoShiDongTiLi++;
		ES2.Save(baoShiDongTiLi, tiLiKey);
	}

	public int BaoShiDongDangQianCengJi => baoShiDongDangQianCengJi;

	public void SetBaoShiDongCengJi(int c)
	{
		baoShiDongDangQianCengJi = c;
		ES2.Save(baoShiDongDangQianCengJi, cengJiKey);
	}

	public long BaoShiDongChongZhiTime => baoShiDongChongZhiTime;

	/// <summary>
	/// Zeroes baoShiDongTiLi and moves the reset time to the next value from TimeGetter; both are
	/// saved, and cengJi is kept.
	/// </summary>
	public void ChongZhiBaoShiDong()
	{
		baoShiDongTiLi = 0;
		ES2.Save(baoShiDongTiLi, tiLiKey);
		baoShiDongChongZhiTime = TimeGetter.Instance.ChongZhiTime();
		ES2.Save(baoShiDongChongZhiTime, chongZhiKey_BSD);
	}

	/// <summary>
	/// Restores the BaoShiDong state either from ShuJuDate (when DateLoadLeiXing is set) or from
	/// ES2 keys. In both paths a reset time already passed resets baoShiDongTiLi, and when
	/// TimeGetter.Instance.Time is -1 baoShiDongTiLi is not loaded at all, so it keeps its current
	/// value.
	/// </summary>
	public void LoadBaoShiDongXueDate()
	{
		// ShuJuDate path: cengJi and reset time are copied, and tiLi is taken from ShuJuDate only
		// when no reset is due.
		if (PlayerData.GetInstance().DateLoadLeiXing)
		{
			baoShiDongDangQianCengJi = (int)ShuJuDate.Instance.BaoShiDongDate.DangQianCengJi;
			baoShiDongChongZhiTime = (long)ShuJuDate.Instance.BaoShiDongDate.ChongZhiTime;
			if (TimeGetter.Instance.Time != -1)
			{
				if (TimeGetter.Instance.Time > baoShiDongChongZhiTime)
				{
					ChongZhiBaoShiDong();
				}
				else
				{
					baoShiDongTiLi = (int)ShuJuDate.Instance.BaoShiDongDate.DangQianTiLi;
				}
			}
			return;
		}
		// ES2 path: a missing key falls back to 0; a missing reset time of 0 means any current
		// time above 0 triggers ChongZhiBaoShiDong.
		if (ES2.Exists(cengJiKey))
		{
			baoShiDongDangQianCengJi = ES2.Load<int>(cengJiKey);
		}
		else
		{
			baoShiDongDangQianCengJi = 0;
		}
		if (ES2.Exists(chongZhiKey_BSD))
		{
			baoShiDongChongZhiTime = ES2.Load<long>(chongZhiKey_BSD);
		}
		else
		{
			baoShiDongChongZhiTime = 0L;
		}
		if (TimeGetter.Instance.Time != -1)
		{
			if (TimeGetter.Instance.Time > baoShiDongChongZhiTime)
			{
				ChongZhiBaoShiDong();
			}
			else if (ES2.Exists(tiLiKey))
			{
				baoShiDongTiLi = ES2.Load<int>(tiLiKey);
			}
			else
			{
				baoShiDongTiLi = 0;
			}
		}
	}

	/// <summary>
	/// Picks the level table by cengJi (0 to 6, anything else uses the cengJi 0 table) and then the
	/// entry by rarity; a rarity outside 0 to 5 throws IndexOutOfRangeException.
	/// </summary>
	public BaoShiLevel GetBaoShiLevel(uint cj, BaoShiXiYouDu xiYouDu)
	{
		return cj switch
		{
			0u => baoShiLevel_00[(int)xiYouDu], 
			1u => baoShiLevel_01[(int)xiYouDu], 
			2u => baoShiLevel_02[(int)xiYouDu], 
			3u => baoShiLevel_03[(int)xiYouDu], 
			4u => baoShiLevel_04[(int)xiYouDu], 
			5u => baoShiLevel_05[(int)xiYouDu], 
			6u => baoShiLevel_06[(int)xiYouDu], 
			_ => baoShiLevel_00[(int)xiYouDu], 
		};
	}

	/// <summary>
	/// Fills the shared weight object for this cengJi and returns it. The five base weights add up
	/// to 1 at every cengJi; the carried pet's ChuanShuoBaoShiUp is added to the CS weight and its
	/// YuanGuBaoShiUp becomes the YG weight, so the total is 1 plus both bonuses, the range
	/// RandomXiYouDu rolls over.
	/// </summary>
	public BaoShiXiYouDuDiaoLuo GetXiYouDuDiaoLuo(uint cj)
	{
		// With no carried pet both bonuses are 0; ChongWuPool.Instens itself must exist.
		float num = ((ChongWuPool.Instens.XieDaiChongWu == null) ? 0f : ChongWuPool.Instens.XieDaiChongWu.ChuanShuoBaoShiUp);
		float num2 = ((ChongWuPool.Instens.XieDaiChongWu == null) ? 0f : ChongWuPool.Instens.XieDaiChongWu.YuanGuBaoShiUp);
		// cengJi outside 0 to 6 reuses the cengJi 0 weights and object.
		switch (cj)
		{
		case 0u:
			baoShiXiYouDuDiaoLuo_01.xiYouDu_PT = 0.5f;
			baoShiXiYouDuDiaoLuo_01.xiYouDu_JZ = 0.4f;
			baoShiXiYouDuDiaoLuo_01.xiYouDu_XY = 0.06f;
			baoShiXiYouDuDiaoLuo_01.xiYouDu_SS = 0.03f;
			baoShiXiYouDuDiaoLuo_01.xiYouDu_CS = 0.01f + num;
			baoShiXiYouDuDiaoLuo_01.xiYouDu_YG = num2;
			return baoShiXiYouDuDiaoLuo_01;
		case 1u:
			baoShiXiYouDuDiaoLuo_02.xiYouDu_PT = 0.24f;
			baoShiXiYouDuDiaoLuo_02.xiYouDu_JZ = 0.5f;
			baoShiXiYouDuDiaoLuo_02.xiYouDu_XY = 0.2f;
			baoShiXiYouDuDiaoLuo_02.xiYouDu_SS = 0.045f;
			baoShiXiYouDuDiaoLuo_02.xiYouDu_CS = 0.015f + num;
			baoShiXiYouDuDiaoLuo_02.xiYouDu_YG = num2;
			return baoShiXiYouDuDiaoLuo_02;
		case 2u:
			baoShiXiYouDuDiaoLuo_03.xiYouDu_PT = 0.2f;
			baoShiXiYouDuDiaoLuo_03.xiYouDu_JZ = 0.3f;
			baoShiXiYouDuDiaoLuo_03.xiYouDu_XY = 0.43f;
			baoShiXiYouDuDiaoLuo_03.xiYouDu_SS = 0.05f;
			baoShiXiYouDuDiaoLuo_03.xiYouDu_CS = 0.02f + num;
			baoShiXiYouDuDiaoLuo_03.xiYouDu_YG = num2;
			return baoShiXiYouDuDiaoLuo_03;
		case 3u:
			baoShiXiYouDuDiaoLuo_04.xiYouDu_PT = 0.1f;
			baoShiXiYouDuDiaoLuo_04.xiYouDu_JZ = 0.3f;
			baoShiXiYouDuDiaoLuo_04.xiYouDu_XY = 0.5f;
			baoShiXiYouDuDiaoLuo_04.xiYouDu_SS = 0.075f;
			baoShiXiYouDuDiaoLuo_04.xiYouDu_CS = 0.025f + num;
			baoShiXiYouDuDiaoLuo_04.xiYouDu_YG = num2;
			return baoShiXiYouDuDiaoLuo_04;
		case 4u:
			baoShiXiYouDuDiaoLuo_05.xiYouDu_PT = 0.08f;
			baoShiXiYouDuDiaoLuo_05.xiYouDu_JZ = 0.15f;
			baoShiXiYouDuDiaoLuo_05.xiYouDu_XY = 0.6f;
			baoShiXiYouDuDiaoLuo_05.xiYouDu_SS = 0.14f;
			baoShiXiYouDuDiaoLuo_05.xiYouDu_CS = 0.03f + num;
			baoShiXiYouDuDiaoLuo_05.xiYouDu_YG = num2;
			return baoShiXiYouDuDiaoLuo_05;
		case 5u:
			baoShiXiYouDuDiaoLuo_06.xiYouDu_PT = 0f;
			baoShiXiYouDuDiaoLuo_06.xiYouDu_JZ = 0.16f;
			baoShiXiYouDuDiaoLuo_06.xiYouDu_XY = 0.36f;
			baoShiXiYouDuDiaoLuo_06.xiYouDu_SS = 0.44f;
			baoShiXiYouDuDiaoLuo_06.xiYouDu_CS = 0.04f + num;
			baoShiXiYouDuDiaoLuo_06.xiYouDu_YG = num2;
			return baoShiXiYouDuDiaoLuo_06;
		case 6u:
			baoShiXiYouDuDiaoLuo_07.xiYouDu_PT = 0f;
			baoShiXiYouDuDiaoLuo_07.xiYouDu_JZ = 0f;
			baoShiXiYouDuDiaoLuo_07.xiYouDu_XY = 0.25f;
			baoShiXiYouDuDiaoLuo_07.xiYouDu_SS = 0.7f;
			baoShiXiYouDuDiaoLuo_07.xiYouDu_CS = 0.05f + num;
			baoShiXiYouDuDiaoLuo_07.xiYouDu_YG = num2;
			return baoShiXiYouDuDiaoLuo_07;
		default:
			baoShiXiYouDuDiaoLuo_01.xiYouDu_PT = 0.5f;
			baoShiXiYouDuDiaoLuo_01.xiYouDu_JZ = 0.4f;
			baoShiXiYouDuDiaoLuo_01.xiYouDu_XY = 0.06f;
			baoShiXiYouDuDiaoLuo_01.xiYouDu_SS = 0.03f;
			baoShiXiYouDuDiaoLuo_01.xiYouDu_CS = 0.01f + num;
			baoShiXiYouDuDiaoLuo_01.xiYouDu_YG = num2;
			return baoShiXiYouDuDiaoLuo_01;
		}
	}

	/// <summary>
	/// Returns the shared pinJie table for cengJi 0 to 6; any other value gets the cengJi 0 table.
	/// </summary>
	public BaoShiPinJieDiaoLuo GetPinJieDiaoLuo(uint cj)
	{
		return cj switch
		{
			0u => baoShiPinJieDiaoLuo_01, 
			1u => baoShiPinJieDiaoLuo_02, 
			2u => baoShiPinJieDiaoLuo_03, 
			3u => baoShiPinJieDiaoLuo_04, 
			4u => baoShiPinJieDiaoLuo_05, 
			5u => baoShiPinJieDiaoLuo_06, 
			6u => baoShiPinJieDiaoLuo_07, 
			_ => baoShiPinJieDiaoLuo_01, 
		};
	}

	/// <summary>
	/// Rolls the rarity by stacking the six weights as adjacent slices of [0, 1 + bonuses] and
	/// testing from the top slice down. For example, at cengJi 0 with no pet, a roll of 0.97 fails
	/// the YuanGu slice (at least 1.0) and the ChuanShuo slice (0.99 to 1.0), then falls into
	/// ShiShi (0.96 to 0.99).
	/// </summary>
	private BaoShiXiYouDu RandomXiYouDu(uint cengJi)
	{
		// The roll range must equal the weight total built in GetXiYouDuDiaoLuo, so the two pet
		// bonuses are added here in the same way.
		float num = (1f + ((ChongWuPool.Instens.XieDaiChongWu == null) ? 0f : ChongWuPool.Instens.XieDaiChongWu.ChuanShuoBaoShiUp) + ((ChongWuPool.Instens.XieDaiChongWu == null) ? 0f : ChongWuPool.Instens.XieDaiChongWu.YuanGuBaoShiUp));
		float num2 = UnityEngine.Random.Range(0f, num);
		BaoShiXiYouDuDiaoLuo xiYouDuDiaoLuo = GetXiYouDuDiaoLuo(cengJi);
		// YuanGu is the top slice: from the sum of the other five weights up to the full range.
		// With ChuanShuoBaoShiUp 0.1 and YuanGuBaoShiUp 0.05 at cengJi 0, rolls from 1.10 to 1.15
		// land here.
		if (num2 < num && num2 >= xiYouDuDiaoLuo.xiYouDu_PT + xiYouDuDiaoLuo.xiYouDu_JZ + xiYouDuDiaoLuo.xiYouDu_XY + xiYouDuDiaoLuo.xiYouDu_SS + xiYouDuDiaoLuo.xiYouDu_CS)
		{
			return BaoShiXiYouDu.YuanGu;
		}
		if (num2 < num - xiYouDuDiaoLuo.xiYouDu_YG && num2 >= xiYouDuDiaoLuo.xiYouDu_PT + xiYouDuDiaoLuo.xiYouDu_JZ + xiYouDuDiaoLuo.xiYouDu_XY + xiYouDuDiaoLuo.xiYouDu_SS)
		{
			return BaoShiXiYouDu.ChuanShuo;
		}
		if (num2 < num - (xiYouDuDiaoLuo.xiYouDu_YG + xiYouDuDiaoLuo.xiYouDu_CS) && num2 >= xiYouDuDiaoLuo.xiYouDu_PT + xiYouDuDiaoLuo.xiYouDu_JZ + xiYouDuDiaoLuo.xiYouDu_XY)
		{
			return BaoShiXiYouDu.ShiShi;
		}
		if (num2 < num - (xiYouDuDiaoLuo.xiYouDu_YG + xiYouDuDiaoLuo.xiYouDu_CS + xiYouDuDiaoLuo.xiYouDu_SS) && num2 >= xiYouDuDiaoLuo.xiYouDu_PT + xiYouDuDiaoLuo.xiYouDu_JZ)
		{
			return BaoShiXiYouDu.XiYou;
		}
		if (num2 < num - (xiYouDuDiaoLuo.xiYouDu_YG + xiYouDuDiaoLuo.xiYouDu_CS + xiYouDuDiaoLuo.xiYouDu_SS + xiYouDuDiaoLuo.xiYouDu_XY) && num2 >= xiYouDuDiaoLuo.xiYouDu_PT)
		{
			return BaoShiXiYouDu.JingZhi;
		}
		// Whatever matched none of the upper slices is the lowest rarity.
		return BaoShiXiYouDu.PuTong;
	}

	/// <summary>
	/// Same slice-stacking as RandomXiYouDu over [0, 1], returning the zero-based pinJie. For
	/// cengJi 3, the cumulative bounds are 0.05, 0.45, 0.80, 0.95 and 1.0, so a roll of 0.82 fails
	/// the tests for 6, 5 and 4 and returns 3.
	/// </summary>
	private uint RandomPinJie(uint cengJi)
	{
		float num = UnityEngine.Random.Range(0f, 1f);
		BaoShiPinJieDiaoLuo pinJieDiaoLuo = GetPinJieDiaoLuo(cengJi);
		if (num < 1f && num >= pinJieDiaoLuo.pinJie_01 + pinJieDiaoLuo.pinJie_02 + pinJieDiaoLuo.pinJie_03 + pinJieDiaoLuo.pinJie_04 + pinJieDiaoLuo.pinJie_05 + pinJieDiaoLuo.pinJie_06)
		{
			return 6u;
		}
		if (num < 1f - pinJieDiaoLuo.pinJie_07 && num >= pinJieDiaoLuo.pinJie_01 + pinJieDiaoLuo.pinJie_02 + pinJieDiaoLuo.pinJie_03 + pinJieDiaoLuo.pinJie_04 + pinJieDiaoLuo.pinJie_05)
		{
			return 5u;
		}
		if (num < 1f - (pinJieDiaoLuo.pinJie_07 + pinJieDiaoLuo.pinJie_06) && num >= pinJieDiaoLuo.pinJie_01 + pinJieDiaoLuo.pinJie_02 + pinJieDiaoLuo.pinJie_03 + pinJieDiaoLuo.pinJie_04)
		{
			return 4u;
		}
		if (num < 1f - (pinJieDiaoLuo.pinJie_07 + pinJieDiaoLuo.pinJie_06 + pinJieDiaoLuo.pinJie_05) && num >= pinJieDiaoLuo.pinJie_01 + pinJieDiaoLuo.pinJie_02 + pinJieDiaoLuo.pinJie_03)
		{
			return 3u;
		}
		if (num < 1f - (pinJieDiaoLuo.pinJie_07 + pinJieDiaoLuo.pinJie_06 + pinJieDiaoLuo.pinJie_05 + pinJieDiaoLuo.pinJie_04) && num >= pinJieDiaoLuo.pinJie_01 + pinJieDiaoLuo.pinJie_02)
		{
			return 2u;
		}
		if (num < 1f - (pinJieDiaoLuo.pinJie_07 + pinJieDiaoLuo.pinJie_06 + pinJieDiaoLuo.pinJie_05 + pinJieDiaoLuo.pinJie_04 + pinJieDiaoLuo.pinJie_03) && num >= pinJieDiaoLuo.pinJie_01)
		{
			return 1u;
		}
		// Rolls below pinJie_01 give pinJie 0.
		return 0u;
	}

	/// <summary>
	/// Rolls the baoShiZhuanShuID from baoShiZhongLeiDiaoLuo with the same slice-stacking: the
	/// cumulative bounds are 0.30, 0.55, 0.75, 0.90, 0.97 and 1.0, so a roll of 0.92 returns 4.
	/// </summary>
	public uint RandomYanSeBaoShi()
	{
		float num = UnityEngine.Random.Range(0f, 1f);
		if (num < 1f && num >= baoShiZhongLeiDiaoLuo[0] + baoShiZhongLeiDiaoLuo[1] + baoShiZhongLeiDiaoLuo[2] + baoShiZhongLeiDiaoLuo[3] + baoShiZhongLeiDiaoLuo[4])
		{
			return 5u;
		}
		if (num < 1f - baoShiZhongLeiDiaoLuo[5] && num >= baoShiZhongLeiDiaoLuo[0] + baoShiZhongLeiDiaoLuo[1] + baoShiZhongLeiDiaoLuo[2] + baoShiZhongLeiDiaoLuo[3])
		{
			return 4u;
		}
		if (num < 1f - (baoShiZhongLeiDiaoLuo[5] + baoShiZhongLeiDiaoLuo[4]) && num >= baoShiZhongLeiDiaoLuo[0] + baoShiZhongLeiDiaoLuo[1] + baoShiZhongLeiDiaoLuo[2])
		{
			return 3u;
		}
		if (num < 1f - (baoShiZhongLeiDiaoLuo[5] + baoShiZhongLeiDiaoLuo[4] + baoShiZhongLeiDiaoLuo[3]) && num >= baoShiZhongLeiDiaoLuo[0] + baoShiZhongLeiDiaoLuo[1])
		{
			return 2u;
		}
		if (num < 1f - (baoShiZhongLeiDiaoLuo[5] + baoShiZhongLeiDiaoLuo[4] + baoShiZhongLeiDiaoLuo[3] + baoShiZhongLeiDiaoLuo[2]) && num >= baoShiZhongLeiDiaoLuo[0])
		{
			return 1u;
		}
		return 0u;
	}

	/// <summary>
	/// An unknown baoShiZhuanShuID falls back to the first sprite array; the pinJie index is not
	/// range-checked.
	/// </summary>
	public Sprite GetBaoShiSprite(ShenQiBaoShiClass baoShi)
	{
		uint num = baoShi.baoShiZhuanShuID;
		uint num2 = baoShi.baoShiPinJie;
		return num switch
		{
			0u => hongBaoShiSprites[num2], 
			1u => lvBaoShiSprites[num2], 
			2u => lanBaoShiSprites[num2], 
			3u => huangBaoShiSprites[num2], 
			4u => ziBaoShiSprites[num2], 
			5u => zuanShiSprites[num2], 
			_ => hongBaoShiSprites[num2], 
		};
	}

	public ulong BaoShiSuiPian => baoShiSuiPian;

	public ulong BaoShiSuiPianMax => 99999999uL;

	public uint BaoShiLevelMax => 100u;

	public uint BaoShiDaiMax => 200u;

	public BaoShiTongJi BaoShiTongJi => baoShiTongJi;

	public List<ShenQiBaoShiClass> Hero01BaoShiList => hero01BaoShiList;

	public List<ShenQiBaoShiClass> Hero02BaoShiList => hero02BaoShiList;

	public List<ShenQiBaoShiClass> Hero03BaoShiList => hero03BaoShiList;

	public List<ShenQiBaoShiClass> Hero04BaoShiList => hero04BaoShiList;

	public List<ShenQiBaoShiClass> Hero05BaoShiList => hero05BaoShiList;

	public List<ShenQiBaoShiClass> Hero06BaoShiList => hero06BaoShiList;

	/// <summary>
	/// Base suiPian value: (pinJie+1) × (rarity index+1)² × (zhuanShuID+1) × level, computed in
	/// double and truncated. For example, pinJie 2, rarity index 2, ID 1 and level 10 give 3 × 9 ×
	/// 2 × 10 = 540. A level of 0 gives 0.
	/// </summary>
	public ulong JiSuanSuiPian(ShenQiBaoShiClass baoShi)
	{
		return (ulong)((baoShi.baoShiPinJie + 1) * Math.Pow((int)baoShi.baoShiXiYouDu + 1, 2.0) * (baoShi.baoShiZhuanShuID + 1) * baoShi.baoShiLevel);
	}

	/// <summary>
	/// MoShi value exists only for YuanGu items: 10 × (pinJie+1) × (zhuanShuID+1) × level, so
	/// pinJie 0, ID 0 and level 1 give 10. Every other rarity gives 0.
	/// </summary>
	public ulong JiSuanMoShi(ShenQiBaoShiClass baoShi)
	{
		if (baoShi.baoShiXiYouDu != BaoShiXiYouDu.YuanGu)
		{
			return 0uL;
		}
		return 10 * (baoShi.baoShiPinJie + 1) * (baoShi.baoShiZhuanShuID + 1) * baoShi.baoShiLevel;
	}

	/// <summary>
	/// Level-up suiPian cost: the base value scaled down by the carried pet's NeedBaoShiSuiPianDown
	/// fraction and floored; 540 with a reduction of 0.5 costs 270.
	/// </summary>
	public ulong GetLevelUpSuiPianShu(ShenQiBaoShiClass baoShi)
	{
		return (ulong)Math.Floor((float)JiSuanSuiPian(baoShi) * (1f - ((ChongWuPool.Instens.XieDaiChongWu == null) ? 0f : ChongWuPool.Instens.XieDaiChongWu.NeedBaoShiSuiPianDown)));
	}

	/// <summary>
	/// The MoShi cost uses the same NeedBaoShiSuiPianDown reduction as the suiPian cost.
	/// </summary>
	public ulong GetLevelUpMoShi(ShenQiBaoShiClass baoShi)
	{
		return (ulong)Math.Floor((float)JiSuanMoShi(baoShi) * (1f - ((ChongWuPool.Instens.XieDaiChongWu == null) ? 0f : ChongWuPool.Instens.XieDaiChongWu.NeedBaoShiSuiPianDown)));
	}

	/// <summary>
	/// Success chance falls linearly with level, offset by rarity, then the pet's BaoShiLevelUpUp
	/// is added and the result is capped at 1; there is no lower clamp.
	/// </summary>
	public float GetLevelUpChengGongLv(ShenQiBaoShiClass baoShi)
	{
		BaoShiXiYouDu baoShiXiYouDu = baoShi.baoShiXiYouDu;
		uint baoShiLevel = baoShi.baoShiLevel;
		float num;
		switch (baoShiXiYouDu)
		{
		case BaoShiXiYouDu.PuTong:
			num = 1f;
			break;
		case BaoShiXiYouDu.JingZhi:
			// With the level capped at 100, this stays at 0.9 or more, and it is at least 1 below
			// level 90, where the cap applies.
			num = (float)(190 - baoShiLevel) * 0.01f;
			break;
		case BaoShiXiYouDu.XiYou:
			num = (float)(180 - baoShiLevel) * 0.01f;
			break;
		case BaoShiXiYouDu.ShiShi:
			num = (float)(170 - baoShiLevel) * 0.01f;
			break;
		case BaoShiXiYouDu.ChuanShuo:
			num = (float)(110 - baoShiLevel) * 0.01f;
			break;
		case BaoShiXiYouDu.YuanGu:
			// Level 1 gives 1.0, level 50 gives 0.51 and level 100 gives 0.01 before the pet
			// bonus.
			num = (float)(101 - baoShiLevel) * 0.01f;
			break;
		default:
			num = 0f;
			break;
		}
		num += ((ChongWuPool.Instens.XieDaiChongWu == null) ? 0f : ChongWuPool.Instens.XieDaiChongWu.BaoShiLevelUpUp);
		// Values above 1 are clamped so the caller's roll in [0, 1] succeeds every time.
		if (!(num > 1f))
		{
			return num;
		}
		return 1f;
	}

	/// <summary>
	/// Decomposing returns half the base suiPian value, rounded down but at least 1, so 540 gives
	/// 270, and an item whose half is 0 still gives 1.
	/// </summary>
	public ulong GetFenJieSuiPianShu(ShenQiBaoShiClass baoShi)
	{
		ulong num = JiSuanSuiPian(baoShi) / 2;
		return (ulong)((num != 0) ? ((long)num) : 1);
	}

	/// <summary>
	/// Half the MoShi value; only YuanGu items are lifted to a minimum of 1, and other rarities
	/// give 0.
	/// </summary>
	public ulong GetFenJieMoShiShu(ShenQiBaoShiClass baoShi)
	{
		ulong num = JiSuanMoShi(baoShi) / 2;
		if (baoShi.baoShiXiYouDu == BaoShiXiYouDu.YuanGu && num == 0)
		{
			num = 1uL;
		}
		return num;
	}

	/// <summary>
	/// Previews a one-click decompose for the list that heroID 1 to 6 selects: it sums the
	/// decompose suiPian and MoShi of every unequipped item whose rarity index is flagged in
	/// xiYouDu, and returns [suiPian, MoShi]. xiYouDu longer than 6 throws, and another heroID
	/// gives [0, 0]. The sums ignore the 99999999 cap that FenSuiBaoShi applies.
	/// </summary>
	public ulong[] GetYiJianFenJieShu(int heroID, bool[] xiYouDu)
	{
		ulong[] array = new ulong[2];
		ulong[] array2 = new ulong[6];
		ulong[] array3 = new ulong[6];
		switch (heroID)
		{
		case 1:
			for (int i = 0; i < xiYouDu.Length; i++)
			{
				if (xiYouDu[i])
				{
					for (int j = 0; j < Hero01BaoShiList.Count; j++)
					{
						// Same filter as YiJianFenJieBaoShi: the rarity index matches the flag
						// position and the item is not equipped.
						if ((int)Hero01BaoShiList[j].baoShiXiYouDu == i && !Hero01BaoShiList[j].isZhuangBei)
						{
							array2[i] += GetFenJieSuiPianShu(Hero01BaoShiList[j]);
							if (Hero01BaoShiList[j].baoShiXiYouDu == BaoShiXiYouDu.YuanGu)
							{
								array3[i] += GetFenJieMoShiShu(Hero01BaoShiList[j]);
							}
						}
					}
					continue;
				}
				// Unflagged rarities contribute nothing to the totals.
				array2[i] = 0uL;
				array3[i] = 0uL;
			}
			break;
		case 2:
			for (int j = 0; j < xiYouDu.Length; j++)
			{
				if (xiYouDu[j])
				{
					for (int i = 0; i < Hero02BaoShiList.Count; i++)
					{
						if ((int)Hero02BaoShiList[i].baoShiXiYouDu == j && !Hero02BaoShiList[i].isZhuangBei)
						{
							array2[j] += GetFenJieSuiPianShu(Hero02BaoShiList[i]);
							if (Hero02BaoShiList[i].baoShiXiYouDu == BaoShiXiYouDu.YuanGu)
							{
								array3[j] += GetFenJieMoShiShu(Hero02BaoShiList[i]);
							}
						}
					}
					continue;
				}
				array2[j] = 0uL;
				array3[j] = 0uL;
			}
			break;
		case 3:
			for (int j = 0; j < xiYouDu.Length; j++)
			{
				if (xiYouDu[j])
				{
					for (int i = 0; i < Hero03BaoShiList.Count; i++)
					{
						if ((int)Hero03BaoShiList[i].baoShiXiYouDu == j && !Hero03BaoShiList[i].isZhuangBei)
						{
							array2[j] += GetFenJieSuiPianShu(Hero03BaoShiList[i]);
							if (Hero03BaoShiList[i].baoShiXiYouDu == BaoShiXiYouDu.YuanGu)
							{
								array3[j] += GetFenJieMoShiShu(Hero03BaoShiList[i]);
							}
						}
					}
					continue;
				}
				array2[j] = 0uL;
				array3[j] = 0uL;
			}
			break;
		case 4:
			for (int j = 0; j < xiYouDu.Length; j++)
			{
				if (xiYouDu[j])
				{
					for (int i = 0; i < Hero04BaoShiList.Count; i++)
					{
						if ((int)Hero04BaoShiList[i].baoShiXiYouDu == j && !Hero04BaoShiList[i].isZhuangBei)
						{
							array2[j] += GetFenJieSuiPianShu(Hero04BaoShiList[i]);
							if (Hero04BaoShiList[i].baoShiXiYouDu == BaoShiXiYouDu.YuanGu)
							{
								array3[j] += GetFenJieMoShiShu(Hero04BaoShiList[i]);
							}
						}
					}
					continue;
				}
				array2[j] = 0uL;
				array3[j] = 0uL;
			}
			break;
		case 5:
			for (int j = 0; j < xiYouDu.Length; j++)
			{
				if (xiYouDu[j])
				{
					for (int i = 0; i < Hero05BaoShiList.Count; i++)
					{
						if ((int)Hero05BaoShiList[i].baoShiXiYouDu == j && !Hero05BaoShiList[i].isZhuangBei)
						{
							array2[j] += GetFenJieSuiPianShu(Hero05BaoShiList[i]);
							if (Hero05BaoShiList[i].baoShiXiYouDu == BaoShiXiYouDu.YuanGu)
							{
								array3[j] += GetFenJieMoShiShu(Hero05BaoShiList[i]);
							}
						}
					}
					continue;
				}
				array2[j] = 0uL;
				array3[j] = 0uL;
			}
			break;
		case 6:
			for (int j = 0; j < xiYouDu.Length; j++)
			{
				if (xiYouDu[j])
				{
					for (int i = 0; i < Hero06BaoShiList.Count; i++)
					{
						if ((int)Hero06BaoShiList[i].baoShiXiYouDu == j && !Hero06BaoShiList[i].isZhuangBei)
						{
							array2[j] += GetFenJieSuiPianShu(Hero06BaoShiList[i]);
							if (Hero06BaoShiList[i].baoShiXiYouDu == BaoShiXiYouDu.YuanGu)
							{
								array3[j] += GetFenJieMoShiShu(Hero06BaoShiList[i]);
							}
						}
					}
					continue;
				}
				array2[j] = 0uL;
				array3[j] = 0uL;
			}
			break;
		}
		// Both totals add the six per-rarity sums.
		array[0] = array2[0] + array2[1] + array2[2] + array2[3] + array2[4] + array2[5];
		array[1] = array3[0] + array3[1] + array3[2] + array3[3] + array3[4] + array3[5];
		return array;
	}

	public ulong BaoShiJiaCheng_JiChuMax => 10uL;

	/// <summary>
	/// Bonus value of an item. For YuanGu and ChuanShuo the (zhuanShuID+1) factor cancels and a
	/// lower pinJie doubles the power of two, so a level 1 YuanGu gives 50 × 1 × 64 = 3200 at
	/// pinJie 0 and 50 × 7 × 1 = 350 at pinJie 6.
	/// </summary>
	public ulong GetBaoShiJiaCheng(ShenQiBaoShiClass baoShi)
	{
		if (baoShi.baoShiXiYouDu == BaoShiXiYouDu.YuanGu)
		{
			return (ulong)(50 * baoShi.baoShiLevel * (baoShi.baoShiPinJie + 1) * (baoShi.baoShiZhuanShuID + 1) * Math.Pow(2.0, 6u - baoShi.baoShiPinJie) / (baoShi.baoShiZhuanShuID + 1));
		}
		if (baoShi.baoShiXiYouDu == BaoShiXiYouDu.ChuanShuo)
		{
			return (ulong)(10 * baoShi.baoShiLevel * (baoShi.baoShiPinJie + 1) * (baoShi.baoShiZhuanShuID + 1) * Math.Pow(2.0, 6u - baoShi.baoShiPinJie) / (baoShi.baoShiZhuanShuID + 1));
		}
		// Other rarities: 10 × (zhuanShuID+1) × (pinJie+1) × (rarity index+1)² × level; ID 0,
		// pinJie 0, rarity index 1 and level 5 give 10 × 1 × 1 × 4 × 5 = 200.
		return (ulong)(10 * (baoShi.baoShiZhuanShuID + 1) * (baoShi.baoShiPinJie + 1) * Math.Pow((int)baoShi.baoShiXiYouDu + 1, 2.0) * baoShi.baoShiLevel);
	}

	/// <summary>
	/// Draw cost grows with the square of level: level 3 needs [9000, 7200].
	/// </summary>
	public ulong[] GetChouBaoShiNeedZiYuanShu(int level)
	{
		ulong num = (ulong)Math.Floor(1000.0 * Math.Pow(level, 2.0));
		ulong num2 = (ulong)Math.Floor(800.0 * Math.Pow(level, 2.0));
		return new ulong[2] { num, num2 };
	}

	/// <summary>
	/// Builds a display name from the rarity label, a fixed separator, the one-based pinJie and a
	/// suffix per baoShiZhuanShuID; an unknown ID uses the ID 0 suffix.
	/// </summary>
	public string GetBaoShiName(ShenQiBaoShiClass baoShi)
	{
		return baoShi.baoShiZhuanShuID switch
		{
			0u => BaoShiXiYouStr(baoShi.baoShiXiYouDu) + "的" + (baoShi.baoShiPinJie + 1) + "阶红宝石", 
			1u => BaoShiXiYouStr(baoShi.baoShiXiYouDu) + "的" + (baoShi.baoShiPinJie + 1) + "阶绿宝石", 
			2u => BaoShiXiYouStr(baoShi.baoShiXiYouDu) + "的" + (baoShi.baoShiPinJie + 1) + "阶蓝宝石", 
			3u => BaoShiXiYouStr(baoShi.baoShiXiYouDu) + "的" + (baoShi.baoShiPinJie + 1) + "阶黄宝石", 
			4u => BaoShiXiYouStr(baoShi.baoShiXiYouDu) + "的" + (baoShi.baoShiPinJie + 1) + "阶紫宝石", 
			5u => BaoShiXiYouStr(baoShi.baoShiXiYouDu) + "的" + (baoShi.baoShiPinJie + 1) + "阶玉石", 
			_ => BaoShiXiYouStr(baoShi.baoShiXiYouDu) + "的" + (baoShi.baoShiPinJie + 1) + "阶红宝石", 
		};
	}

	/// <summary>
	/// Display colour per rarity; unknown values get the same grey as the first rarity.
	/// </summary>
	public Color BaoShiXiYouYanSe(BaoShiXiYouDu xiYou)
	{
		return xiYou switch
		{
			BaoShiXiYouDu.PuTong => new Color(0.8f, 0.8f, 0.8f), 
			BaoShiXiYouDu.JingZhi => new Color(0.25f, 1f, 0f), 
			BaoShiXiYouDu.XiYou => new Color(0f, 0.58f, 1f), 
			BaoShiXiYouDu.ShiShi => new Color(0.9f, 0f, 1f), 
			BaoShiXiYouDu.ChuanShuo => new Color(1f, 0.87f, 0f), 
			BaoShiXiYouDu.YuanGu => Color.red, 
			_ => new Color(0.8f, 0.8f, 0.8f), 
		};
	}

	public string BaoShiXiYouStr(BaoShiXiYouDu xiYou)
	{
		return xiYou switch
		{
			BaoShiXiYouDu.PuTong => "普通", 
			BaoShiXiYouDu.JingZhi => "精制", 
			BaoShiXiYouDu.XiYou => "稀有", 
			BaoShiXiYouDu.ShiShi => "史诗", 
			BaoShiXiYouDu.ChuanShuo => "传说", 
			BaoShiXiYouDu.YuanGu => "远古", 
			_ => "普通", 
		};
	}

	/// <summary>
	/// Looks up an item by baoShiID in the saved snapshot array that heroID 1 to 6 selects,
	/// stopping at the first match. An unknown heroID or ID returns the shared BaoShi_null.
	/// </summary>
	public ShenQiBaoShiClass IDGetBaoShi(int heroID, ulong baoShiID)
	{
		// BaoShi_null is one static instance, so changing the returned object changes every later
		// not-found result.
		ShenQiBaoShiClass result = BaoShi_null;
		int num = 0;
		switch (heroID)
		{
		case 1:
			for (int i = 0; i < heros01ShenQiBaoShi.hero01BaoShi.Length; i++)
			{
				if (heros01ShenQiBaoShi.hero01BaoShi[i].baoShiID == baoShiID)
				{
					result = heros01ShenQiBaoShi.hero01BaoShi[i];
					num++;
					break;
				}
			}
			break;
		case 2:
			for (int i = 0; i < heros02ShenQiBaoShi.hero02BaoShi.Length; i++)
			{
				if (heros02ShenQiBaoShi.hero02BaoShi[i].baoShiID == baoShiID)
				{
					result = heros02ShenQiBaoShi.hero02BaoShi[i];
					num++;
					break;
				}
			}
			break;
		case 3:
			for (int i = 0; i < heros03ShenQiBaoShi.hero03BaoShi.Length; i++)
			{
				if (heros03ShenQiBaoShi.hero03BaoShi[i].baoShiID == baoShiID)
				{
					result = heros03ShenQiBaoShi.hero03BaoShi[i];
					num++;
					break;
				}
			}
			break;
		case 4:
			for (int i = 0; i < heros04ShenQiBaoShi.hero04BaoShi.Length; i++)
			{
				if (heros04ShenQiBaoShi.hero04BaoShi[i].baoShiID == baoShiID)
				{
					result = heros04ShenQiBaoShi.hero04BaoShi[i];
					num++;
					break;
				}
			}
			break;
		case 5:
			for (int i = 0; i < heros05ShenQiBaoShi.hero05BaoShi.Length; i++)
			{
				if (heros05ShenQiBaoShi.hero05BaoShi[i].baoShiID == baoShiID)
				{
					result = heros05ShenQiBaoShi.hero05BaoShi[i];
					num++;
					break;
				}
			}
			break;
		case 6:
			for (int i = 0; i < heros06ShenQiBaoShi.hero06BaoShi.Length; i++)
			{
				if (heros06ShenQiBaoShi.hero06BaoShi[i].baoShiID == baoShiID)
				{
					result = heros06ShenQiBaoShi.hero06BaoShi[i];
					num++;
					break;
				}
			}
			break;
		default:
			result = BaoShi_null;
			break;
		}
		return result;
	}

	/// <summary>
	/// Creates one item from the cengJi tables without adding it to any list (the caller must pass
	/// it to AddBaoShi), and updates and saves the tally even when the item is never kept.
	/// </summary>
	public ShenQiBaoShiClass GetRandomBaoShi(uint cengJiID)
	{
		ShenQiBaoShiClass shenQiBaoShiClass = new ShenQiBaoShiClass();
		// Incrementing before building the ID gives each item ID 1000 plus the new total, which
		// stays unique only while the saved tally is kept.
		baoShiTongJi.baoShiZongShu++;
		shenQiBaoShiClass.baoShiID = needMuCai_JiChu + BaoShiTongJi.baoShiZongShu;
		shenQiBaoShiClass.baoShiZhuanShuID = RandomYanSeBaoShi();
		shenQiBaoShiClass.baoShiPinJie = RandomPinJie(cengJiID);
		// Rarity is rolled before the level because GetBaoShiLevel needs it to pick the range.
		BaoShiXiYouDu baoShiXiYouDu = (shenQiBaoShiClass.baoShiXiYouDu = RandomXiYouDu(cengJiID));
		BaoShiLevel baoShiLevel = GetBaoShiLevel(cengJiID, baoShiXiYouDu);
		// The float overload is used because maxLevel is cast to float; truncation makes maxLevel
		// come up only on an exact top roll.
		shenQiBaoShiClass.baoShiLevel = (uint)UnityEngine.Random.Range(baoShiLevel.minLevel, (float)baoShiLevel.maxLevel);
		shenQiBaoShiClass.isZhuangBei = false;
		shenQiBaoShiClass.zhuangBeiID = new int[2] { -1, -1 };
		// The tally is counted by the item's final rarity, colour and pinJie, so it must run after
		// all three are set.
		JiSuanTongJi(shenQiBaoShiClass);
		string value = JsonUtility.ToJson(baoShiTongJi);
		Debug.Log(value);
		ES2.Save(value, baoShiTongJiKey);
		return shenQiBaoShiClass;
	}

	/// <summary>
	/// Grants one ChuanShuo item at level 1 straight into its list and shows a notice. If the list
	/// is full, it returns early: the item is dropped, and the raised baoShiZongShu stays in memory
	/// until the next tally save.
	/// </summary>
	public void BaoShiMiMi()
	{
		ShenQiBaoShiClass shenQiBaoShiClass = new ShenQiBaoShiClass();
		baoShiTongJi.baoShiZongShu++;
		shenQiBaoShiClass.baoShiID = needMuCai_JiChu + BaoShiTongJi.baoShiZongShu;
		shenQiBaoShiClass.baoShiZhuanShuID = RandomYanSeBaoShi();
		// The integer overload excludes the upper bound, so pinJie is 4, 5 or 6.
		shenQiBaoShiClass.baoShiPinJie = (uint)UnityEngine.Random.Range(4, 7);
		BaoShiXiYouDu baoShiXiYouDu = (shenQiBaoShiClass.baoShiXiYouDu = BaoShiXiYouDu.ChuanShuo);
		shenQiBaoShiClass.baoShiLevel = 1u;
		shenQiBaoShiClass.isZhuangBei = false;
		shenQiBaoShiClass.zhuangBeiID = new int[2] { -1, -1 };
		if (!AddBaoShi(shenQiBaoShiClass))
		{
			return;
		}
		JiSuanTongJi(shenQiBaoShiClass);
		string value = JsonUtility.ToJson(baoShiTongJi);
		ES2.Save(value, baoShiTongJiKey);
		TiShiManager.Instens.SetTiShi("获得：" + GetBaoShiName(shenQiBaoShiClass));
	}

	/// <summary>
	/// Makes a level 1 YuanGu item without adding it to a list; pinJie is a truncated float roll in
	/// [0, jieDuanMax], so for jieDuanMax 2 it is 0 or 1 except on an exact top roll, and 0 gives
	/// pinJie 0.
	/// </summary>
	private ShenQiBaoShiClass SuiJiYuanGu(uint jieDuanMax)
	{
		ShenQiBaoShiClass shenQiBaoShiClass = new ShenQiBaoShiClass();
		baoShiTongJi.baoShiZongShu++;
		shenQiBaoShiClass.baoShiID = needMuCai_JiChu + BaoShiTongJi.baoShiZongShu;
		shenQiBaoShiClass.baoShiZhuanShuID = RandomYanSeBaoShi();
		shenQiBaoShiClass.baoShiPinJie = (uint)UnityEngine.Random.Range(0f, jieDuanMax);
		BaoShiXiYouDu baoShiXiYouDu = (shenQiBaoShiClass.baoShiXiYouDu = BaoShiXiYouDu.YuanGu);
		shenQiBaoShiClass.baoShiLevel = 1u;
		shenQiBaoShiClass.isZhuangBei = false;
		shenQiBaoShiClass.zhuangBeiID = new int[2] { -1, -1 };
		JiSuanTongJi(shenQiBaoShiClass);
		string value = JsonUtility.ToJson(baoShiTongJi);
		ES2.Save(value, baoShiTongJiKey);
		return shenQiBaoShiClass;
	}

	/// <summary>
	/// Same as SuiJiYuanGu, except the rarity is ChuanShuo.
	/// </summary>
	private ShenQiBaoShiClass SuiJiChuanShuo(uint jieDuanMax)
	{
		ShenQiBaoShiClass shenQiBaoShiClass = new ShenQiBaoShiClass();
		baoShiTongJi.baoShiZongShu++;
		shenQiBaoShiClass.baoShiID = needMuCai_JiChu + BaoShiTongJi.baoShiZongShu;
		shenQiBaoShiClass.baoShiZhuanShuID = RandomYanSeBaoShi();
		shenQiBaoShiClass.baoShiPinJie = (uint)UnityEngine.Random.Range(0f, jieDuanMax);
		BaoShiXiYouDu baoShiXiYouDu = (shenQiBaoShiClass.baoShiXiYouDu = BaoShiXiYouDu.ChuanShuo);
		shenQiBaoShiClass.baoShiLevel = 1u;
		shenQiBaoShiClass.isZhuangBei = false;
		shenQiBaoShiClass.zhuangBeiID = new int[2] { -1, -1 };
		JiSuanTongJi(shenQiBaoShiClass);
		string value = JsonUtility.ToJson(baoShiTongJi);
		ES2.Save(value, baoShiTongJiKey);
		return shenQiBaoShiClass;
	}

	/// <summary>
	/// Builds a level 1 item with the caller's colour, pinJie and rarity, without validating them
	/// and without adding it to a list.
	/// </summary>
	public ShenQiBaoShiClass ZhiDingBaoShi(uint yanSe, uint jieDuan, BaoShiXiYouDu xYD)
	{
		ShenQiBaoShiClass shenQiBaoShiClass = new ShenQiBaoShiClass();
		baoShiTongJi.baoShiZongShu++;
		shenQiBaoShiClass.baoShiID = needMuCai_JiChu + BaoShiTongJi.baoShiZongShu;
		shenQiBaoShiClass.baoShiZhuanShuID = yanSe;
		shenQiBaoShiClass.baoShiPinJie = jieDuan;
		shenQiBaoShiClass.baoShiXiYouDu = xYD;
		shenQiBaoShiClass.baoShiLevel = 1u;
		shenQiBaoShiClass.isZhuangBei = false;
		shenQiBaoShiClass.zhuangBeiID = new int[2] { -1, -1 };
		JiSuanTongJi(shenQiBaoShiClass);
		string value = JsonUtility.ToJson(baoShiTongJi);
		ES2.Save(value, baoShiTongJiKey);
		return shenQiBaoShiClass;
	}

	/// <summary>
	/// Chooses how an item is generated: a 1% roll leads to the special branch, and inside it a
	/// further 0.2% gives a YuanGu item, so a YuanGu item comes about 0.002% of the time. Otherwise
	/// it is a regular draw at cengJi 3 or above, scaled by nanDu.
	/// </summary>
	public ShenQiBaoShiClass GetMoshiKuBaoShi(int nanDu)
	{
		ShenQiBaoShiClass result;
		if (UnityEngine.Random.Range(0f, 1f) <= 0.01f)
		{
			if (UnityEngine.Random.Range(0f, 1f) <= 0.002f)
			{
				// YuanGu pinJie cap grows with nanDu at 0.05 per step, capped at 6: nanDu 100
				// gives 5.
				uint num = (uint)(nanDu * 0.05f);
				if (num > 6)
				{
					num = 6u;
				}
				result = SuiJiYuanGu(num);
			}
			else
			{
				// ChuanShuo pinJie cap grows twice as fast, so nanDu 60 already reaches the cap of
				// 6.
				uint num2 = (uint)(nanDu * 0.1f);
				if (num2 > 6)
				{
					num2 = 6u;
				}
				result = SuiJiChuanShuo(num2);
			}
		}
		else
		{
			// Upper cengJi bound is 3 plus 0.2 per nanDu step, capped at 6. For nanDu 10 it is 5,
			// so the truncated roll gives cengJi 3 or 4 (5 only on an exact top roll), and nanDu 0
			// gives cengJi 3.
			uint num3 = 3 + (uint)((float)nanDu * 0.2f);
			if (num3 > 6)
			{
				num3 = 6u;
			}
			result = GetRandomBaoShi((uint)UnityEngine.Random.Range(3f, num3));
		}
		return result;
	}

	/// <summary>
	/// Raises one tally counter each for rarity, colour and pinJie; values outside the known cases
	/// change nothing. The caller saves the tally afterwards.
	/// </summary>
	private void JiSuanTongJi(ShenQiBaoShiClass baoShi)
	{
		switch (baoShi.baoShiXiYouDu)
		{
		case BaoShiXiYouDu.PuTong:
			baoShiTongJi.baoShiShu_PuTong++;
			break;
		case BaoShiXiYouDu.JingZhi:
			baoShiTongJi.baoShiShu_JingZhi++;
			break;
		case BaoShiXiYouDu.XiYou:
			baoShiTongJi.baoShiShu_XiYou++;
			break;
		case BaoShiXiYouDu.ShiShi:
			baoShiTongJi.baoShiShu_ShiShi++;
			break;
		case BaoShiXiYouDu.ChuanShuo:
			baoShiTongJi.baoShiShu_ChuanShuo++;
			break;
		case BaoShiXiYouDu.YuanGu:
			baoShiTongJi.baoShiShu_YuanGu++;
			break;
		}
		switch (baoShi.baoShiZhuanShuID)
		{
		case 0u:
			baoShiTongJi.baoShiShu_Hong++;
			break;
		case 1u:
			baoShiTongJi.baoShiShu_Lv++;
			break;
		case 2u:
			baoShiTongJi.baoShiShu_lan++;
			break;
		case 3u:
			baoShiTongJi.baoShiShu_Huang++;
			break;
		case 4u:
			baoShiTongJi.baoShiShu_Zi++;
			break;
		case 5u:
			baoShiTongJi.baoShiShu_Zuan++;
			break;
		}
		switch (baoShi.baoShiPinJie)
		{
		case 0u:
			baoShiTongJi.baoShiShuJie_01++;
			break;
		case 1u:
			baoShiTongJi.baoShiShuJie_02++;
			break;
		case 2u:
			baoShiTongJi.baoShiShuJie_03++;
			break;
		case 3u:
			baoShiTongJi.baoShiShuJie_04++;
			break;
		case 4u:
			baoShiTongJi.baoShiShuJie_05++;
			break;
		case 5u:
			baoShiTongJi.baoShiShuJie_06++;
			break;
		case 6u:
			baoShiTongJi.baoShiShuJie_07++;
			break;
		}
	}

	/// <summary>
	/// Refuses only when the counter is already at the cap; otherwise it adds the amount and
	/// clamps, so 99999990 plus 20 stores 99999999 and still returns true.
	/// </summary>
	public bool AddBaoShiSuiPian(ulong l)
	{
		if (baoShiSuiPian >= 99999999)
		{
			return false;
		}
		baoShiSuiPian += l;
		if (baoShiSuiPian > BaoShiSuiPianMax)
		{
			baoShiSuiPian = BaoShiSuiPianMax;
		}
		ES2.Save(baoShiSuiPian, baoShiSuiPianKey);
		return true;
	}

	/// <summary>
	/// All or nothing: when the amount exceeds the balance, nothing is taken and false is returned.
	/// </summary>
	public bool RemoveBaoShiSuiPian(ulong l)
	{
		if (baoShiSuiPian < l)
		{
			return false;
		}
		baoShiSuiPian -= l;
		ES2.Save(baoShiSuiPian, baoShiSuiPianKey);
		return true;
	}

	/// <summary>
	/// Appends the item to the list that its baoShiZhuanShuID selects, unless that list already
	/// holds 200 items; an ID outside 0 to 5 is rejected. On success it sorts and saves that list
	/// and asks ShuJuDate for a delayed save.
	/// </summary>
	public bool AddBaoShi(ShenQiBaoShiClass baoShiClass)
	{
		bool flag;
		switch (baoShiClass.baoShiZhuanShuID)
		{
		case 0u:
			if (hero01BaoShiList.Count >= BaoShiDaiMax)
			{
				flag = true;
			}
			else
			{
				hero01BaoShiList.Add(baoShiClass);
				flag = false;
			}
			break;
		case 1u:
			if (hero02BaoShiList.Count >= BaoShiDaiMax)
			{
				flag = true;
			}
			else
			{
				hero02BaoShiList.Add(baoShiClass);
				flag = false;
			}
			break;
		case 2u:
			if (hero03BaoShiList.Count >= BaoShiDaiMax)
			{
				flag = true;
			}
			else
			{
				hero03BaoShiList.Add(baoShiClass);
				flag = false;
			}
			break;
		case 3u:
			if (hero04BaoShiList.Count >= BaoShiDaiMax)
			{
				flag = true;
			}
			else
			{
				hero04BaoShiList.Add(baoShiClass);
				flag = false;
			}
			break;
		case 4u:
			if (hero05BaoShiList.Count >= BaoShiDaiMax)
			{
				flag = true;
			}
			else
			{
				hero05BaoShiList.Add(baoShiClass);
				flag = false;
			}
			break;
		case 5u:
			if (hero06BaoShiList.Count >= BaoShiDaiMax)
			{
				flag = true;
			}
			else
			{
				hero06BaoShiList.Add(baoShiClass);
				flag = false;
			}
			break;
		// An unknown ID is treated like a full list.
		default:
			flag = true;
			break;
		}
		if (flag)
		{
			return false;
		}
		SaveHeroBaoShi(baoShiClass.baoShiZhuanShuID);
		ShuJuDate.Instance.YanShiSaveGame();
		return true;
	}

	/// <summary>
	/// Removes the first entry that List.Remove matches in the list selected by baoShiZhuanShuID,
	/// then saves that list and asks ShuJuDate for a delayed save; the save happens even if nothing
	/// was removed.
	/// </summary>
	public void RemoveBaoShi(ShenQiBaoShiClass baoShiClass)
	{
		switch (baoShiClass.baoShiZhuanShuID)
		{
		case 0u:
			hero01BaoShiList.Remove(baoShiClass);
			break;
		case 1u:
			hero02BaoShiList.Remove(baoShiClass);
			break;
		case 2u:
			hero03BaoShiList.Remove(baoShiClass);
			break;
		case 3u:
			hero04BaoShiList.Remove(baoShiClass);
			break;
		case 4u:
			hero05BaoShiList.Remove(baoShiClass);
			break;
		case 5u:
			hero06BaoShiList.Remove(baoShiClass);
			break;
		}
		SaveHeroBaoShi(baoShiClass.baoShiZhuanShuID);
		ShuJuDate.Instance.YanShiSaveGame();
	}

	/// <summary>
	/// Decomposes one item: suiPian is credited first, and if the counter is already capped the
	/// method returns false with nothing else changed. Otherwise MoShi (0 for non-YuanGu items) is
	/// credited, the tally is saved, and the item is removed.
	/// </summary>
	public bool FenSuiBaoShi(ShenQiBaoShiClass baoShi)
	{
		if (AddBaoShiSuiPian(GetFenJieSuiPianShu(baoShi)))
		{
			MoShiKuManager.Instens.AddMoShiShuLiang((long)GetFenJieMoShiShu(baoShi));
			baoShiTongJi.baoShiShu_FenJie++;
			string value = JsonUtility.ToJson(baoShiTongJi);
			ES2.Save(value, baoShiTongJiKey);
			RemoveBaoShi(baoShi);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Decomposes every unequipped item of each flagged rarity in the list that heroID 1 to 6
	/// selects. Each item goes through FenSuiBaoShi, so each one triggers its own save, and once
	/// suiPian reaches the cap the rest are kept.
	/// </summary>
	public void YiJianFenJieBaoShi(int heroID, bool[] xiYouDu)
	{
		switch (heroID)
		{
		case 1:
			for (int i = 0; i < xiYouDu.Length; i++)
			{
				if (!xiYouDu[i])
				{
					continue;
				}
				// Cleared for each rarity so that only this rarity's matches are processed.
				fenJieBaoShi.Clear();
				for (int k = 0; k < Hero01BaoShiList.Count; k++)
				{
					if ((int)Hero01BaoShiList[k].baoShiXiYouDu == i && !Hero01BaoShiList[k].isZhuangBei)
					{
						fenJieBaoShi.Add(Hero01BaoShiList[k]);
					}
				}
				if (fenJieBaoShi.Count <= 0)
				{
					continue;
				}
				for (int k = 0; k < fenJieBaoShi.Count; k++)
				{
					FenSuiBaoShi(fenJieBaoShi[k]);
				}
			}
			break;
		case 2:
			for (int j = 0; j < xiYouDu.Length; j++)
			{
				if (!xiYouDu[j])
				{
					continue;
				}
				fenJieBaoShi.Clear();
				for (int k = 0; k < Hero02BaoShiList.Count; k++)
				{
					if ((int)Hero02BaoShiList[k].baoShiXiYouDu == j && !Hero02BaoShiList[k].isZhuangBei)
					{
						fenJieBaoShi.Add(Hero02BaoShiList[k]);
					}
				}
				if (fenJieBaoShi.Count <= 0)
				{
					continue;
				}
				for (int k = 0; k < fenJieBaoShi.Count; k++)
				{
					FenSuiBaoShi(fenJieBaoShi[k]);
				}
			}
			break;
		case 3:
			for (int j = 0; j < xiYouDu.Length; j++)
			{
				if (!xiYouDu[j])
				{
					continue;
				}
				fenJieBaoShi.Clear();
				for (int k = 0; k < Hero03BaoShiList.Count; k++)
				{
					if ((int)Hero03BaoShiList[k].baoShiXiYouDu == j && !Hero03BaoShiList[k].isZhuangBei)
					{
						fenJieBaoShi.Add(Hero03BaoShiList[k]);
					}
				}
				if (fenJieBaoShi.Count <= 0)
				{
					continue;
				}
				for (int k = 0; k < fenJieBaoShi.Count; k++)
				{
					FenSuiBaoShi(fenJieBaoShi[k]);
				}
			}
			break;
		case 4:
			for (int j = 0; j < xiYouDu.Length; j++)
			{
				if (!xiYouDu[j])
				{
					continue;
				}
				fenJieBaoShi.Clear();
				for (int k = 0; k < Hero04BaoShiList.Count; k++)
				{
					if ((int)Hero04BaoShiList[k].baoShiXiYouDu == j && !Hero04BaoShiList[k].isZhuangBei)
					{
						fenJieBaoShi.Add(Hero04BaoShiList[k]);
					}
				}
				if (fenJieBaoShi.Count <= 0)
				{
					continue;
				}
				for (int k = 0; k < fenJieBaoShi.Count; k++)
				{
					FenSuiBaoShi(fenJieBaoShi[k]);
				}
			}
			break;
		case 5:
			for (int j = 0; j < xiYouDu.Length; j++)
			{
				if (!xiYouDu[j])
				{
					continue;
				}
				fenJieBaoShi.Clear();
				for (int k = 0; k < Hero05BaoShiList.Count; k++)
				{
					if ((int)Hero05BaoShiList[k].baoShiXiYouDu == j && !Hero05BaoShiList[k].isZhuangBei)
					{
						fenJieBaoShi.Add(Hero05BaoShiList[k]);
					}
				}
				if (fenJieBaoShi.Count <= 0)
				{
					continue;
				}
				for (int k = 0; k < fenJieBaoShi.Count; k++)
				{
					FenSuiBaoShi(fenJieBaoShi[k]);
				}
			}
			break;
		case 6:
			for (int j = 0; j < xiYouDu.Length; j++)
			{
				if (!xiYouDu[j])
				{
					continue;
				}
				fenJieBaoShi.Clear();
				for (int k = 0; k < Hero06BaoShiList.Count; k++)
				{
					if ((int)Hero06BaoShiList[k].baoShiXiYouDu == j && !Hero06BaoShiList[k].isZhuangBei)
					{
						fenJieBaoShi.Add(Hero06BaoShiList[k]);
					}
				}
				if (fenJieBaoShi.Count <= 0)
				{
					continue;
				}
				for (int k = 0; k < fenJieBaoShi.Count; k++)
				{
					FenSuiBaoShi(fenJieBaoShi[k]);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Return codes: 2 means the level is already at the maximum, 0 means there is not enough
	/// suiPian or MoShi, -1 means the cost was paid but the roll failed, and 1 means the level was
	/// raised and the list saved. The cost is charged before the roll and is not refunded on
	/// failure.
	/// </summary>
	public int BaoShiLevelUp(ShenQiBaoShiClass baoShi)
	{
		if (baoShi.baoShiLevel < BaoShiLevelMax)
		{
			// Both costs are worked out from the current level, so they grow with each success.
			if (BaoShiSuiPian >= GetLevelUpSuiPianShu(baoShi) && MoShiKuManager.Instens.MoShiShuLiang >= (long)GetLevelUpMoShi(baoShi))
			{
				RemoveBaoShiSuiPian(GetLevelUpSuiPianShu(baoShi));
				MoShiKuManager.Instens.RemoveMoShiShuLiang((long)GetLevelUpMoShi(baoShi));
				// A chance of 1 succeeds on every roll; with no lower clamp, a chance of 0 or
				// below succeeds only on an exact 0 roll, if at all.
				if (UnityEngine.Random.Range(0f, 1f) <= GetLevelUpChengGongLv(baoShi))
				{
					switch (baoShi.baoShiZhuanShuID)
					{
					case 0u:
						for (int k = 0; k < hero01BaoShiList.Count; k++)
						{
							// Matched by reference, so the caller must pass the instance held in
							// the list.
							if (hero01BaoShiList[k] == baoShi)
							{
								hero01BaoShiList[k].baoShiLevel++;
							}
						}
						break;
					case 1u:
						for (int l = 0; l < hero02BaoShiList.Count; l++)
						{
							if (hero02BaoShiList[l] == baoShi)
							{
								hero02BaoShiList[l].baoShiLevel++;
							}
						}
						break;
					case 2u:
						for (int m = 0; m < hero03BaoShiList.Count; m++)
						{
							if (hero03BaoShiList[m] == baoShi)
							{
								hero03BaoShiList[m].baoShiLevel++;
							}
						}
						break;
					case 3u:
						for (int n = 0; n < hero04BaoShiList.Count; n++)
						{
							if (hero04BaoShiList[n] == baoShi)
							{
								hero04BaoShiList[n].baoShiLevel++;
							}
						}
						break;
					case 4u:
						for (int num = 0; num < hero05BaoShiList.Count; num++)
						{
							if (hero05BaoShiList[num] == baoShi)
							{
								hero05BaoShiList[num].baoShiLevel++;
							}
						}
						break;
					case 5u:
						for (int i = 0; i < hero06BaoShiList.Count; i++)
						{
							if (hero06BaoShiList[i] == baoShi)
							{
								hero06BaoShiList[i].baoShiLevel++;
							}
						}
						break;
					}
					// Only the item list is saved here; suiPian was saved by RemoveBaoShiSuiPian,
					// and MoShi is handled by MoShiKuManager.
					SaveHeroBaoShi(baoShi.baoShiZhuanShuID);
					return 1;
				}
				return -1;
			}
			return 0;
		}
		return 2;
	}

	/// <summary>
	/// Sets the equipped flag and slot IDs on the list entry whose baoShiID matches, stopping at
	/// the first match, then writes that list's snapshot.
	/// </summary>
	public void XiangQianBaoShi(ShenQiBaoShiClass baoShi, bool isZB, int[] ZBID)
	{
		switch (baoShi.baoShiZhuanShuID)
		{
		case 0u:
			for (int k = 0; k < hero01BaoShiList.Count; k++)
			{
				if (hero01BaoShiList[k].baoShiID == baoShi.baoShiID)
				{
					hero01BaoShiList[k].isZhuangBei = isZB;
					// Stores the caller's array itself, so later changes to ZBID show up in the
					// item.
					hero01BaoShiList[k].zhuangBeiID = ZBID;
					// Unlike SaveHeroBaoShi, the list is written here without sorting.
					heros01ShenQiBaoShi.hero01BaoShi = Hero01BaoShiList.ToArray();
					string value = JsonUtility.ToJson(heros01ShenQiBaoShi);
					ES2.Save(value, hero01BaoShiKey);
					break;
				}
			}
			break;
		case 1u:
			for (int l = 0; l < hero02BaoShiList.Count; l++)
			{
				if (hero02BaoShiList[l].baoShiID == baoShi.baoShiID)
				{
					hero02BaoShiList[l].isZhuangBei = isZB;
					hero02BaoShiList[l].zhuangBeiID = ZBID;
					heros02ShenQiBaoShi.hero02BaoShi = Hero02BaoShiList.ToArray();
					string value2 = JsonUtility.ToJson(heros02ShenQiBaoShi);
					ES2.Save(value2, hero02BaoShiKey);
					break;
				}
			}
			break;
		case 2u:
			for (int m = 0; m < hero03BaoShiList.Count; m++)
			{
				if (hero03BaoShiList[m].baoShiID == baoShi.baoShiID)
				{
					hero03BaoShiList[m].isZhuangBei = isZB;
					hero03BaoShiList[m].zhuangBeiID = ZBID;
					heros03ShenQiBaoShi.hero03BaoShi = Hero03BaoShiList.ToArray();
					string value3 = JsonUtility.ToJson(heros03ShenQiBaoShi);
					ES2.Save(value3, hero03BaoShiKey);
					break;
				}
			}
			break;
		case 3u:
			for (int n = 0; n < hero04BaoShiList.Count; n++)
			{
				if (hero04BaoShiList[n].baoShiID == baoShi.baoShiID)
				{
					hero04BaoShiList[n].isZhuangBei = isZB;
					hero04BaoShiList[n].zhuangBeiID = ZBID;
					heros04ShenQiBaoShi.hero04BaoShi = Hero04BaoShiList.ToArray();
					string value4 = JsonUtility.ToJson(heros04ShenQiBaoShi);
					ES2.Save(value4, hero04BaoShiKey);
					break;
				}
			}
			break;
		case 4u:
			for (int num = 0; num < hero05BaoShiList.Count; num++)
			{
				if (hero05BaoShiList[num].baoShiID == baoShi.baoShiID)
				{
					hero05BaoShiList[num].isZhuangBei = isZB;
					hero05BaoShiList[num].zhuangBeiID = ZBID;
					heros05ShenQiBaoShi.hero05BaoShi = Hero05BaoShiList.ToArray();
					string value5 = JsonUtility.ToJson(heros05ShenQiBaoShi);
					ES2.Save(value5, hero05BaoShiKey);
					break;
				}
			}
			break;
		case 5u:
			for (int i = 0; i < hero06BaoShiList.Count; i++)
			{
				if (hero06BaoShiList[i].baoShiID == baoShi.baoShiID)
				{
					hero06BaoShiList[i].isZhuangBei = isZB;
					hero06BaoShiList[i].zhuangBeiID = ZBID;
					heros06ShenQiBaoShi.hero06BaoShi = Hero06BaoShiList.ToArray();
					string value6 = JsonUtility.ToJson(heros06ShenQiBaoShi);
					ES2.Save(value6, hero06BaoShiKey);
					break;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Fills the six lists and their snapshots from ShuJuDate (when DateLoadLeiXing is set) or from
	/// ES2. Lists are appended to and never cleared, so a second call adds every entry again.
	/// </summary>
	public void LoadHeroBaoShi()
	{
		if (PlayerData.GetInstance().DateLoadLeiXing)
		{
			// The ShuJuDate path takes the tally object and the suiPian count as they are, and
			// maps HerosDates[0] to [5] onto lists 01 to 06.
			baoShiTongJi = ShuJuDate.Instance.BaoShiDongDate.SuoYouBaoShiTongJi;
			baoShiSuiPian = ShuJuDate.Instance.BaoShiDongDate.BaoShiSuiPian;
			heros01ShenQiBaoShi.hero01BaoShi = new ShenQiBaoShiClass[ShuJuDate.Instance.HerosDate.HerosDates[0].HeroBaoShis.Length];
			for (int i = 0; i < ShuJuDate.Instance.HerosDate.HerosDates[0].HeroBaoShis.Length; i++)
			{
				ShenQiBaoShiClass item = (heros01ShenQiBaoShi.hero01BaoShi[i] = ShuJuDate.Instance.HerosDate.HerosDates[0].HeroBaoShis[i]);
				hero01BaoShiList.Add(item);
			}
			heros02ShenQiBaoShi.hero02BaoShi = new ShenQiBaoShiClass[ShuJuDate.Instance.HerosDate.HerosDates[1].HeroBaoShis.Length];
			for (int j = 0; j < ShuJuDate.Instance.HerosDate.HerosDates[1].HeroBaoShis.Length; j++)
			{
				ShenQiBaoShiClass item2 = (heros02ShenQiBaoShi.hero02BaoShi[j] = ShuJuDate.Instance.HerosDate.HerosDates[1].HeroBaoShis[j]);
				hero02BaoShiList.Add(item2);
			}
			heros03ShenQiBaoShi.hero03BaoShi = new ShenQiBaoShiClass[ShuJuDate.Instance.HerosDate.HerosDates[2].HeroBaoShis.Length];
			for (int k = 0; k < ShuJuDate.Instance.HerosDate.HerosDates[2].HeroBaoShis.Length; k++)
			{
				ShenQiBaoShiClass item3 = (heros03ShenQiBaoShi.hero03BaoShi[k] = ShuJuDate.Instance.HerosDate.HerosDates[2].HeroBaoShis[k]);
				hero03BaoShiList.Add(item3);
			}
			heros04ShenQiBaoShi.hero04BaoShi = new ShenQiBaoShiClass[ShuJuDate.Instance.HerosDate.HerosDates[3].HeroBaoShis.Length];
			for (int l = 0; l < ShuJuDate.Instance.HerosDate.HerosDates[3].HeroBaoShis.Length; l++)
			{
				ShenQiBaoShiClass item4 = (heros04ShenQiBaoShi.hero04BaoShi[l] = ShuJuDate.Instance.HerosDate.HerosDates[3].HeroBaoShis[l]);
				hero04BaoShiList.Add(item4);
			}
			heros05ShenQiBaoShi.hero05BaoShi = new ShenQiBaoShiClass[ShuJuDate.Instance.HerosDate.HerosDates[4].HeroBaoShis.Length];
			for (int m = 0; m < ShuJuDate.Instance.HerosDate.HerosDates[4].HeroBaoShis.Length; m++)
			{
				ShenQiBaoShiClass item5 = (heros05ShenQiBaoShi.hero05BaoShi[m] = ShuJuDate.Instance.HerosDate.HerosDates[4].HeroBaoShis[m]);
				hero05BaoShiList.Add(item5);
			}
			heros06ShenQiBaoShi.hero06BaoShi = new ShenQiBaoShiClass[ShuJuDate.Instance.HerosDate.HerosDates[5].HeroBaoShis.Length];
			for (int n = 0; n < ShuJuDate.Instance.HerosDate.HerosDates[5].HeroBaoShis.Length; n++)
			{
				ShenQiBaoShiClass item6 = (heros06ShenQiBaoShi.hero06BaoShi[n] = ShuJuDate.Instance.HerosDate.HerosDates[5].HeroBaoShis[n]);
				hero06BaoShiList.Add(item6);
			}
			return;
		}
		// The ES2 path keeps the in-memory tally when no tally key exists.
		if (ES2.Exists(baoShiTongJiKey))
		{
			baoShiTongJi = JsonUtility.FromJson<BaoShiTongJi>(ES2.Load<string>(baoShiTongJiKey));
		}
		// suiPian falls back to 0 when its key is missing.
		if (ES2.Exists(baoShiSuiPianKey))
		{
			baoShiSuiPian = ES2.Load<ulong>(baoShiSuiPianKey);
		}
		else
		{
			baoShiSuiPian = 0uL;
		}
		// A missing list key leaves that list and its snapshot unchanged.
		if (ES2.Exists(hero01BaoShiKey))
		{
			heros01ShenQiBaoShi = JsonUtility.FromJson<Heros01ShenQiBaoShi>(ES2.Load<string>(hero01BaoShiKey));
			for (int num = 0; num < heros01ShenQiBaoShi.hero01BaoShi.Length; num++)
			{
				hero01BaoShiList.Add(heros01ShenQiBaoShi.hero01BaoShi[num]);
			}
		}
		if (ES2.Exists(hero02BaoShiKey))
		{
			heros02ShenQiBaoShi = JsonUtility.FromJson<Heros02ShenQiBaoShi>(ES2.Load<string>(hero02BaoShiKey));
			for (int num2 = 0; num2 < heros02ShenQiBaoShi.hero02BaoShi.Length; num2++)
			{
				hero02BaoShiList.Add(heros02ShenQiBaoShi.hero02BaoShi[num2]);
			}
		}
		if (ES2.Exists(hero03BaoShiKey))
		{
			heros03ShenQiBaoShi = JsonUtility.FromJson<Heros03ShenQiBaoShi>(ES2.Load<string>(hero03BaoShiKey));
			for (int num3 = 0; num3 < heros03ShenQiBaoShi.hero03BaoShi.Length; num3++)
			{
				hero03BaoShiList.Add(heros03ShenQiBaoShi.hero03BaoShi[num3]);
			}
		}
		if (ES2.Exists(hero04BaoShiKey))
		{
			heros04ShenQiBaoShi = JsonUtility.FromJson<Heros04ShenQiBaoShi>(ES2.Load<string>(hero04BaoShiKey));
			for (int num4 = 0; num4 < heros04ShenQiBaoShi.hero04BaoShi.Length; num4++)
			{
				hero04BaoShiList.Add(heros04ShenQiBaoShi.hero04BaoShi[num4]);
			}
		}
		if (ES2.Exists(hero05BaoShiKey))
		{
			heros05ShenQiBaoShi = JsonUtility.FromJson<Heros05ShenQiBaoShi>(ES2.Load<string>(hero05BaoShiKey));
			for (int num5 = 0; num5 < heros05ShenQiBaoShi.hero05BaoShi.Length; num5++)
			{
				hero05BaoShiList.Add(heros05ShenQiBaoShi.hero05BaoShi[num5]);
			}
		}
		if (ES2.Exists(hero06BaoShiKey))
		{
			heros06ShenQiBaoShi = JsonUtility.FromJson<Heros06ShenQiBaoShi>(ES2.Load<string>(hero06BaoShiKey));
			for (int num6 = 0; num6 < heros06ShenQiBaoShi.hero06BaoShi.Length; num6++)
			{
				hero06BaoShiList.Add(heros06ShenQiBaoShi.hero06BaoShi[num6]);
			}
		}
	}

	/// <summary>
	/// Takes a baoShiZhuanShuID (0 to 5), not a heroID. It sorts that list by descending pinJie,
	/// refreshes the snapshot array and writes it as JSON; any other value saves nothing.
	/// </summary>
	public void SaveHeroBaoShi(uint i)
	{
		switch (i)
		{
		case 0u:
		{
			hero01BaoShiList.Sort(BiJiaoXiYouDu);
			heros01ShenQiBaoShi.hero01BaoShi = Hero01BaoShiList.ToArray();
			string value2 = JsonUtility.ToJson(heros01ShenQiBaoShi);
			Debug.Log(value2);
			ES2.Save(value2, hero01BaoShiKey);
			break;
		}
		case 1u:
		{
			hero02BaoShiList.Sort(BiJiaoXiYouDu);
			heros02ShenQiBaoShi.hero02BaoShi = Hero02BaoShiList.ToArray();
			string value3 = JsonUtility.ToJson(heros02ShenQiBaoShi);
			ES2.Save(value3, hero02BaoShiKey);
			break;
		}
		case 2u:
		{
			hero03BaoShiList.Sort(BiJiaoXiYouDu);
			heros03ShenQiBaoShi.hero03BaoShi = Hero03BaoShiList.ToArray();
			string value4 = JsonUtility.ToJson(heros03ShenQiBaoShi);
			ES2.Save(value4, hero03BaoShiKey);
			break;
		}
		case 3u:
		{
			hero04BaoShiList.Sort(BiJiaoXiYouDu);
			heros04ShenQiBaoShi.hero04BaoShi = Hero04BaoShiList.ToArray();
			string value5 = JsonUtility.ToJson(heros04ShenQiBaoShi);
			ES2.Save(value5, hero04BaoShiKey);
			break;
		}
		case 4u:
		{
			hero05BaoShiList.Sort(BiJiaoXiYouDu);
			heros05ShenQiBaoShi.hero05BaoShi = Hero05BaoShiList.ToArray();
			string value6 = JsonUtility.ToJson(heros05ShenQiBaoShi);
			ES2.Save(value6, hero05BaoShiKey);
			break;
		}
		case 5u:
		{
			hero06BaoShiList.Sort(BiJiaoXiYouDu);
			heros06ShenQiBaoShi.hero06BaoShi = Hero06BaoShiList.ToArray();
			string value = JsonUtility.ToJson(heros06ShenQiBaoShi);
			ES2.Save(value, hero06BaoShiKey);
			break;
		}
		}
	}

	/// <summary>
	/// Orders by pinJie, highest first. The uint difference wraps and is then cast to int in the
	/// default unchecked context, so a=5, b=2 gives -3, which puts a first. List.Sort is not
	/// stable, so items with the same pinJie can change order.
	/// </summary>
	private int BiJiaoXiYouDu(ShenQiBaoShiClass a, ShenQiBaoShiClass b)
	{
		return (int)(b.baoShiPinJie - a.baoShiPinJie);
	}

	/// <summary>
	/// Same wrap-and-cast trick on baoShiID, which gives descending IDs as long as the difference
	/// fits in an int.
	/// </summary>
	private int BiJiaoID(ShenQiBaoShiClass a, ShenQiBaoShiClass b)
	{
		return (int)(b.baoShiID - a.baoShiID);
	}

	public static ShenQiBaoShiDateModel Instens { get; private set; }

	/// <summary>
	/// The last instance to run Awake becomes the shared Instens.
	/// </summary>
	private void Awake()
	{
		Instens = this;
	}

	/// <summary>
	/// Keeps this object alive across scene loads so the state held in memory survives them.
	/// </summary>
	private void Start()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	/// <summary>
	/// Entry point for loading: it assigns the encrypted keys for the tally, suiPian and the six
	/// lists, then loads the items, then the BaoShiDong state.
	/// </summary>
	public void LoadShenQiBaoShiDate()
	{
		// These keys must be set before LoadHeroBaoShi and before any save, since they are null
		// until here.
		baoShiTongJiKey = JiaMi.Encrypt_New("BaoShiTongJiKey_New", "JNHPLSWE");
		baoShiSuiPianKey = JiaMi.Encrypt_New("BaoShiSuiPianKey_New", "JNHPLSWE");
		hero01BaoShiKey = JiaMi.Encrypt_New("Hero01BaoShiKey_New", "JNHPLSWE");
		hero02BaoShiKey = JiaMi.Encrypt_New("Hero02BaoShiKey_New", "JNHPLSWE");
		hero03BaoShiKey = JiaMi.Encrypt_New("Hero03BaoShiKey_New", "JNHPLSWE");
		hero04BaoShiKey = JiaMi.Encrypt_New("Hero04BaoShiKey_New", "JNHPLSWE");
		hero05BaoShiKey = JiaMi.Encrypt_New("Hero05BaoShiKey_New", "JNHPLSWE");
		hero06BaoShiKey = JiaMi.Encrypt_New("Hero06BaoShiKey_New", "JNHPLSWE");
		LoadHeroBaoShi();
		LoadBaoShiDongXueDate();
	}

	/// <summary>
	/// Shared not-found sentinel returned by IDGetBaoShi. Its baoShiID is 0 and its level is 0,
	/// which no generated item has, since generated IDs start at 1001 and levels at 1.
	/// </summary>
	public static ShenQiBaoShiClass BaoShi_null = new ShenQiBaoShiClass
	{
		baoShiID = 0uL,
		baoShiLevel = 0u,
		baoShiPinJie = 0u,
		baoShiXiYouDu = BaoShiXiYouDu.PuTong,
		baoShiZhuanShuID = 0u,
		isZhuangBei = false,
		zhuangBeiID = new int[2] { -1, -1 }
	};
}
