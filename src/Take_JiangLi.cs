/*
 * Empty component: its Start and Update have no statements.
 */
using UnityEngine;
using UnityEngine.UI;

public class Take_JiangLi : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
