/*
 * Wraps in-app billing from the native plugins library. A single persistent controller asks the
 * store for product details on start and begins purchases by index into the configured product
 * list. It grants content when the store reports a finished purchase or restore. Each result is
 * applied by matching the transaction's product identifier against PurchaseId, then writing coins,
 * unlock flags or track counters to PlayerPrefs and GameManager. Handlers are attached to the
 * library's static billing events only while the component is enabled.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class PurchaseController : MonoBehaviour
{ 
    private static PurchaseController _instance;

    /// <summary>
    /// Store product identifiers set in the Inspector. The handlers compare against indices 0
    /// through 9, so an array with fewer than ten entries throws once a comparison reaches a
    /// missing index.
    /// </summary>
    public string[] PurchaseId;
    /// <summary>
    /// Unity creates MonoBehaviours itself, so the private constructor only keeps other code from
    /// calling new.
    /// </summary>
    private PurchaseController() { }

    public static PurchaseController Instance
    {
        get
        {
            if (_instance == null)
            {
                // Lazy lookup for callers that run before this object's Awake; it returns null if
                // no controller exists in the loaded scenes.
                _instance = FindObjectOfType<PurchaseController>();
                if (_instance && _instance.gameObject)
                { 
                    DontDestroyOnLoad(_instance.gameObject);
                }
            }
            return _instance;
        }
    }       

    void Awake()
    {
        Debug.Log("Awake called !" + name);
        // The first instance to wake claims the singleton and survives scene loads; a later copy,
        // such as one in a reloaded scene, destroys its own GameObject so each purchase is handled
        // once.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        RequestBillingProducts();
    }

    public void BuyProduct(int num)
    {
        // num indexes the plugin's product settings array, and an out-of-range value throws; the
        // outcome arrives later through OnDidFinishTransaction.
        NPBinding.Billing.BuyProduct(NPSettings.Billing.Products[num]);
    }

    public void RestoreProduct()
    {
        NPBinding.Billing.RestorePurchases();
    }   

    // Called to request store for information on products.
    public void RequestBillingProducts()
    {
        NPBinding.Billing.RequestForBillingProducts(NPSettings.Billing.Products);
    }

    void OnEnable()
    {
        // The billing events are static, so every subscription is paired with OnDisable; a
        // destroyed duplicate is disabled first and therefore unhooks itself instead of handling
        // events twice.
        Billing.DidFinishRequestForBillingProductsEvent += OnDidFinishProductsRequest;
        Billing.DidFinishProductPurchaseEvent += OnDidFinishTransaction;
        Billing.DidFinishRestoringPurchasesEvent += OnDidFinishRestoringPurchases;        
    }

    void OnDisable()
    {
        Billing.DidFinishRequestForBillingProductsEvent -= OnDidFinishProductsRequest;
        Billing.DidFinishProductPurchaseEvent -= OnDidFinishTransaction;
        Billing.DidFinishRestoringPurchasesEvent -= OnDidFinishRestoringPurchases;
    }

    void OnDidFinishRestoringPurchases(BillingTransaction[] _transactions, string _error)
    {
        Debug.Log(string.Format("Received restore purchases response. Error = {0}.", _error.GetPrintableString()));

        // A null array grants nothing; the error is only logged.
        if (_transactions != null)
        {
            Debug.Log(string.Format("Count of transaction information received = {0}.", _transactions.Length));
            foreach (BillingTransaction _transactionInfo in _transactions)
            {
                if (_transactionInfo == null)
                {
                    continue;
                }
                Debug.Log("Product Identifier = " + _transactionInfo.ProductIdentifier);
                // Only verified transactions in the RESTORED or PURCHASED state are applied;
                // anything else is skipped.
                if (_transactionInfo.VerificationState != eBillingTransactionVerificationState.SUCCESS ||
                    (_transactionInfo.TransactionState != eBillingTransactionState.RESTORED &&
                     _transactionInfo.TransactionState != eBillingTransactionState.PURCHASED))
                {
                    continue;
                }
                // Only the items at indices 5 to 9 are restored; coin packs at 1 to 4 have no
                // branch here, so restoring never adds coins again.
                if (_transactionInfo.ProductIdentifier == PurchaseId[5])
                {
                    Debug.Log("Tracks Purchased Successfully !");
                    // Sets the counter to a fixed 13 rather than adding to it, so restoring or
                    // buying again gives the same result.
                    PlayerPrefs.SetInt("trackcounter", 13);
                }
                else if (_transactionInfo.ProductIdentifier == PurchaseId[6])
                {
                    if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
                    {
                        PlayerPrefsX.SetBool("cts_unlock_remove_ads", true);
                        AdsManager.Instance.HideAdmobBanner();
                    }
                }
                else if (_transactionInfo.ProductIdentifier == PurchaseId[7])
                {
                    Debug.Log("Gun 2 Purchased Successfully !");
                    // Both gun branches clear GameManager's shared isGunLocked flag and also set a
                    // separate saved flag for that gun.
                    GameManager.Instance.isGunLocked = false;
                    PlayerPrefsX.SetBool("commando_unlock_gun_1", true);
                }
                else if (_transactionInfo.ProductIdentifier == PurchaseId[8])
                {
                    Debug.Log("Gun 3 Purchased Successfully !");
                    GameManager.Instance.isGunLocked = false;
                    PlayerPrefsX.SetBool("commando_unlock_gun_2", true);
                }
                else if (_transactionInfo.ProductIdentifier == PurchaseId[9])
                {
                    Debug.Log("Tracks Purchased Successfully !");
                    PlayerPrefs.SetInt("trackcounterChp2", 25);
                }
            }
        }
    }

	// Method to be called when each products transaction was completed.
	private void OnDidFinishTransaction(BillingTransaction _transaction)
	{
        if (_transaction != null )
        {
            // Only verified PURCHASED transactions reach the branches; a RESTORED state is ignored
            // here and handled by the restore callback instead.
            if (_transaction.VerificationState == eBillingTransactionVerificationState.SUCCESS && _transaction.TransactionState == eBillingTransactionState.PURCHASED)
            {
                if (_transaction.ProductIdentifier == PurchaseId[0])
                {

                }
                else if (_transaction.ProductIdentifier == PurchaseId[1])
                {
                    // Coin packs add to the saved balance, starting from 0 when the key is
                    // missing. For example, 250 coins plus the index 3 pack gives 250 + 3000 =
                    // 3250.
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) + 1000);
                }
                else if (_transaction.ProductIdentifier == PurchaseId[2])
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) + 10000);
                }
                else if (_transaction.ProductIdentifier == PurchaseId[3])
                {
                    Debug.Log("Tracks Purchased Successfully !");
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) + 3000);
                }
                else if (_transaction.ProductIdentifier == PurchaseId[4])
                {
                    Debug.Log("Tracks Purchased Successfully !");
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) + 5000);
                }
                else if (_transaction.ProductIdentifier == PurchaseId[5])
                {
                    Debug.Log("Tracks Purchased Successfully !");
                    PlayerPrefs.SetInt("trackcounter", 13);
                }
                else if (_transaction.ProductIdentifier == PurchaseId[6])
                {
                    // The flag check keeps a repeated report from hiding the banner again;
                    // MainMenuScript.Update also hides its banner whenever this flag is true.
                    if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
                    {
                        PlayerPrefsX.SetBool("cts_unlock_remove_ads", true);
                        AdsManager.Instance.HideAdmobBanner();
                    }
                }
                else if (_transaction.ProductIdentifier == PurchaseId[7])
                {
                    Debug.Log("Gun 2 Purchased Successfully !");
                    GameManager.Instance.isGunLocked = false;
                    PlayerPrefsX.SetBool("commando_unlock_gun_1", true);
                }
                else if (_transaction.ProductIdentifier == PurchaseId[8])
                {
                    Debug.Log("Gun 3 Purchased Successfully !");
                    GameManager.Instance.isGunLocked = false;
                    PlayerPrefsX.SetBool("commando_unlock_gun_2", true);
                }
                else if (_transaction.ProductIdentifier == PurchaseId[9])
                {
                    Debug.Log("Tracks Purchased Successfully !");
                    PlayerPrefs.SetInt("trackcounterChp2", 25);
                }
            }
        }
	}

	// Method to be called when products request was finished.
	private void OnDidFinishProductsRequest(BillingProduct[] _regProductsList, string _error)
	{
	}


}
