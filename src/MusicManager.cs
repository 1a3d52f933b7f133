using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Single persistent player for music and sound effects. The mute choice is saved under jingYinKey
/// and restored in Start.
/// </summary>
public class MusicManager : MonoBehaviour
{
    //是个单例
    public static MusicManager instance = null;
    public AudioSource musicSource;//场景音效
    public AudioClip tongGuanYinYue;//胜利音乐
    public AudioClip gameOverYinYue;//失败音乐
    public AudioSource tapSource01;//点击屏幕的音乐
    public AudioSource hitSource01;//角色受击
    public AudioSource hitSource02;//角色受击
    public AudioSource hitSource03;//角色受击
    public AudioSource hitSource04;//角色受击
    public AudioSource hitSource05;//角色受击
    public AudioSource hitSource06;//角色受击
    public AudioSource hitSource07;//敌人死亡

    public AudioSource jiNengSource01;//技能
    public AudioSource bossSource01;//boss音乐
    public AudioSource huiFuSource01;//恢复
    public AudioSource playerSource_GongJi;//角色播放音源
    public AudioSource playerSource_JiNeng;//角色播放音源
    public AudioSource playerSource_ShouShang;//角色播放音源
    public AudioSource playerSource_SiWang;//角色播放音源

    /// <summary>
    /// Serialized so it shows in the Inspector. Init overwrites it from saved prefs in Start, so an
    /// Inspector value never survives play.
    /// </summary>
    [SerializeField]
    private int isJingYin;

    private string jingYinKey = "JingYin_Key";

    /// <summary>
    /// Float Random.Range includes both ends, so pitch falls anywhere in 0.95..1.05.
    /// </summary>
    public float lowPitchRange = .95f;              //The lowest a sound effect will be randomly pitched.
    public float highPitchRange = 1.05f;            //The highest a sound effect will be randomly pitched.

    /// <summary>
    /// 1 means every source is muted, 0 means none is.
    /// </summary>
    public int IsJingYin { get => isJingYin;}

    /// <summary>
    /// The first instance becomes the shared one and is kept across scene loads. Any later copy
    /// destroys its own GameObject.
    /// </summary>
    void Awake()
    {
        //Check if there is already an instance of SoundManager
        if (instance == null)
        {
            //if not, set it to this.
            instance = this;
        }
        //If instance already exists:
        else if (instance != this)
        {
            //Destroy this, this enforces our singleton pattern so there can only be one instance of SoundManager.
            Destroy(gameObject);
        }
        //Set SoundManager to DontDestroyOnLoad so that it won't be destroyed when reloading our scene.
        DontDestroyOnLoad(gameObject);

    }

    /// <summary>
    /// Picks one of 26 tracks. The int Random.Range excludes 26, so indices run 0..25, padded to
    /// two digits: 7 gives "Sounds/BGM/BGM_ZD_07". Resources.Load returns null if that asset does
    /// not exist.
    /// </summary>
    public void SetBGM()
    {
        //随机播放一首背景音乐
        musicSource.clip = Resources.Load<AudioClip>("Sounds/BGM/BGM_ZD_" + UnityEngine.Random.Range(0, 26).ToString("00"));
        // Only the battle music loops. The victory and defeat clips below play once.
        musicSource.loop = true;
        musicSource.Play();
    }

    public void ShengLiBGM()
    {
        // Replaces the looping track outright, so the background music stops here.
        musicSource.clip = tongGuanYinYue;
        musicSource.loop = false;
        musicSource.Play();
    }

    public void GameOverBGM()
    {
        musicSource.clip = gameOverYinYue;
        musicSource.loop = false;
        musicSource.Play();
    }

    //点击屏幕音效
    public void PlaySingle_01(AudioClip clip)
    {
        // Play restarts the source, so a second call on the same source cuts off the sound still
        // playing.
        tapSource01.clip = clip;
        tapSource01.Play();
    }

    //角色受击音效
    public void PlaySingle_Hit_01(AudioClip clip)
    {
        hitSource01.clip = clip;
        hitSource01.Play();
    }

    //角色受击音效
    public void PlaySingle_Hit_02(AudioClip clip)
    {
        hitSource02.clip = clip;
        hitSource02.Play();
    }

    //角色受击音效
    public void PlaySingle_Hit_03(AudioClip clip)
    {
        hitSource03.clip = clip;
        hitSource03.Play();
    }

