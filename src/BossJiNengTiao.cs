/*
 * Returns the tile to the boss skill pool, then hides it.
 */
using UnityEngine;

public class BossJiNengTiao : JiNengTiao
{
    public override void YinCang()
    {
        BossTuJian_JiNeng.Instance.AddBossJiNengTiao(gameObject);
        gameObject.SetActive(false);
    }
}
