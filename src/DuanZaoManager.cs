/*
 * OpenDuanZhao(h) activates only the equipment panel at index h, hides all the others, and brings
 * hero UI h to the front by making it the last sibling.
 */
using UnityEngine;

public class DuanZaoManager : MonoBehaviour
{

    [SerializeField] private GameObject[] herosUI;
    [SerializeField] private GameObject[] herosZhuangBei;


    public void OpenDuanZhao(int h)
    {
        for (int i = 0; i < herosZhuangBei.Length; i++)
        {
            if (i == h)
            {
                herosZhuangBei[i].SetActive(true);
            }
            else
            {
                herosZhuangBei[i].SetActive(false);
            }

        }

        herosUI[h].transform.SetAsLastSibling();

    }


}
