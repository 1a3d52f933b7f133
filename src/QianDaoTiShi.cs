/*
 * Each frame shows the red-dot object unless QianDaoDengDai equals 1.
 */
using UnityEngine;
public class QianDaoTiShi : MonoBehaviour
{
    void Update()
    {
        tiShiHongDianGO.SetActive(PlayerDataModel.GetInstance().QianDaoDengDai != 1);
    }

    public GameObject tiShiHongDianGO;
}
