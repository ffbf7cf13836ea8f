using UnityEngine;

using UnityEngine.Purchasing;
using UnityEngine.UI;
/// <summary>
/// Same IAP setup as a component. Product IDs come from the inspector, and initialization happens
/// in Start.
/// </summary>
public class MyStoreClass : MonoBehaviour, IStoreListener
{
    public string[] productId;
    public Text txtDebug;
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        txtDebug.text = "OnInitialized";
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        txtDebug.text = "OnInitializeFailed";
    }
    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        txtDebug.text = "OnPurchaseFailed " +i;
    }
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Complete 반환전에 진행할 내용을 여기에 작성한다.
        txtDebug.text = e.purchasedProduct.definition.id;
        // Returning Complete finishes the transaction, so any granting of the item must happen
        // before this line.
        return PurchaseProcessingResult.Complete;
    }

    void Start()
    {
        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);

        foreach (var product in productId)
        {
            // Each ID is added as a subscription under the same ID on every store.
            builder.AddProduct(product, ProductType.Subscription);
        }

        UnityPurchasing.Initialize(this, builder);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
