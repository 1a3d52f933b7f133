using UnityEngine;
/// <summary>
/// 箱子的状态处理脚本
/// </summary>
public class MSKJiangLiBaoXiang : MonoBehaviour
{
    /// <summary>
    /// The chest state and reward amounts are declared but not yet read or written here.
    /// </summary>
    private bool isOpen = false;
    private long[] baoXiangJiangLi;
    public void SetBaoXiang()
    {
    }

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
