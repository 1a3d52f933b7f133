/*
 * Flips the image between the first two sprites and holds each for speed seconds; with speed 4,
 * sprite 0 shows for 4 s, then sprite 1 for 4 s, and so on.
 */
using UnityEngine;
using UnityEngine.UI;

public class HongBaoImageDongHua : MonoBehaviour
{

    public Image HongBaoImage;
    public Sprite[] HongBaoSprites = new Sprite[2];

    int i;
    public float speed = 4;
    private float f;
    // Update is called once per frame
    void Update()
    {
        f += Time.deltaTime;
        if (f >= speed)
        {
            i++;
            if (i > 1)
            {
                i = 0;
            }
            f = 0;
        }
        HongBaoImage.sprite = HongBaoSprites[i];
    }
}
