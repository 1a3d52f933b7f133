/*
 * Activates this object at start only when the stage level exceeds SheZhiTiaoJian.
 */
using UnityEngine;
using DG.Tweening;

public class LieHen : MonoBehaviour
{
    [SerializeField]
    private int SheZhiTiaoJian = 61;

    void Start()
    {
        gameObject.SetActive(PlayerDataModel.GetInstance().GuanKaLevel > SheZhiTiaoJian);
    }
}
