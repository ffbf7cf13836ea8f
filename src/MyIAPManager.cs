using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Plain class, not a MonoBehaviour, so the constructor starts IAP initialization as soon as an
/// instance is created.
/// </summary>
public class MyIAPManager : IStoreListener
{
    private IStoreController controller;
    private IExtensionProvider extensions;

    // 유니티 IAP 서버에 등록한 가상의 Product IDs
    private string[] productId = {"hat.100",    // 가상의 ID
                                    "hat.150",
                                    "hat.200",
                                    "consumable",
                                    "not_trial"};

    public Text txtDebug;

    public MyIAPManager() // 생성자에서 초기화 처리
    {
        // IAP Builder를 생성한다.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Products are also taken from the catalog set up in the Unity IAP cloud service.
        builder.useCloudCatalog = true;

        foreach(var id in productId)
        {
            // Every ID is registered as a subscription. The store-specific IDs add a "google" or
            // "mac" suffix to the base ID.
            builder.AddProduct(id, ProductType.Subscription, new IDs()
            {
                {id + "google", GooglePlay.Name },
                {id + "mac", MacAppStore.Name }
            });

        }

        UnityPurchasing.Initialize(this, builder);
    }


    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        // Overall Purchasing system, configured with products for this application.
        this.controller = controller;
        // Store specific subsystem, for accessing device-specific store features.
        this.extensions = extensions;

        // txtDebug is assigned after construction, so this callback may run before the field is set.
        if (txtDebug != null)
        {
            txtDebug.text = "OnInitialized";
        }
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        if (txtDebug != null)
        {
            txtDebug.text = "OnInitializeFailed";
        }
    }

    /// Unity IAP의 구매 성공시 호출된다.
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Complete tells Unity IAP the purchase is finished, so it is not delivered again on the
        // next launch.
        txtDebug.text = "Complete\n" + e.purchasedProduct.definition;

        return PurchaseProcessingResult.Complete;
    }

    /// Unity IAP의 구매가 실패되었을때 호출된다.
    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        txtDebug.text = "OnPurchaseFailed\n" + p.ToString();
    }
}
