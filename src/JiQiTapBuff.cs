using UnityEngine;
using UnityEngine.UI;

public class JiQiTapBuff : MonoBehaviour
{
    [SerializeField] Text timeText;

    [SerializeField] DemonsManager demonsManager;

    private float min;
    private float max = 0.3f;

    void Start()
    {
        timeText.text = "金手指";
        // The auto-tap is the gold life tree's perk: a battle without it hides the buff.
        if (!ShengMingShuDate.GetIntance().IsJiHuo || !ShengMingShuDate.GetIntance().IsHuangJin) gameObject.SetActive(false);
    }

    void Update()
    {
        // Time accumulates only while the game runs and the demon is alive, so paused time is not
        // caught up later.
        if (!PlayerDataModel.GetInstance().IsGameOver && !demonsManager.isDead)
        {
            min += Time.deltaTime;

            // First tap at 0.3 s, then one every 0.2 s. At most one tap fires per frame.
            if (min >= max)
            {
                max += 0.2f;
                demonsManager.JiQiDemonsTap();
            }
        }
    }
}
