/*
 * Drives one chest slot on the chest screen. Its open state and type are read from PlayerDataModel
 * at index baoXiangID on every enable and on reset, and ShiFoDaKai turns them into the sprite, the
 * glow effect and the button's interactable state. A click shows this slot's selection frame and
 * passes the index and type to BaoZangManager. That manager calls OpenBaoXiang once the keys are
 * paid, and OpenBaoXiang stores the opened state before redrawing.
 */
using UnityEngine.UI;
using UnityEngine;

public class BaoXiangXuanZe : MonoBehaviour
{
    [SerializeField]
    private BaoZangManager baoZangManager;
    [SerializeField]
    private GameObject xuanZeKuangGO;
    public GameObject shanGuangTeXiaoGO;
    [SerializeField]
    private Image baoXiangImage;
    [SerializeField]
    private int baoXiangID;
    /// <summary>
    /// Chest type from saved data. Types 0, 1 and 2 each pick their own sprites, and any other
    /// value is drawn as type 0.
    /// </summary>
    private uint baoXiangLeiXiang;
    [SerializeField]
    private Button myButton;

    private bool isOpen;

    public bool IsOpen
    {
        get { return isOpen; }
    }

    [SerializeField]
    private int needYaoShi;
    public int NeedYaoShi
    {
        get { return needYaoShi; }
    }

    public void OnClick()
    {
        xuanZeKuangGO.SetActive(true);

        baoZangManager.BaoXiangXuanZe(baoXiangID, baoXiangLeiXiang);
    }

    public void CloseXuanZeKuang()
    {
        xuanZeKuangGO.SetActive(false);
    }

    /// <summary>
    /// 打开宝箱
    /// </summary>
    public void OpenBaoXiang()
    {
        isOpen = true;
        PlayerDataModel.GetInstance().OpenDaoZeiBaoXiang(baoXiangID);
        ShiFoDaKai();
    }

    private void ShiFoDaKai()
    {
        // The glow shows only for an unopened type 2 chest, and it turns off once that chest is
        // opened.
        shanGuangTeXiaoGO.SetActive(baoXiangLeiXiang == 2 && !isOpen);

        if (isOpen == true)
        {
            myButton.interactable = false;
            xuanZeKuangGO.SetActive(false);

            // Opened chests use the odd-numbered sprites and closed ones use the even-numbered
            // sprites below; for example, type 1 shows BaoXiang_02 while closed and BaoXiang_03
            // once opened.
            switch (baoXiangLeiXiang)
            {
                case 0:
                default:
                    baoXiangImage.sprite = Resources.Load<Sprite>("BaoXiang/BaoXiang_01");       
                    break;
                case 1:
                    baoXiangImage.sprite = Resources.Load<Sprite>("BaoXiang/BaoXiang_03");
                    break;
                case 2:
                    baoXiangImage.sprite = Resources.Load<Sprite>("BaoXiang/BaoXiang_05");
                    break;
            }    
        }
        else
        {
            myButton.interactable = true;

            switch (baoXiangLeiXiang)
            {
                case 0:
                default:
                    baoXiangImage.sprite = Resources.Load<Sprite>("BaoXiang/BaoXiang_00");
                    break;
                case 1:
                    baoXiangImage.sprite = Resources.Load<Sprite>("BaoXiang/BaoXiang_02");
                    break;
                case 2:
                    baoXiangImage.sprite = Resources.Load<Sprite>("BaoXiang/BaoXiang_04");
                    break;
            }     
        }
    }

    private void Load()
    {
        // Both lookups index saved arrays by baoXiangID, so the id must lie within their length.
        isOpen = PlayerDataModel.GetInstance().DaoZeiBaoXiangIsOpen[baoXiangID];
        baoXiangLeiXiang = PlayerDataModel.GetInstance().DaoZeiBaoXiangLeiXingInt[baoXiangID];
    }

    private void OnEnable()
    {
        Load();
        ShiFoDaKai();

        myButton.onClick.AddListener(OnClick);
    }

    public void ChongZhiBaoXiang()
    {
        isOpen = PlayerDataModel.GetInstance().DaoZeiBaoXiangIsOpen[baoXiangID];
        baoXiangLeiXiang = PlayerDataModel.GetInstance().DaoZeiBaoXiangLeiXingInt[baoXiangID];
        ShiFoDaKai();
    }

}
