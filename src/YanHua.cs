/*
 * Loops a firework on a UI element. Half a second after start it jumps to a random anchor from
 * zuoBiao and plays the launch clip unless muted. It then rises at a random speed in a random
 * colour. After 1–4 s it bursts, plays the burst clip and shows a random greeting, then relaunches
 * 3–5 s later.
 */
using UnityEngine;
using UnityEngine.UI;

public class YanHua : MonoBehaviour
{
    [SerializeField] Text wenBenText;
    [SerializeField] Animator dongHua;
    [SerializeField] AudioSource audioSource;
    [SerializeField] AudioClip[] shengYin;
    [SerializeField] Image image;
    bool isFaShe;
    float speed = 0;
    Color[] color = { Color.red, Color.white, Color.cyan, Color.green, Color.yellow };
     [SerializeField] RectTransform[] zuoBiao;

    void Start()
    {
        // Invoke calls methods by name, so renaming FaShe or BaoZha would silently break the loop.
        Invoke("FaShe", 0.5f);
    }

    void FaShe()
    {

        gameObject.GetComponent<RectTransform>().position = zuoBiao[Random.Range(0, zuoBiao.Length)].position;
        if (XuanZeGuanKa.Instens.IsJingYin == 0)
        {
            this.audioSource.clip = this.shengYin[0];
            this.audioSource.Play();
        }
        dongHua.SetTrigger("FaShe");
        // Float Range includes both ends, so the rise speed lies between 3 and 9 units per second.
        speed = Random.Range(3f, 9f);
        image.color = color[Random.Range(0, color.Length)];
        isFaShe = true;
        Invoke("BaoZha", Random.Range(1f, 4f));

    }
    void BaoZha()
    {
        isFaShe = false;
        if (XuanZeGuanKa.Instens.IsJingYin == 0)
        {
            this.audioSource.clip = this.shengYin[1];
            this.audioSource.Play();
        }
        wenBenText.text = SuiJiWenBen();
        dongHua.SetTrigger("BaoZha");
        Invoke("FaShe", Random.Range(3f, 5f));
    }
    void YinCang()
    {
        gameObject.SetActive(false);
    }

    // 添加刷新文本的方法
    private string SuiJiWenBen()
    {

        string[] shuZu = new string[]
        {
            "",
            "新年快乐","爱你爱你","万事如意","恭喜发财","事业顺利","事事顺心",
            "身体健康","阖家幸福","笑口常开","告别单身","抓宠必中","开箱大奖",
            "学习进步","势力壮大","梦想成真","游戏大卖","一帆风顺","六六大顺",
            "十全十美","心想事成","万象更新","家庭幸福","出入平安","前途无量",
            "拒绝盗版","招财进宝","吉星高照","表白成功"
        }; //使用常规数组

        // The integer Range excludes its upper bound, so every index from 0 to Length - 1 can be
        // picked.
        return shuZu[Random.Range(0, shuZu.Length)];
    }

    void Update()
    {
        // Movement runs only between launch and burst; BaoZha clears isFaShe so the element stops
        // where it burst.
        if (isFaShe == true)
        {
            transform.Translate(Vector3.up * speed * Time.deltaTime);
        }
    }
}
