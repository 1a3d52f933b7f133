/*
 * Hides the assigned leaderboard button object when this component starts.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShengJiUI : MonoBehaviour
{
    void Start()
    {
        paiHangBangButtonGO.SetActive(false);
    }

    public GameObject paiHangBangButtonGO;
}
