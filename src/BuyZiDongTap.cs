/*
 * Shows a fixed diamond price on a button and, each frame, colors it white when the player's
 * BaoShi covers the price and red when it does not.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyZiDongTap : MonoBehaviour
{
    [SerializeField] private Text buttonText;
    [SerializeField] private int jiaGe;
    public void BuyJiQiTap()
    {
    }

    private void Start()
    {
        buttonText.text = jiaGe.ToString();
    }

    private void Update()
    {
        if(PlayerDataModel.GetInstance().BaoShi >= jiaGe)
        {
            buttonText.color = Color.white;
        }
        else
        {
            buttonText.color = Color.red;
        }
    }
}
