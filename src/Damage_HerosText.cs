/*
 * Damage_Text variant that, when its lifetime ends, returns itself through
 * Pool.Instens.AddHeroText_Pool.
 */
using UnityEngine;

public class Damage_HerosText : Damage_Text {


    #region 通过对象池取出&清除文字
    protected override void DeleteText() {
        isStart = false;
        Pool.Instens.AddHeroText_Pool(this.gameObject);
    }
    #endregion
}
