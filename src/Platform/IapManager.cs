/*
 * Sets up Unity IAP with every id in DEFINE.IAP_PRODUCT_ID as a consumable product and handles the
 * store callbacks. Start builds the configuration and starts initialization. OnInitialized keeps
 * the controller and copies each product's localized price into GLOBAL.sPrice at the same index.
 * BuyConsumable uses that stored controller, so it depends on initialization having succeeded.
 * ProcessPurchase maps the bought id back to its index, credits the matching jewels, saves them,
 * refreshes the jewel display when a UiMgr exists, and reports the purchase complete.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.UI;

namespace ELNOVO.Platform
{
    public class IapManager : MonoBehaviour, IStoreListener
    {
        public static IapManager Inst;

        IStoreController controller;

        void Awake()
        {
            // Inst points at the most recently woken instance.
            Inst = this;
        }

        void Start()
        {
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            for (int i = 0; i < DEFINE.IAP_PRODUCT_ID.Length; i++)
            {
                builder.AddProduct(DEFINE.IAP_PRODUCT_ID[i], ProductType.Consumable);
            }
            UnityPurchasing.Initialize(this, builder);
        }

        public void OnInitialized(IStoreController _controller, IExtensionProvider _extensions)
        {
            Debug.Log("IAP OnInitialized");
            controller = _controller;
            GLOBAL.sPrice = new string[DEFINE.IAP_PRODUCT_ID.Length];
            for (int i = 0; i < DEFINE.IAP_PRODUCT_ID.Length; i++)
            {
                GLOBAL.sPrice[i] = controller.products.WithID(DEFINE.IAP_PRODUCT_ID[i]).metadata.localizedPriceString;
            }
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("IAP OnInitializeFailed : " + error);
        }

        public void BuyConsumable(int i)
        {
            Debug.Log("BuyConsumable : " + DEFINE.IAP_PRODUCT_ID[i]);
            controller.InitiatePurchase(DEFINE.IAP_PRODUCT_ID[i]);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            // This index ties together the parallel arrays: product id i, price i and jewel amount
            // i.
            int i = System.Array.IndexOf(DEFINE.IAP_PRODUCT_ID, e.purchasedProduct.definition.id);
            Debug.Log("IAP ProcessPurchase : " + e.purchasedProduct.definition.id);

            GLOBAL.iJewel += DEFINE.IAP_JEWEL[i];
            DataMgr.Inst.SaveJewel();
            if (UiMgr.Inst != null)
            {
                UiMgr.Inst.SetJewel();
            }
            SoundMgr.Inst.PlaySFX(SOUND.GET_JEWEL);
            Analytics.Inst.onIapCompleted(i);
            // Returning Complete tells the store that the purchase is processed, so it is not
            // delivered to this callback again.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            Debug.Log("IAP OnPurchaseFailed : " + product.definition.id + " " + reason);
        }
    }
}
