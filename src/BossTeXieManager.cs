using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Plays the boss's skill cut-in banner, the twin of TeXieManager (which serves heroes and pets); the
/// animator clip is expected to call the private time-stop and resume methods as animation events.
/// </summary>
public class BossTeXieManager : MonoBehaviour
{
    public static BossTeXieManager Instens { get; private set; }

    void Awake()
    {
        Instens = this;
    }

    [SerializeField] private Image teXieImage;
    [SerializeField] private Text JiNengName_Text;
    private Animator teXie_Animator;

    public void PlayTeXie(Sprite bossSprite, string jiNengName)
    {
        teXieImage.sprite = bossSprite;
        JiNengName_Text.text = jiNengName;
        teXie_Animator.SetTrigger("TeXie_Boss");
    }

    void Start()
    {
        teXie_Animator = GetComponent<Animator>();
    }

    private void TimeJingZhi()
    {
        Time.timeScale = 0;
    }
    private void TimeHuiFu()
    {
        Time.timeScale = 1;
    }
}
