/*
 * Sets a fixed draw order once in Start. For UI it makes sure a Canvas exists, enables
 * overrideSorting and sets sortingOrder to order. Otherwise it sets sortingOrder on every Renderer
 * on the object and its children. Changing order after Start has no effect.
 */
using UnityEngine;

/*对于UGUI的元素，如果设置canvas为overlay模式(即浮于游戏窗口之上)，是无法通过脚本和sortingorder来改变显示优先级，为了解决这个情况，引入了UIDepth脚本
 * 在需要的元素上加入UIDepth这个脚本，并设置order就可以控制UGUI元素的显示优先级来绘制，该脚本也可用于非UGUI元素排序*/
public class UIDepth : MonoBehaviour
{
    public int order;//order值需设置为32767~-32768
    public bool isUI = true;//如果是UI就勾选，否则就设为false

    void Start()
    {
        //递归进行比较耗资源，为了提高效率和节约资源，就在start里面调用一次
        if (isUI == true)
        {
            Canvas c = GetComponent<Canvas>();//获得canvas组件
            if (c == null)//如果没有找到，就往gameobject里面添加canvas组件
            {
                c = this.gameObject.AddComponent<Canvas>();
            }
            c.overrideSorting = true;
            c.sortingOrder = order;//显示优先级设置为order，代码在这里设定，如果用inspector在瞄点上修改不会立即生效
        }
        else//UI以外的对象
        {

            Renderer[] renderers = GetComponentsInChildren<Renderer>();
            foreach (Renderer r in renderers)
            {
                r.sortingOrder = order;//显示优先级设置为order，代码在这里设定，如果用inspector在瞄点上修改不会立即生效
            }
        }
    }

}
