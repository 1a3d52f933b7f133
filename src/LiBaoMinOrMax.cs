/*
 * Diamond pack that pays either liBaoShuLiang or liBaoShuLiangMax with equal chance. It does not
 * check BaoShi_Max before granting.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.Advertisements;
using System;

public class LiBaoMinOrMax : LiBaoClass
{
    [SerializeField]
    int liBaoShuLiangMax;

    public override bool SetLiBaoLingQu(string duiHuanMa)
    {
        if (TimeGetter.Instance.Time == -1)
        {
            TiShiManager.Instens.SetCuoWuTiShi("请连接网络！！");
            return true;
        }

        if (duiHuanMa == liBaoDuiHuanMa)
        {
            if (TimeGetter.Instance.IsGuoQi(guoQiTime))
            {
                TiShiManager.Instens.SetCuoWuTiShi("兑换码已过期！！");
                return true;
            }

            if (liBaoLingQu == 0)
            {

                // The claim is saved before the amount is rolled.
                liBaoLingQu = 1;
                ES2.Save(liBaoLingQu, liBaoKey_New);
                int shuliang = liBaoShuLiang;

                // Range(0, 2) yields 0 or 1, and 0 selects the larger configured amount.
                if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    shuliang = liBaoShuLiangMax;
                }
                else
                {
                    shuliang = liBaoShuLiang;
                }
                PlayerDataModel.GetInstance().AddZuanShi(shuliang);
                TiShiManager.Instens.SetTiShi("获得" + liBaoName + "，钻石+" + shuliang);
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("您已经领取过这个礼包了！！！");
                return true;
            }
            return true;
        }
        return false;
    }
}
