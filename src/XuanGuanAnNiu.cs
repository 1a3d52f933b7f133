/*
 * Sets up a level-select button once at start. It finds its own Image and Button and the child
 * objects "Text" and "GuangXiao_Image". It then compares the player's reached level with guanKaID
 * and picks a look: locked, current or passed. Clicking opens that level through XuanZeGuanKa.
 * Level 50 is judged by the clear count of boss entry 48 as well as the reached level.
 */
using UnityEngine;
using UnityEngine.UI;
public class XuanGuanAnNiu : MonoBehaviour
{
    public int guanKaID;
    Image anNiuImage;
    Button anNiuButton;
    Text anNiuText;
    GameObject guangQuan;
    [SerializeField] Image[] dianImage;

    void Start()
    {
        anNiuImage = this.gameObject.GetComponent<Image>();
        anNiuButton = this.gameObject.GetComponent<Button>();
        anNiuText = this.gameObject.transform.Find("Text").GetComponent<Text>();
        guangQuan = this.gameObject.transform.Find("GuangXiao_Image").gameObject;

        //根据当前关卡数量判断是否开启按钮
        if (guanKaID == 50)
        {
            // For level 50, a TongGuan of 0 on entry 48 keeps the button locked. A positive count
            // with reached level exactly 50 marks it current, and anything else shows it as
            // passed.
            if (BossPool.Instens.SuoYouBoss[48].TongGuan == 0)
            {
                SetAnNiu(0);
            }
            else if (BossPool.Instens.SuoYouBoss[48].TongGuan > 0 && PlayerDataModel.GetInstance().GuanKaLevel == 50)
            {
                SetAnNiu(1);
            }
            else
            {
                SetAnNiu(2);
            }

        }
        else
        {
            // Example: with GuanKaLevel 7, button 8 is locked, button 7 is current and button 6 is
            // shown as passed.
            if (PlayerDataModel.GetInstance().GuanKaLevel < guanKaID)
            {
                SetAnNiu(0);
            }
            else if (PlayerDataModel.GetInstance().GuanKaLevel == guanKaID)
            {
                SetAnNiu(1);
            }
            else
            {
                SetAnNiu(2);
            }

        }



        // The listener is attached in every state, but SetAnNiu clears interactable for locked
        // buttons, so their clicks never fire.
        anNiuButton.onClick.AddListener(OpenGuanKaYuLan);

    }

    /// <summary>
    /// z chooses the look: 0 is locked (dark and not clickable), 1 is current (green with the halo
    /// shown) and 2 is passed (coloured by clear count). Any other value falls back to the locked
    /// look.
    /// </summary>
    void SetAnNiu(int z)
    {
        switch (z)
        {
            case 0:
                guangQuan.SetActive(false);
                anNiuImage.color = Color.black;
                anNiuText.color = new Color(0.3f, 0.3f, 0.3f);
                for (int i = 0; i < dianImage.Length; i++)
                {
                    dianImage[i].GetComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f);
                }
                anNiuText.text = guanKaID.ToString();
                anNiuButton.interactable = false;
                break;
            case 1:
                guangQuan.SetActive(true);
                anNiuImage.color = new Color(0, 0.85f, 0); ;
                anNiuText.color = Color.white;
                for (int i = 0; i < dianImage.Length; i++)
                {
                    dianImage[i].GetComponent<Image>().color = new Color(0.3f, 1f, 0);
                }
                anNiuText.text = guanKaID.ToString();
                anNiuButton.interactable = true;
                break;

            case 2:
                guangQuan.SetActive(false);
                // Reads the boss at guanKaID - 1, so guanKaID is treated as 1-based. A TongGuan of
                // 1 turns the button purple, while 0 or any other count turns it red.
                switch (BossPool.Instens.SuoYouBoss[guanKaID - 1].TongGuan)
                {
                    case 0:
                        anNiuImage.color = new Color(0.8f, 0, 0);
                        anNiuText.color = Color.white;
                        break;
                    case 1:
                        anNiuImage.color = new Color(0.74f, 0, 1);
                        anNiuText.color = Color.white;
                        break;

                    default:
                        anNiuImage.color = new Color(0.8f, 0, 0);
                        anNiuText.color = Color.white;
                        break;

                }

                for (int i = 0; i < dianImage.Length; i++)
                {
                    dianImage[i].GetComponent<Image>().color = Color.white;
                }
                anNiuText.text = guanKaID.ToString();
                anNiuButton.interactable = true;
                break;
            default:
                guangQuan.SetActive(false);
                anNiuImage.color = Color.black;
                anNiuText.color = new Color(0.3f, 0.3f, 0.3f);
                for (int i = 0; i < dianImage.Length; i++)
                {
                    dianImage[i].GetComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f);
                }
                anNiuText.text = guanKaID.ToString();
                anNiuButton.interactable = false;
                break;
        }
    }

    void OpenGuanKaYuLan()
    {
        // Passes the button's own level id; the second argument is always 0 here.
        XuanZeGuanKa.Instens.OpenGuanKa(guanKaID, 0);
    }
}
