/*
 * A singleton that holds every achievement definition, parsed in Awake from the
 * ChengJiu/ChengJiuJson resource, plus a level table indexed by ID. ChengJiu entries read their
 * definitions from it in their own Awake and report level changes through SetChengJiuLevel, which
 * stores the whole table as JSON in ES2 under an encrypted key. LoadChengJiuPool refills the table
 * from ShuJuDate or from that save, and the object survives scene loads.
 */
using UnityEngine;

public class ChengJiuPool : MonoBehaviour {

	private string chengJiuKey;
	[SerializeField]
	private SuoYouChengJiu suoYouChengJiu = new SuoYouChengJiu();
	public SuoYouChengJiu SuoYouChengJiu{
		get{ 
			return suoYouChengJiu;
		}
	}
	[SerializeField]
	private ChengJiuLevels chengJiuLevels = new ChengJiuLevels();
	public ChengJiuLevels ChengJiuLevels{
		get { 
			return chengJiuLevels;
		}
	}
	/// <summary>
	/// Expects LoadChengJiuPool to have sized levels already, and id must be below its length. Each
	/// call rewrites the full table.
	/// </summary>
	public void SetChengJiuLevel(uint id, uint level){
		chengJiuKey = JiaMi.Encrypt_New ("ChengJiuLevelKey", "CHJUIOKS");
		chengJiuLevels.levels [id] = level;
		string chengJiuString_New = JsonUtility.ToJson (chengJiuLevels);
		ES2.Save<string> (chengJiuString_New, chengJiuKey);
	}
	public uint GetChengJiuLevel(uint id){
		return chengJiuLevels.levels [id];
	}

	public static ChengJiuPool Instance{
		get; private set;
	}
	/// <summary>
	/// This must run before any ChengJiu Awake, because those read Instance there.
	/// </summary>
	private void Awake () {
		Instance = this;
		TextAsset suoYouChengJiuJson = Resources.Load<TextAsset> ("ChengJiu/ChengJiuJson");
		suoYouChengJiu = JsonUtility.FromJson<SuoYouChengJiu> (suoYouChengJiuJson.text);

	}

	private void Start () {
		DontDestroyOnLoad (this.gameObject);
	}

	public void LoadChengJiuPool () {
		// The array is sized to the definition count. If a saved JSON exists, it replaces this
		// array, padded to the definition count if the stored one is shorter.
		chengJiuLevels.levels = new uint[this.SuoYouChengJiu.ChengJius.Length];
		chengJiuKey = JiaMi.Encrypt_New ("ChengJiuLevelKey", "CHJUIOKS");
		// Copies by index, so ShuJuDate's list must cover every definition.
		if (PlayerData.GetInstance ().DateLoadLeiXing) {
			for (int i = 0; i < this.SuoYouChengJiu.ChengJius.Length; i++) {
				chengJiuLevels.levels [i] = ShuJuDate.Instance.ChengJiuDate.SuoYouChengJiu [i].ChengJiuLevel;
			}
		} else {
			if (ES2.Exists (chengJiuKey)) {
				string chengJiuString = ES2.Load<string> (chengJiuKey);
				chengJiuLevels = JsonUtility.FromJson<ChengJiuLevels> (chengJiuString);
				if (chengJiuLevels.levels.Length < this.SuoYouChengJiu.ChengJius.Length) {
					System.Array.Resize (ref chengJiuLevels.levels, this.SuoYouChengJiu.ChengJius.Length);
				}
			}
		}
	}
}


[System.Serializable]
public class SuoYouChengJiu {
	public ChengJiuClass[] ChengJius;
}

[System.Serializable]
public class ChengJiuClass {
	public uint ChengJiuID;
	public uint IsES2;
	public string[]ChengJiuNames;
	public string[] ChengJiuNeiRongs;
	public ulong[] ChengJiuMuBiao;
	public uint[] ChengJiuJiangLi;
	public string ChengJiuKey;
}

[System.Serializable]
public class ChengJiuLevels{
	public uint[] levels;
}
