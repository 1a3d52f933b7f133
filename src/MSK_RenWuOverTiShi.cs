/*
 * Each time it becomes active, fills the prompt with the current difficulty level as the floor
 * number.
 */
using UnityEngine;
using UnityEngine.UI;

public class MSK_RenWuOverTiShi : MonoBehaviour
{
    public Text TiShiText;

    private void OnEnable()
    {
        TiShiText.text = "恭喜完成【第" + MoShiKuManager.Instens.MoShiKuNanDu_DangQian + "层】挑战，开启宝箱然后离开这里";
    }
}
