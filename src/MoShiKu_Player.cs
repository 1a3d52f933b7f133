/*
 * The player's crosshair in the dungeon. Trigger callbacks sort what it touches by the other
 * collider's tag. Solid ore, monster and pet colliders become main attack targets and change the
 * crosshair sprite. Chests, NPCs, iron doors, the next-floor exit, reward chests and buff towers
 * start a one-second hold ring. Trigger colliders of monsters and pets mark them as inside
 * auto-attack range. Update fills the ring and, when it is full, asks MoShiKuUIXianShi to open the
 * prompt for the remembered huDongID. Nothing happens until IsGameStart is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoShiKu_Player : MonoBehaviour
{
    [SerializeField]
    private Sprite[] zhunXinSprites;
    private Image zhunXinImage;
    public Image zhunXinJinDuHuanImage;
    private bool isBaoXiangNPC;//是否碰到宝箱-NPC

    /// <summary>
    /// Set on entry: 1 chest, 2 NPC, 3 iron door, 4 next floor, 5 reward chest, 6 buff tower.
    /// Passed to OpenBaoXiangTiShiUI when the ring fills.
    /// </summary>
    private int huDongID;

    private float jinDuHuanFloat;//进度环
    /// <summary>
    /// jinDuHuanFloat grows by deltaTime, so a maximum of 1 means the player must stay on the
    /// object for one second.
    /// </summary>
    private const float jinDuMax = 1;//最大进度


    void OnTriggerEnter2D(Collider2D collision)
    {
        if (MoShiKuUIXianShi.Instens.IsGameStart)
        {
            // A non-trigger collider is the object's body, handled by tag below. A trigger
            // collider is a monster's or pet's attack range.
            if (!collision.isTrigger)
            {
                switch (collision.tag)
                {
                    case "KuangShi":
                        zhunXinImage.sprite = zhunXinSprites[1];
                        collision.gameObject.GetComponent<MoShiShengWuClass>().ZhuYaoGongJi(true);
                        break;

                    case "GuaiWu":
                    case "MSK_ChongWu":
                        zhunXinImage.sprite = zhunXinSprites[2];
                        collision.gameObject.GetComponent<MoShiShengWuClass>().ZhuYaoGongJi(true);
                        break;

                    case "BaoXiang":
                        zhunXinImage.sprite = zhunXinSprites[3];
                        collision.gameObject.GetComponent<MoShiKuBaoXiang>().TianJiaBaoXiang();
                        // Each interactive case resets progress to 0, so entering a new object
                        // always starts the ring from empty.
                        huDongID = 1;
                        isBaoXiangNPC = true;
                        zhunXinJinDuHuanImage.gameObject.SetActive(isBaoXiangNPC);
                        jinDuHuanFloat = 0;
                        break;

                    case "NPC":
                        zhunXinImage.sprite = zhunXinSprites[4];
                        huDongID = 2;
                        isBaoXiangNPC = true;
                        zhunXinJinDuHuanImage.gameObject.SetActive(isBaoXiangNPC);
                        jinDuHuanFloat = 0;
                        break;

                    case "TieMen":
                        zhunXinImage.sprite = zhunXinSprites[4];
                        huDongID = 3;
                        isBaoXiangNPC = true;
                        zhunXinJinDuHuanImage.gameObject.SetActive(isBaoXiangNPC);
                        jinDuHuanFloat = 0;
                        break;

                    case "NextCeng":
                        zhunXinImage.sprite = zhunXinSprites[4];
                        huDongID = 4;
                        isBaoXiangNPC = true;
                        zhunXinJinDuHuanImage.gameObject.SetActive(isBaoXiangNPC);
                        jinDuHuanFloat = 0;
                        break;

                    case "JiangLiBaoXiang":
                        zhunXinImage.sprite = zhunXinSprites[3];
                        collision.gameObject.GetComponent<MSK_JLBaoXiang>().TianJiaBaoXiang();
                        huDongID = 5;
                        isBaoXiangNPC = true;
                        zhunXinJinDuHuanImage.gameObject.SetActive(isBaoXiangNPC);
                        jinDuHuanFloat = 0;
                        break;

                    case "ZengYiTa":
                        zhunXinImage.sprite = zhunXinSprites[3];
                        collision.gameObject.GetComponent<MSK_ZengYiTa>().TianJiaZengYiTa();
                        huDongID = 6;
                        isBaoXiangNPC = true;

                        zhunXinJinDuHuanImage.gameObject.SetActive(isBaoXiangNPC);
                        jinDuHuanFloat = 0;
                        break;

                    default:
                        // Solid colliders with any other tag only restore the default sprite.
                        zhunXinImage.sprite = zhunXinSprites[0];
                        break;
                }
            }
            else
            {
                //自动攻击物体 范围
                if (collision.tag == "GuaiWu" || collision.tag == "MSK_ChongWu")
                {
                    collision.gameObject.GetComponent<MoShiShengWuClass>().JinRuGongJiFanWei(true);
                    zhunXinImage.sprite = zhunXinSprites[0];
                }
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (MoShiKuUIXianShi.Instens.IsGameStart)
        {
            // Leaving any collider cancels the ring, even a monster's range trigger while the
            // player still stands on a chest.
            isBaoXiangNPC = false;
            zhunXinJinDuHuanImage.gameObject.SetActive(isBaoXiangNPC);
            jinDuHuanFloat = 0;

            if (!collision.isTrigger)
            {
                switch (collision.tag)
                {
                    case "BaoXiang":
                        collision.GetComponent<MoShiKuBaoXiang>().YiChuBaoXiang();
                        break;

                    case "JiangLiBaoXiang":
                        collision.GetComponent<MSK_JLBaoXiang>().YiChuBaoXiang();
                        break;

                    case "ZengYiTa":
                        collision.GetComponent<MSK_ZengYiTa>().YiChuZengYiTa();
                        break;

                    case "NPC":

                        break;

                    case "TieMen":

                        break;

                    case "NextCeng":
                        break;

                    default:
                        // Every other solid tag, ore and monsters included, is dropped as a main
                        // target. The object must carry MoShiShengWuClass for this call.
                        collision.gameObject.GetComponent<MoShiShengWuClass>().ZhuYaoGongJi(false);
                        break;
                }
            }
            else
            {
                if (collision.tag == "GuaiWu" || collision.tag == "MSK_ChongWu")
                {
                    collision.gameObject.GetComponent<MoShiShengWuClass>().JinRuGongJiFanWei(false);
                }
            }

            // The sprite returns to default only once MoShiKuManager has no main targets left.
            if (MoShiKuManager.Instens.ZhuGongDuiXiang.Count == 0)
            {
                zhunXinImage.sprite = zhunXinSprites[0];
            }
        }
    }

    private void Start()
    {
        // The crosshair Image is taken from this same GameObject and must exist before the first
        // trigger callback.
        zhunXinImage = GetComponent<Image>();
        zhunXinImage.sprite = zhunXinSprites[0];
    }

    private void Update()
    {
        if (isBaoXiangNPC)
        {
            jinDuHuanFloat += Time.deltaTime;
            zhunXinJinDuHuanImage.fillAmount = jinDuHuanFloat / jinDuMax;

            // Fires once per hold. Clearing isBaoXiangNPC stops the ring, so the player must leave
            // and enter again to trigger the prompt a second time.
            if (jinDuHuanFloat >= jinDuMax)
            {
                //打开宝箱 道具商人 铁匠铺 下一关
                MoShiKuUIXianShi.Instens.OpenBaoXiangTiShiUI(huDongID);
                jinDuHuanFloat = 0;
                isBaoXiangNPC = false;
            }
        }
    }
}
