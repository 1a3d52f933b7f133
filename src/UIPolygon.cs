/*
 * Invisible Image whose clickable area is the shape of the required PolygonCollider2D. It draws no
 * mesh and accepts a raycast only where the screen point, converted to world space, lies inside
 * the collider.
 */
using UnityEngine;
using UnityEngine.UI;

//效果就是需要点击物品的范围和物品范围是一致的
//一开始，只需要判断点击的范围，_polygon碰撞器获取和填充一开始都不重要
//但后面动态物体加载时候，点击的范围要和物体重合才行
[RequireComponent(typeof(PolygonCollider2D))]
public class UIPolygon : Image
{

    private PolygonCollider2D _polygon;

    protected UIPolygon()
    {
        // Legacy mesh generation is switched on in the constructor, before any mesh is built.
        useLegacyMeshGeneration = true;
    }

    //获取该物体的碰撞器
    private PolygonCollider2D polygon
    {
        get
        {
            // The collider is looked up once on first use and cached.
            if (_polygon == null)
            {
                _polygon = GetComponent<PolygonCollider2D>();
            }
            return _polygon;
        }
    }

    //不绘制图形，只用于接收点击
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }

    //判断该物体有没有实现点击事件
    //这个碰撞器是封闭的，如果鼠标指针的位置在里面，那能实现
    public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        // Needs a non-null eventCamera to map the screen point into world space.
        return polygon.OverlapPoint(eventCamera.ScreenToWorldPoint(screenPoint));
    }
}
