/*
 * Maps each XiYouDu value to a display colour; unlisted values fall back to the same light grey as
 * PuTong.
 */
using UnityEngine;

public class XiYouDuYanSe {
    public Color XiYouYanSe(XiYouDu xiYou) {
        switch (xiYou) {
            case XiYouDu.PuTong:
                return new Color(0.8f, 0.8f, 0.8f);
            case XiYouDu.XiYou:
                return new Color(0f, 0.8f, 1f);
            case XiYouDu.ShiShi:
                return new Color(0.8f, 0f, 1f);
            case XiYouDu.ChuanShuo:
                return new Color(1f, 0.6f, 0f);
            default:
                return new Color(0.8f, 0.8f, 0.8f);
        }
    }

}
