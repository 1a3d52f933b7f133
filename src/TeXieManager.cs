/*
 * PlayTeXie puts a sprite and a name onto two UI elements, then fires the TeXie_Hero trigger on
 * this object's Animator; two private helpers freeze or restore game time through Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;
public class TeXieManager : MonoBehaviour
{

    public static TeXieManager Instens { get; private set; }

    void Awake()
    {
        // Each Awake overwrites Instens, so the last instance to wake becomes the static one.
        Instens = this;

    }

    [SerializeField] private Image teXieImage;
    [SerializeField] private Text JiNengName_Text;
    private Animator teXie_Animator;

    public void PlayTeXie(Sprite playerSprite, string jiNengName)
    {
        teXieImage.sprite=playerSprite;
        JiNengName_Text.text=jiNengName;
        // teXie_Animator is only assigned in Start, so a call made before Start throws a
        // NullReferenceException.
        teXie_Animator.SetTrigger("TeXie_Hero");
    }

    // Start is called before the first frame update
    void Start()
    {
        teXie_Animator=GetComponent<Animator>();
    }

    private void TimeJingZhi()
    {
      // A value of 0 stops scaled time, and 1 restores normal speed.
      Time.timeScale=0;
    }
     private void TimeHuiFu()
    {
      Time.timeScale=1;
    }

}
