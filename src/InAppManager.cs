/*
 * Starts loading iOS StoreKit when the scene starts and logs how many products came back
 * available. Init subscribes to OnStoreKitInitComplete before it calls LoadStore. It then caches
 * the game manager components and the two purchase buttons. The three bool fields copy
 * PaymentManager's flags once, when the component is created, so they do not follow later store
 * state.
 */
using UnityEngine;
using SA.Common.Models;
using SA.IOSNative.StoreKit;
using SA.Common.Pattern;

using UnityEngine.UI;
using UnityEngine.Purchasing;

public class InAppManager : MonoBehaviour
{
    public GameObject gameManagerGO;
    GameManager gameManager;
    GameGUI gameGUI;

    public GameObject buttonGO_01;
    public GameObject buttonGO_02;

    Button neiGouButton_01;
    Button neiGouButton_02;


    bool IsStoreLoaded = Singleton<PaymentManager>.Instance.IsStoreLoaded;
    bool IsWaitingLoadResult = Singleton<PaymentManager>.Instance.IsWaitingLoadResult;
    bool IsInAppPurchasesEnabled = Singleton<PaymentManager>.Instance.IsInAppPurchasesEnabled;

    void Start()
    {
        Init();
    }

    private void Init()
    {
        // The handler is added before LoadStore so that a result reported during or right after
        // loading still reaches it.
        PaymentManager.OnStoreKitInitComplete += OnStoreKitInitComplete;
        Singleton<PaymentManager>.Instance.LoadStore(false);

        PaymentManagerExample.init();

        gameManager = gameManagerGO.GetComponent<GameManager>();
        gameGUI = gameManagerGO.GetComponent<GameGUI>();

        neiGouButton_01 = buttonGO_01.GetComponent<Button>();
        neiGouButton_02 = buttonGO_02.GetComponent<Button>();
    }

    void OnStoreKitInitComplete(SA.Common.Models.Result result)
    {
        if (result.IsSucceeded)
        {
            int availableProductsCount = 0;
            // Only products whose IsAvailable is true are counted, so a successful load with no
            // available products logs zero.
            foreach (SA.IOSNative.StoreKit.Product p in Singleton<PaymentManager>.Instance.Products)
            {
                if (p.IsAvailable)
                {
                    availableProductsCount++;
                }
            }

            Debug.Log("Init Succeeded Available products count: " + availableProductsCount);
        }
        else
        {
            // On failure the code logs the error code and message from the Result and does not
            // retry.
            Debug.Log("Init Failed:" + result.Error.Code + " / " + result.Error.Message);
        }
    }

    void Update()
    {

    }
}
