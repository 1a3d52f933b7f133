/*
 * Moves a pointer back and forth across its parent by setting its anchor x. Each pass lasts 1 /
 * speed seconds, with speed drawn anew from MinSpeed–MaxSpeed. Position reports the same 0–1 value
 * that HRController grades. The pointer moves only while ZhiZhenMove is true.
 */
using UnityEngine;
using UnityEngine.UI;
public class HRSlider : MonoBehaviour {
    private RectTransform rect;

    public float MinSpeed { private get; set; }
    public float MaxSpeed { private get; set; }

    public float Position {
        get { return forward ? time / duration : 1 - time / duration; }
    }

    private float duration;
    private float time;

    public bool ZhiZhenMove { private get; set; }

    [SerializeField]
    private Sprite[] zhiZhenImage;

    private bool forward = true;



    void Start() {
        Init();
    }

    public void Init() {
        rect = transform as RectTransform;
        rect.anchorMin = new Vector2(0, rect.anchorMin.y);
        rect.anchorMax = new Vector2(0, rect.anchorMax.y);
        // Example: a speed of 2 gives a 0.5 s leg, so the pointer crosses the full width in half a
        // second.
        duration = 1 / Random.Range(MinSpeed, MaxSpeed);
    }

    void Update() {
        if (ZhiZhenMove) {
            time += Time.deltaTime;
            // At the end of a leg the direction flips and time restarts at 0, dropping any
            // overshoot, so the next leg starts from the edge just reached.
            if (time > duration) {
                duration = 1 / Random.Range(MinSpeed, MaxSpeed);
                time = 0;
                forward = !forward;
            }
            float x = forward ? time / duration : 1 - time / duration;
            rect.anchorMin = new Vector2(x, rect.anchorMin.y);
            rect.anchorMax = new Vector2(x, rect.anchorMax.y);

            // The pointer sprite is swapped on press and release, but only while it is moving.
            if (Input.GetMouseButtonDown(0)) {
                GetComponent<Image>().sprite = zhiZhenImage[0];
            }
            if (Input.GetMouseButtonUp(0)) {
                GetComponent<Image>().sprite = zhiZhenImage[1];
            }
        } else {
            return;
        }


    }
}
