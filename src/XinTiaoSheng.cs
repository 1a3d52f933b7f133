/*
 * Public XinTiao hook that forwards to the assigned ChongWuManager's XinTiaoSheng.
 */
using UnityEngine;

public class XinTiaoSheng : MonoBehaviour {
    [SerializeField]
    private ChongWuManager chongWuManager;

    public void XinTiao() {
        chongWuManager.XinTiaoSheng();
    }
}
