/*
 * Tracks the time left on a timed run from a start timestamp saved in PlayerPrefs and a duration
 * held in ShengChanDataModel. Each frame it fires one animator trigger per state: 0, 1 or 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhaoMuDaTing : MonoBehaviour
{
    Animator paiQianDongHua;

    long shiJianCha;
    private string timeKey = "Time_PaiQian_Key";

    public long ShiJianCha
    {
        get
        {
            return shiJianCha;
        }
    }

    public void GetTime()
    {
        long a = TimeGetter.Instance.Time;
        PlayerPrefs.SetString(timeKey, a.ToString());
    }

    public void KaiShiTimeSpan()
    {
        long a = TimeGetter.Instance.Time;
        // ZhaoMuManager writes this same key when a run starts. The difference is divided by 1000
        // before being subtracted: with PaiQianTime 600 and a difference of 120000 the result is
        // 480, and reaching zero or below moves the state to 2.
        long b = System.Convert.ToInt64(PlayerPrefs.GetString(timeKey, "1500983977614"));

        shiJianCha = ShengChanDataModel.GetInstance().PaiQianTime - (a - b) / 1000;

        if (shiJianCha <=0)
        {
            ShengChanDataModel.GetInstance().SetPaiQianZhuangTai(2);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        paiQianDongHua = gameObject.GetComponent<Animator>();
    }
    private void OnEnable()
    { 
        // OnEnable runs before Start, so this path must not touch the Animator, which Start
        // fetches.
        if (ShengChanDataModel.GetInstance().PaiQianZhuangTai == 1)
        {
            
            KaiShiTimeSpan();

        }
    }
    // Update is called once per frame
    void Update()
    {

        if(ShengChanDataModel.GetInstance().PaiQianZhuangTai == 1)
        { 
                KaiShiTimeSpan();
            paiQianDongHua.SetTrigger("PaiQianZhong");
           
        }
        else if (ShengChanDataModel.GetInstance().PaiQianZhuangTai == 0)
        {
            paiQianDongHua.SetTrigger("WuPaiQian");
            
        }

        // This is a separate if, so a switch to 2 made by KaiShiTimeSpan above fires PaiQianOK in
        // the same frame.
        if (ShengChanDataModel.GetInstance().PaiQianZhuangTai == 2)
        {
            paiQianDongHua.SetTrigger("PaiQianOK");
           
        }
    }
}
