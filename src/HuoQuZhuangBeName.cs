/*
 * Shows one hero's equipment entry on a UI element. At Start it caches the child name text and
 * this object's Image, then takes the equipment from the pool list for heroID and writes its name
 * and sprite. Init must run before GetName, because GetName writes into the components Init
 * caches.
 */
using UnityEngine;
using UnityEngine.UI;


public class HuoQuZhuangBeName : MonoBehaviour
{
    private ZhuangBei zhuangBei;

    private Text nameText;

    public int heroID;

    public int zhuangBeiID;

    private Image zhuangBeiImage;
    private Sprite zhuangBeiSprite;


    void Start()
    {
        Init();

        GetName();
    }

    private void GetName()
    {
        // heroID 1 to 6 picks which hero's equipment list is read. zhuangBeiID is 1-based, so ID 1
        // reads element 0.
        switch (heroID)
        {
            case 1:
                zhuangBei = ZhuangBeiPool.Instens.Hero01ZhuangBei[zhuangBeiID - 1];

                break;

            case 2:

                zhuangBei = ZhuangBeiPool.Instens.Hero02ZhuangBei[zhuangBeiID - 1];

                break;

            case 3:

                zhuangBei = ZhuangBeiPool.Instens.Hero03ZhuangBei[zhuangBeiID - 1];

                break;

            case 4:

                zhuangBei = ZhuangBeiPool.Instens.Hero04ZhuangBei[zhuangBeiID - 1];

                break;

            case 5:

                zhuangBei = ZhuangBeiPool.Instens.Hero05ZhuangBei[zhuangBeiID - 1];

                break;

            case 6:

                zhuangBei = ZhuangBeiPool.Instens.Hero06ZhuangBei[zhuangBeiID - 1];

                break;
        }

        nameText.text = zhuangBei.ZhuangBeiName;
        zhuangBeiImage.sprite = zhuangBei.ZhuangBeiSprite;
    }

    private void Init()
    {
        // The path is relative to this object, so the prefab needs a child "Name" with a
        // grandchild "Name_Text" carrying a Text.
        nameText = gameObject.transform.Find("Name/Name_Text").GetComponent<Text>();
        zhuangBeiImage = gameObject.GetComponent<Image>();
    }
}
