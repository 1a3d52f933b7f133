using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds inspector references for the level preview texts and buttons. Start and Update are empty,
/// so nothing in this class sets any of them.
/// </summary>
public class GuanKaYuLanUI : MonoBehaviour
{
    [SerializeField]
    private Text guanKaText;
    [SerializeField]
    private Text bossNameText;
    [SerializeField]
    private Text bossHPText;
    [SerializeField]
    private Text zuiSuTongGuanText;

    [SerializeField]
    private Button liftButton;
    [SerializeField]
    private Button rightButton;
    [SerializeField]
    private Button kaiShiButton;
    [SerializeField]
    private Button nanDuButton01;
    [SerializeField]
    private Button nanDuButton02;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
