/*
 * A clickable tooth that passes its click to BaYaManager.XuanZeYaChi, which plays its pull
 * animation through BaYaDongHua and checks its ID against the bad tooth.
 */
using UnityEngine;
using UnityEngine.UI;

public class YaChi : MonoBehaviour
{
    /// <summary>
    /// Set in the inspector; it must be 0 to 11 to fall in the bad tooth ID range.
    /// </summary>
    [SerializeField] private int yaChiID;//0-11
    public int YaChiID { get { return yaChiID; } }

    public BaYaManager baYaManager;

    private Animator dongHua;
    private Button myButton;

    private void Start()
    {
        dongHua = GetComponent<Animator >();
        myButton = GetComponent<Button>();
        myButton.onClick.AddListener(BaYa);
    }

    private void BaYa()
    {
        //选择自己去拔牙
        baYaManager.XuanZeYaChi(this);
    }

    //拔牙动画
    public void BaYaDongHua()
    {
        dongHua.SetTrigger("BaYa");
    }
}
