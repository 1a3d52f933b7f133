/*
 * Damage_Text variant that, when its lifetime ends, returns itself through
 * Pool.Instens.AddBossText_Pool.
 */
using UnityEngine;

public class Damage_BossText : Damage_Text {
    #region 通过对象池取出&清除文字
    protected override void DeleteText() {
        isStart = false;
        Pool.Instens.AddBossText_Pool(this.gameObject);
    }
    #endregion
}
