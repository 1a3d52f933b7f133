/*
 * On Start, loads Level_GuanKa when PlayerDataModel.LoadLevel_Int is 0, and Level_01 for any other
 * value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 加载场景（Level_Loading）：关卡 0 打开关卡地图，1～61 打开战斗
/// </summary>
public class JiaZaiManager : MonoBehaviour
{
    void Start()
    {
        SceneManager.LoadScene(PlayerDataModel.GetInstance().LoadLevel_Int == 0 ? "Level_GuanKa" : "Level_01");
    }
}
