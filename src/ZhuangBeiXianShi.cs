/*
 * Shows exactly one of three markers for 0, 1 or 2; any other value hides all three.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhuangBeiXianShi : MonoBehaviour
{
    [SerializeField]
    private GameObject jieSuoGO;
    [SerializeField]
    private GameObject shengJiGO;
    [SerializeField]
    private GameObject shangXianGO;

    public void SetXianShi(int x)
    {
        jieSuoGO.SetActive(x==0);
        shengJiGO.SetActive(x == 1);
        shangXianGO.SetActive(x == 2);
    }
}
