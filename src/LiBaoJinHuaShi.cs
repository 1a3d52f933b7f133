/*
 * Gift pack that grants liBaoShuLiang evolution stones of one randomly chosen element. It applies
 * the network, code, expiry, GuanKaLevel 50 and claim-once checks, with no diamond cap check.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.Advertisements;
using System;

public class LiBaoJinHuaShi : LiBaoClass
{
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

            if (PlayerDataModel.GetInstance().GuanKaLevel < 50)
            {
                TiShiManager.Instens.SetCuoWuTiShi("您需要通关一周目，才能领取该礼包！");
                return true;
            }

            if (liBaoLingQu == 0)
            {
                // Random.Range with int arguments excludes the upper bound. Each of 0 to 3
                // therefore picks one of the four elements with equal chance, and the default
                // branch is never taken.
                switch (UnityEngine.Random.Range(0, 4))
                {
                    case 0:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Shui, liBaoShuLiang);
                        TiShiManager.Instens.SetTiShi("获得" + liBaoName + "，水之石+" + liBaoShuLiang);
                        break;
                    case 1:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Huo, liBaoShuLiang);
                        TiShiManager.Instens.SetTiShi("获得" + liBaoName + "，火之石+" + liBaoShuLiang);
                        break;
                    case 2:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Di, liBaoShuLiang);
                        TiShiManager.Instens.SetTiShi("获得" + liBaoName + "，地之石+" + liBaoShuLiang);
                        break;
                    case 3:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Feng, liBaoShuLiang);
                        TiShiManager.Instens.SetTiShi("获得" + liBaoName + "，风之石+" + liBaoShuLiang);
                        break;
                    default:
                        break;
                }
                // Unlike the base class, the claim is saved after the stones are added.
                liBaoLingQu = 1;
                ES2.Save(liBaoLingQu, liBaoKey_New);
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
