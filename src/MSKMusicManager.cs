/*
 * Plays the cave's background music and sound effects through one shared instance set in Awake,
 * reading a saved mute flag once at startup. Music goes through one AudioSource, while effects are
 * split between a pet source and a monster source; each play call picks a random clip from the
 * matching array.
 */
using UnityEngine;
/// <summary>
/// 墨石窟里的音乐的控制脚本
/// </summary>
public class MSKMusicManager : MonoBehaviour
{
    [SerializeField] AudioClip[] moShiKuBGM;     //背景音乐集合
    public AudioClip[] lingZhuBGM;       //领主背景音乐集合
    public AudioSource audioSource;      //音乐播放器

    [SerializeField] AudioClip[] waKuangMusic;      //挖矿音效集合
    [SerializeField] AudioClip[] moGaoSunHuai;      //魔缸损坏音效集合
    [SerializeField] AudioClip[] chongWuHitMusic;      //宠物攻击音效集合
    [SerializeField] AudioClip[] chongWuSiWangMusic;      //宠物死亡音效集合
    [SerializeField] AudioClip[] guaiWuHitMusic;      //怪物攻击音效集合
    [SerializeField] AudioClip[] guaiWuSiWangMusic;      //怪物死亡音效集合
    [SerializeField] AudioClip[] zhiLiaoMusic;      //治疗音效集合

    public AudioClip[] shengLiMusic;      //胜利音效集合
    public AudioSource yinXiaoSource_ChongWu;    //音效播放器
    public AudioSource yinXiaoSource_GuaiWu;    //音效播放器

    /// <summary>
    /// Zero means sound is on; any other value makes every play and stop method here do nothing for
    /// the life of this instance.
    /// </summary>
    private int isJingYin = 0;    //静音判断

    public static MSKMusicManager Instens { get; private set; }

    void Awake()
    {
        Instens = this;
        // Read only here, so a change to the saved key takes effect only when this component
        // awakes again.
        isJingYin = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("JingYin_Key", 0); //获取静音判断
    }
    // Use this for initialization
    void Start () {
        SuiJiPlayBGM();
	}
	
	//播放随机背景音乐
    public void SuiJiPlayBGM()
    {
        if (isJingYin == 0)
        {
            // The int Random.Range excludes its maximum, so every index from 0 to Length-1 can be
            // chosen; an empty array gives index 0 and the access throws.
            audioSource.clip = moShiKuBGM[Random.Range(0, moShiKuBGM.Length)];
            audioSource.Play();
        }
    }

    //播放随机领主背景音乐
    public void SuiJiPlayLingZhuBGM()
    {
        if (isJingYin == 0)
        {
            audioSource.clip = lingZhuBGM[Random.Range(0, lingZhuBGM.Length)];
            audioSource.Play();
        }
    }

    //停止背景音乐
    public void StopBGM()
    {
        // Stopping is skipped while muted, since no music was started through these methods in
        // that state.
        if (isJingYin == 0)
        {
            audioSource.Stop();
        }
    }

    //播放胜利音效
    public void PlayShengYi()
    {
        // Victory, mining and cauldron sounds share the monster source, so each one replaces
        // whatever monster clip is playing.
        PlayYinXiao_GW(shengLiMusic);
    }

    //播放挖矿音效
    public void PlayWaKuang()
    {
        PlayYinXiao_GW(waKuangMusic);
    }

    //魔缸损坏音效
    public void MoGaoSunHuai()
    {
        PlayYinXiao_GW(moGaoSunHuai);
    }

    //播放宠物攻击音效
    public void ChongWuHitYinXiao()
    {
        PlayYinXiao_CW(chongWuHitMusic);
    }

    //播放怪物攻击音效
    public void GuaiWuHitYinXiao()
    {
        PlayYinXiao_GW(guaiWuHitMusic);
    }

    //播放音效
    void PlayYinXiao_CW(AudioClip[] audios)
    {
        // Pet and monster sounds use separate sources, so a new pet clip restarts only the pet
        // source.
        if (isJingYin == 0)
        {
            yinXiaoSource_ChongWu.clip = audios[Random.Range(0, audios.Length)];
            yinXiaoSource_ChongWu.Play();
        }
    }

    //播放音效
    void PlayYinXiao_GW(AudioClip[] audios)
    {
        if (isJingYin == 0)
        {
            yinXiaoSource_GuaiWu.clip = audios[Random.Range(0, audios.Length)];
            yinXiaoSource_GuaiWu.Play();
        }
    }
}
