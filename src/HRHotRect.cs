/*
 * Sets this rectangle's horizontal anchors, as 0–1 fractions of the parent, to a random width at a
 * random spot. Start places the first rectangle, and HRController calls RePosition after every
 * graded click.
 */
using UnityEngine;

public class HRHotRect : MonoBehaviour {
    private RectTransform rect;

    public float MinWidth { private get; set; }
    public float MaxWidth { private get; set; }
    public float MinPosition { get; private set; }
    public float MaxPosition { get; private set; }


    void Start() {
        rect = transform as RectTransform;
        RePosition(0);
    }

    public void RePosition(float sliderPosition) {
        //生成一个宽度随机的 Rect，left 和 right 不超范围
        float width = Random.Range(MinWidth, MaxWidth);
        // Capping the left edge at 1 − width keeps the right edge inside the parent; for example,
        // width 0.25 allows MinPosition from 0 to 0.75.
        MinPosition = Random.Range(0, 1 - width);
        MaxPosition = MinPosition + width;

        //设置左右锚点
        rect.anchorMin = new Vector2(MinPosition, rect.anchorMin.y);
        rect.anchorMax = new Vector2(MaxPosition, rect.anchorMax.y);
    }
}
