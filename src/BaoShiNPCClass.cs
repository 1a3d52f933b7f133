/*
 * NPC that speaks a random line at random intervals: Update adds up frame time and, once the wait
 * drawn from dengDaiTimeMinMax is reached, DuiBai sends "NPCName:\n" plus a random line to
 * baoShiDuiBaiClass and draws a new wait.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaoShiNPCClass : MonoBehaviour
{
    public Sprite touXiangSprite;
    public string NPCName;
    public string[] duiBaiNeiRong;
    public FangXiang fangXiang;
    /// <summary>
    /// 等下时间范围最小值 最大值 
    /// </summary>
    public float[] dengDaiTimeMinMax;
    /// <summary>
    /// dengDaiTimeMinMax needs at least two entries; the float Random.Range can return either end.
    /// </summary>
    private float dengDaiTime = 0f;
    private float daoJiShi = 0f;

    public BaoShiDuiBaiClass baoShiDuiBaiClass;

    public void DuiBai()
    {
        // The int Random.Range excludes its maximum, so indices run from 0 to Length-1; an empty
        // array leaves no valid index.
        baoShiDuiBaiClass.PlayDuiBai(fangXiang, touXiangSprite, NPCName + ":\n" + duiBaiNeiRong[Random.Range(0, duiBaiNeiRong.Length)]);
        dengDaiTime = Random.Range(dengDaiTimeMinMax[0], dengDaiTimeMinMax[1]);
    }

    void Start()
    {
        dengDaiTime = Random.Range(dengDaiTimeMinMax[0], dengDaiTimeMinMax[1]);
    }

    // Update is called once per frame
    void Update()
    {
        daoJiShi += Time.deltaTime;
        if (daoJiShi >= dengDaiTime)
        {
            DuiBai();
            // Resetting to zero discards any overshoot past dengDaiTime.
            daoJiShi = 0f;
        }
    }
}
