/*
 * Timed buff icon. SetBuff applies an effect chosen by buffID: 1 doubles tap damage, 2 halves each
 * hero's attack interval multiplier, 3 turns on auto-tapping, and 4 doubles EXP. Update adds frame
 * time, shows the remaining whole seconds, and at buffCD reverts that effect and deactivates the
 * object. SetBuff resets the elapsed time, so calling it again restarts the countdown. Init finds
 * the objects named GameManager and Demons in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIBuff : MonoBehaviour
{
    public GameManager gameManager;
    public DemonsManager demonsManager;
    //存放英雄manager脚本
    private HeroManager heroManager01;
    private HeroManager heroManager02;
    private HeroManager heroManager03;
    private HeroManager heroManager04;
    private HeroManager heroManager05;
    private HeroManager heroManager06;

    //为英雄manager脚本赋值
    public GameObject hero01GO;
    public GameObject hero02GO;
    public GameObject hero03GO;
    public GameObject hero04GO;
    public GameObject hero05GO;
    public GameObject hero06GO;

    //buff的种类  
    public int buffID;
    //buff的持续时间  
    public float buffCD;

    private Text text;
    private Animator animator;

    /// <summary>
    /// Seconds elapsed since SetBuff. i_ziDong and ziDongTime are the clock and next due time for
    /// auto-taps.
    /// </summary>
    private float i;
    private float i_ziDong;
    private float ziDongTime;
    
    public bool isZiDongGongJi;

    private List<GameObject> gameObjectList = new List<GameObject>();


    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    private void Init()
    {
        text = transform.Find("Text").GetComponent<Text>();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        demonsManager = GameObject.Find("Demons").GetComponent<DemonsManager>();


        // The six hero object fields are read only for buff 2, so they need to be assigned on that
        // icon.
        if (buffID == 2)
        {
            heroManager01 = hero01GO.GetComponent<HeroManager>();
            heroManager02 = hero02GO.GetComponent<HeroManager>();
            heroManager03 = hero03GO.GetComponent<HeroManager>();
            heroManager04 = hero04GO.GetComponent<HeroManager>();
            heroManager05 = hero05GO.GetComponent<HeroManager>();
            heroManager06 = hero06GO.GetComponent<HeroManager>();
        }
        
       
        animator = gameObject.GetComponent<Animator>();
    }

    public void SetBuff()
    {
        i = 0;

        switch (buffID)
        {
            //戳戳棒点击  
            case 1:
                PlayerDataModel.GetInstance().SetTapDamageBeiShu(2);
                break;

            //英雄攻速增加  
            case 2:
                //臭戳戳攻速加倍  
                gameObjectList = demonsManager.herosList;
                // Heroes are taken from demonsManager.herosList at activation. The same list is
                // walked again at expiry to set the multiplier back to 1.
                for (int i = 0; i < gameObjectList.Count; i++)
                {
                    gameObjectList[i].GetComponent<HeroManager>().SetDCDBeiShu(0.5f);
                }
  
                break;

            //自动攻击  
            case 3:
                // Both timers start at zero, so the first auto-tap fires on the next Update.
                isZiDongGongJi = true;
                i_ziDong = 0f;
                ziDongTime = 0f;
                break;

            //经验翻倍  
            case 4:
                PlayerDataModel.GetInstance().EXPBeiShu = 2;
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        SetText();

        i += Time.deltaTime;
        i_ziDong += Time.deltaTime;
        //判断改buff，自动使技能点击  
        while (isZiDongGongJi && i_ziDong >= ziDongTime)
        {
            //判断是否死亡  
            if (demonsManager.isDead)
                break;
                
            // Each pass schedules the next tap 0.3 seconds later, so a long frame catches up with
            // several taps. For example, 0.7 seconds after activation gives taps due at 0, 0.3 and
            // 0.6, which is 3 taps. If the demon is dead the loop stops without advancing.
            ziDongTime += 0.3f;
            demonsManager.AIDemonsTap();
        }
        // The outer test at buffCD minus 5 only gates the inner one; the effect is reverted when
        // buffCD itself is reached.
        if(i>=buffCD- 5f)
        {
            if (i >= buffCD)
            {
                i = 0;
            //判断buff类型，然后刷新相关属性  
            switch (buffID)
            {
                //戳戳棒点击  
                case 1:
                    PlayerDataModel.GetInstance().SetTapDamageBeiShu(1);
                    break;

                //英雄攻速  
                case 2:
                        for (int i = 0; i < gameObjectList.Count; i++)
                        {
                            gameObjectList[i].GetComponent<HeroManager>().SetDCDBeiShu(1f);
                        }

                    break;

                //自动攻击  
                case 3:
                    isZiDongGongJi = false;
                    break;

                //经验翻倍  
                case 4:
                    PlayerDataModel.GetInstance().EXPBeiShu =1;
                    break;

            }

            //关闭  
            gameObject.SetActive(false);
            }

        }
    }

    private void SetText()
    {
        // Remaining time is truncated toward zero, so 12.8 seconds left shows "12秒".
        float temp = buffCD - i;

        int miao = (int)temp;

        text.text = miao.ToString()+"秒";
       

    }
}