    //角色受击音效
    public void PlaySingle_Hit_04(AudioClip clip)
    {
        hitSource04.clip = clip;
        hitSource04.Play();
    }

    //角色受击音效
    public void PlaySingle_Hit_05(AudioClip clip)
    {
        hitSource05.clip = clip;
        hitSource05.Play();
    }

    //角色受击音效
    public void PlaySingle_Hit_06(AudioClip clip)
    {
        hitSource06.clip = clip;
        hitSource06.Play();
    }

    //敌人死亡音效
    public void PlaySingle_Hit_07(AudioClip clip)
    {
        hitSource07.clip = clip;
        hitSource07.Play();
    }

    //技能音效
    public void PlaySingle_JiNeng_01(AudioClip clip)
    {
        jiNengSource01.clip = clip;
        jiNengSource01.Play();
    }

    //BOSS音效
    public void PlaySingle_Boss_01(AudioClip clip)
    {
        bossSource01.clip = clip;
        bossSource01.Play();
    }

    //治疗音效
    public void PlaySingle_HuiFu_01(AudioClip clip)
    {
        huiFuSource01.clip = clip;
        huiFuSource01.Play();
    }

    //随机音效
    public void RandomizeSfx_PlayerHit(params AudioClip[] clips)
    {
        //从你提供的数组中选择一个随机整数。
        int randomIndex = UnityEngine.Random.Range(0, clips.Length);
        //在最低音高和最高音高之间选择一个随机数。
        float randomPitch = UnityEngine.Random.Range(lowPitchRange, highPitchRange);

        // The pitch stays on the source after this call. Later plays on this source keep the last
        // random pitch.
        playerSource_GongJi.pitch = randomPitch;
        playerSource_GongJi.clip = clips[randomIndex];
        playerSource_GongJi.Play();
    }

    //随机音效
    public void RandomizeSfx_PlayerJiNeng(params AudioClip[] clips)
    {
        //从你提供的数组中选择一个随机整数。
        int randomIndex = UnityEngine.Random.Range(0, clips.Length);
        //在最低音高和最高音高之间选择一个随机数。
        float randomPitch = UnityEngine.Random.Range(lowPitchRange, highPitchRange);

        playerSource_JiNeng.pitch = randomPitch;
        playerSource_JiNeng.clip = clips[randomIndex];
        playerSource_JiNeng.Play();
    }

    //随机音效
    public void RandomizeSfx_PlayerShouShang(params AudioClip[] clips)
    {
        //从你提供的数组中选择一个随机整数。
        int randomIndex = UnityEngine.Random.Range(0, clips.Length);
        //在最低音高和最高音高之间选择一个随机数。
        float randomPitch = UnityEngine.Random.Range(lowPitchRange, highPitchRange);

        playerSource_ShouShang.pitch = randomPitch;
        playerSource_ShouShang.clip = clips[randomIndex];
        playerSource_ShouShang.Play();
    }

    //角色死亡音效
    public void PlaySingle_Player_SiWang(AudioClip clip)
    {
        playerSource_SiWang.clip = clip;
        playerSource_SiWang.Play();
    }

    //随机音效
    public void RandomizeSfx_01(params AudioClip[] clips)
    {
        //从你提供的数组中选择一个随机整数。
        int randomIndex = UnityEngine.Random.Range(0, clips.Length);
        //在最低音高和最高音高之间选择一个随机数。
        float randomPitch = UnityEngine.Random.Range(lowPitchRange, highPitchRange);

        // tapSource01 is shared with PlaySingle_01, so the tap sound keeps this random pitch
        // afterwards.
        tapSource01.pitch = randomPitch;
        tapSource01.clip = clips[randomIndex];
        tapSource01.Play();
    }

    //随机音效
    public void RandomizeSfx_Hit_01(params AudioClip[] clips)
    {
        //从你提供的数组中选择一个随机整数。
        int randomIndex = UnityEngine.Random.Range(0, clips.Length);
        //在最低音高和最高音高之间选择一个随机数。
        float randomPitch = UnityEngine.Random.Range(lowPitchRange, highPitchRange);

        // hitSource01 is shared with PlaySingle_Hit_01, which does not reset the pitch set here.
        hitSource01.pitch = randomPitch;
        hitSource01.clip = clips[randomIndex];
        hitSource01.Play();
    }


