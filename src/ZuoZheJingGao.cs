/*
 * Every eight seconds of play, starting on the first frame, plays a random line from a fixed list
 * through the dialogue manager with a set portrait.
 */
using UnityEngine;

public class ZuoZheJingGao : MonoBehaviour
{
    public BaoShiDuiBaiClass duiBaiManager;
    public Sprite duiBaiTouXiang;

    private float time;
    private float timeNext;
    private string[] duiBaiNeiRong = new string[]
{
        "【VELRINIX】：\n包子！再嚣张让你‘真转生’!!!",
        "【VELRINIX】：\n包子！我正在无时无刻的盯着你，不要使用什么骚操作!!",
        "【VELRINIX】：\n哇哈哈哈哈哈哈哈～",
        "【VELRINIX】：\n有点饿了，包子什么馅？"
};

    // Start is called before the first frame update
    void Start()
    {
        time = timeNext = 0;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if(time>= timeNext)
        {
            duiBaiManager.PlayDuiBai(FangXiang.lift, duiBaiTouXiang, duiBaiNeiRong[Random.Range(0, duiBaiNeiRong.Length)]);
            // Adding to timeNext instead of resetting time keeps the lines at 0, 8, 16 seconds
            // even when a frame overshoots.
            timeNext += 8;
        }
    }
}
