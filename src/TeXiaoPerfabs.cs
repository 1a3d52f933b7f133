using UnityEngine;
/// <summary>
/// 特效预制体挂在脚本
/// </summary>
public class TeXiaoPerfabs : MonoBehaviour
{
    public int teXiaoID;    //特效ID
    public float teXiaoTime;    //特效时长
    [SerializeField] Animator animator;   //动画播放对象

    // Use this for initialization
    void Start()
    {
        // The serialized Animator is replaced by the one on this object at Start.
        animator = this.GetComponent<Animator>();
    }

    //播放特效
    public void PlayTeXiao()
    {
        animator.SetTrigger("PlayTeXiao");
        // After the effect duration the object returns to the pool; it stays active and parented,
        // and the next play moves it.
        Invoke("AddPool", teXiaoTime);
    }

    //回收特效
    void AddPool()
    {
        // teXiaoID must match a case in the pool: 0 hit, 1 mining, 2 buff; any other ID is never
        // pooled.
        TeXiaoPool.Instens.AddPool(teXiaoID, this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
