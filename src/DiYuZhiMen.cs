/*
 * At start, fires the gate-opening animation trigger if the boss at index jieSuoTiaoJian in the
 * shared boss list has TongGuan equal to 1.
 */
using UnityEngine;

public class DiYuZhiMen : MonoBehaviour
{
    private Animator animator;

    [SerializeField]
    private int jieSuoTiaoJian;

    private void Start()
    {
        animator = GetComponent<Animator>();

        if (BossPool.Instens.SuoYouBoss[jieSuoTiaoJian].TongGuan == 1)
        {
            animator.SetTrigger("DiYuMenOpen");
        }
    }
}