    //Use this for initialization
    void Start()
    {
        // Mute state is restored before the first track starts.
        Init();

        SetBGM();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // A missing key reads as 0, so a fresh install starts with sound on.
        isJingYin = ObscuredPrefs.GetInt(jingYinKey, 0);

        // Only 1 and 0 are handled. Any other stored value leaves each source's mute flag as set
        // in the Inspector.
        if (isJingYin == 1)
        {
            musicSource.mute = true;//场景音效
            tapSource01.mute = true;//点击屏幕的音乐
            hitSource01.mute = true;//角色受击
            hitSource02.mute = true;//角色受击
            hitSource03.mute = true;//角色受击
            hitSource04.mute = true;//角色受击
            hitSource05.mute = true;//角色受击
            hitSource06.mute = true;//角色受击
            hitSource07.mute = true;//敌人死亡
            jiNengSource01.mute = true;//技能
            bossSource01.mute = true;//boss音乐
            huiFuSource01.mute = true;//恢复
            playerSource_GongJi.mute = true;//角色播放音源
            playerSource_JiNeng.mute = true;//角色播放音源
            playerSource_ShouShang.mute = true;//角色播放音源
            playerSource_SiWang.mute = true;//角色播放音源
        }
        else if(isJingYin == 0)
        {
            musicSource.mute = false;//场景音效
            tapSource01.mute = false;//点击屏幕的音乐
            hitSource01.mute = false;//角色受击
            hitSource02.mute = false;//角色受击
            hitSource03.mute = false;//角色受击
            hitSource04.mute = false;//角色受击
            hitSource05.mute = false;//角色受击
            hitSource06.mute = false;//角色受击
            hitSource07.mute = false;//敌人死亡
            jiNengSource01.mute = false;//技能
            bossSource01.mute = false;//boss音乐
            huiFuSource01.mute = false;//恢复
            playerSource_GongJi.mute = false;//角色播放音源
            playerSource_JiNeng.mute = false;//角色播放音源
            playerSource_ShouShang.mute = false;//角色播放音源
            playerSource_SiWang.mute = false;//角色播放音源
        }
    }
    //关闭音乐
    public void JingYinMusic()
    {
        // Saved at once so the next launch's Init applies the same state.
        isJingYin = 1;
        ObscuredPrefs.SetInt(jingYinKey, isJingYin);

        musicSource.mute = true;//场景音效
        tapSource01.mute = true;//点击屏幕的音乐
        hitSource01.mute = true;//角色受击
        hitSource02.mute = true;//角色受击
        hitSource03.mute = true;//角色受击
        hitSource04.mute = true;//角色受击
        hitSource05.mute = true;//角色受击
        hitSource06.mute = true;//角色受击
        hitSource07.mute = true;//敌人死亡
        jiNengSource01.mute = true;//技能
        bossSource01.mute = true;//boss音乐
        huiFuSource01.mute = true;//恢复
        playerSource_GongJi.mute = true;//角色播放音源
        playerSource_JiNeng.mute = true;//角色播放音源
        playerSource_ShouShang.mute = true;//角色播放音源
        playerSource_SiWang.mute = true;//角色播放音源
    }

    //开启音乐
    public void HuiFuMusic()
    {
        // Writing 0 rather than deleting the key keeps Init on its unmute branch.
        isJingYin = 0;
        ObscuredPrefs.SetInt(jingYinKey, isJingYin);

        musicSource.mute = false;//场景音效
        tapSource01.mute = false;//点击屏幕的音乐
        hitSource01.mute = false;//角色受击
        hitSource02.mute = false;//角色受击
        hitSource03.mute = false;//角色受击
        hitSource04.mute = false;//角色受击
        hitSource05.mute = false;//角色受击
        hitSource06.mute = false;//角色受击
        hitSource07.mute = false;//敌人死亡
        jiNengSource01.mute = false;//技能
        bossSource01.mute = false;//boss音乐
        huiFuSource01.mute = false;//恢复
        playerSource_GongJi.mute = false;//角色播放音源
        playerSource_JiNeng.mute = false;//角色播放音源
        playerSource_ShouShang.mute = false;//角色播放音源
        playerSource_SiWang.mute = false;//角色播放音源
    }
}
