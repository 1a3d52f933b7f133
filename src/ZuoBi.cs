/*
 * Clears the game's data store, obscured prefs, pet saves and default Easy Save folder on start.
 */
using UnityEngine;

public class ZuoBi : MonoBehaviour
{

    void Start()
    {
        ShuJuDate.Instance.QingDang();
        //清空游戏中的PlayerPrefs存储
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteAll();
        //清空宠物存储
        ChongWuPool.Instens.DeleteSave();
        //清空Easy Save 2存储
        ES2.DeleteDefaultFolder();
    }
}
