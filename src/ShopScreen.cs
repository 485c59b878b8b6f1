/*
 * Runs the in-app shop: it shows the saved grass count, asks the VoxelBusters billing service for
 * products, starts purchases and restores, and grants grass or ad removal when transaction results
 * come back. On enable it subscribes to two billing events, and on disable it unsubscribes and
 * saves PlayerPrefs. Purchases start in BuyGrass or RemoveAds, and results arrive later through
 * DidReceiveTransactionInfoEvent. The grass total and the remove-ads flag are kept in PlayerPrefs,
 * and UnityAd and ShowVideoAd read the same keys.
 */
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;

public class ShopScreen : MonoBehaviour
{

    [SerializeField]
    GameObject ShopPanel;
    [SerializeField]
    GameObject watchAdsObject;
    /// <summary>
    /// Filled in Start from the billing settings and then sent in the delayed product request.
    /// </summary>
    BillingProduct[] m_products;
    [SerializeField]
    Button[] BuyButtons;
    void Awake()
    {
        // GetInt returns 0 when the key has never been set, so a new player sees 0.
        GameObject.Find("GrassCount").GetComponent<Text>().text = PlayerPrefs.GetInt("GrassCounter").ToString();
        // The reference is taken here while the panel is still active, because GameObject.Find
        // cannot locate it after Start deactivates it.
        ShopPanel = GameObject.Find("ShopPanel");

        // A stored 1 means ad removal was bought or restored earlier, so the watch-ads object is
        // hidden from the start.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            AdsObject(false);
        }
    }

    void Start()
    {
        //Set Products to m_products property
        m_products = NPSettings.Billing.Products;

        // The panel starts hidden and is opened later through ActiveShopPanel.
        ShopPanel.SetActive(false);
    }

    void OnEnable()
    {
        //Register for Events
        Billing.DidFinishProductsRequestEvent += DidFinishProductsRequestEvent;
        Billing.DidReceiveTransactionInfoEvent += DidReceiveTransactionInfoEvent;

        // Unity calls OnEnable before Start on the first enable, so m_products is still unset
        // here; the two-second delay lets Start fill it before RequestProducts runs.
        Invoke("RequestProducts", 2f);
    }
    void AdsObject(bool Status)
    {
        watchAdsObject.SetActive(Status);
    }
    void RequestProducts()
    {
        RequestBillingProducts(m_products);
    }
    /// <summary>
    /// Only 500, 1500, 3000, 5000 and 10000 map to a product; any other amount starts no purchase.
    /// When offline, a reminder is shown instead.
    /// </summary>
    public void BuyGrass(int numberOfgrass)
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            switch (numberOfgrass)
            {
                case 500:
                    BuyProduct("com.cysatix.miniroco.grasspack1");
                    break;
                case 1500:
                    BuyProduct("com.cysatix.miniroco.grasspack2");
                    break;
                case 3000:
                    BuyProduct("com.cysatix.miniroco.grasspack3");
                    break;
                case 5000:
                    BuyProduct("com.cysatix.miniroco.grasspack4");
                    break;
                case 10000:
                    BuyProduct("com.cysatix.miniroco.grasspack5");
                    break;
            }
        }
        else
        {
            GameObject.Find("ShareCanvas").GetComponent<Reminder>().ReminderFunction("Please check your internet connection");
        }
    }
    public void RemoveAds()
    {

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            BuyProduct("com.cysatix.miniroco.removeads");
        }
        else
        {
            GameObject.Find("ShareCanvas").GetComponent<Reminder>().ReminderFunction("Please check your internet connection");
        }

    }
    /// <summary>
    /// Restored transactions come back through DidReceiveTransactionInfoEvent, where only
    /// remove-ads accepts the RESTORED state, so restoring never adds grass.
    /// </summary>
    public void Restore()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            RestoreCompletedTransactions();
        }
        else
        {
            GameObject.Find("ShareCanvas").GetComponent<Reminder>().ReminderFunction("Please check your internet connection");
        }

    }
    /// <summary>
    /// Reads the stored total, adds the amount, writes it back and refreshes the label; for example
    /// 1200 plus a 500 pack stores 1700.
    /// </summary>
    void AddGrass(int numberOfgrass)
    {
        PlayerPrefs.SetInt("GrassCounter", PlayerPrefs.GetInt("GrassCounter") + numberOfgrass);
        GameObject.Find("GrassCount").GetComponent<Text>().text = PlayerPrefs.GetInt("GrassCounter").ToString();
    }

    public void ActiveShopPanel(bool status)
    {
        ShopPanel.SetActive(status);
        GameObject.Find("Main Camera").GetComponent<CurrentScreenStatus>().CurrentScreenDisplay(true);
    }
    void OnDisable()
    {
        //Unregister from Events
        Billing.DidFinishProductsRequestEvent -= DidFinishProductsRequestEvent;
        Billing.DidReceiveTransactionInfoEvent -= DidReceiveTransactionInfoEvent;

        // Writes PlayerPrefs changes, such as granted grass or the remove-ads flag, to disk.
        PlayerPrefs.Save();
    }

    // CALLER FUNCTIONS

    void RequestBillingProducts(BillingProduct[] _products)
    {
        // The result arrives through DidFinishProductsRequestEvent, which only logs it.
        NPBinding.Billing.RequestForBillingProducts(_products);
    }

    void RestoreCompletedTransactions()
    {
        NPBinding.Billing.RestoreCompletedTransactions();
    }

    void BuyProduct(string _productIdentifier)
    {
        // The buy buttons stay off until DidReceiveTransactionInfoEvent re-enables them, so no
        // second purchase can start while one is in progress.
        NPBinding.Billing.BuyProduct(_productIdentifier);
        BuyButtonStatus(false);
    }

    bool IsProductPurchased(string _productIdentifier)
    {
        return NPBinding.Billing.IsProductPurchased(_productIdentifier);
    }

    // CALLBACK FUNCTIONS

    void DidFinishProductsRequestEvent(BillingProduct[] _regProductsList, string _error)
    {
        // Only logs the error and each received product; nothing in the shop depends on this
        // result.
        Debug.Log(string.Format("Billing products request finished. Error = {0}.", _error));

        //Counting products
        if (_regProductsList != null)
        {
            Debug.Log(string.Format("Totally {0} billing products information were received.", _regProductsList.Length));

            //Iterating through each product
            foreach (BillingProduct _product in _regProductsList)
            {
                Debug.Log(_product.ToString());
            }
        }
    }

    /// <summary>
    /// Grants rewards for each transaction in the list. Grass is added only for the PURCHASED
    /// state, and ad removal for PURCHASED or RESTORED. For example, a purchased grasspack2 with
    /// 300 stored grass leaves 1800.
    /// </summary>
    void DidReceiveTransactionInfoEvent(BillingTransaction[] _transactionList, string _error)
    {
        Debug.Log(string.Format("Billing transaction finished. Error = {0}.", _error));

        // The buttons are re-enabled before anything else, even when an error is reported or the
        // list is null.
        BuyButtonStatus(true);
        //Counting transactions
        if (_transactionList != null)
        {
            Debug.Log(string.Format("Count of transaction information received = {0}.", _transactionList.Length));

            //Iterating through each transaction
            foreach (BillingTransaction _transaction in _transactionList)
            {
                //Transactions whose receipt failed verification grant nothing
                string _grantedIdentifier = IsVerificationFailed(_transaction) ? null : _transaction.ProductIdentifier;
                // A null identifier from a failed verification matches no case, so that
                // transaction grants nothing but is still logged below.
                switch(_grantedIdentifier)
                {
                    case "com.cysatix.miniroco.grasspack1":
                        if (_transaction.TransactionState.ToString() == "PURCHASED")
                        {
                            AddGrass(500);
                        }
                        break;
                    case "com.cysatix.miniroco.grasspack2":
                        if (_transaction.TransactionState.ToString() == "PURCHASED")
                        {
                            AddGrass(1500);
                        }
                        break;
                    case "com.cysatix.miniroco.grasspack3":
                        if (_transaction.TransactionState.ToString() == "PURCHASED")
                        {
                            AddGrass(3000);
                        }
                        break;
                    case "com.cysatix.miniroco.grasspack4":
                        if (_transaction.TransactionState.ToString() == "PURCHASED")
                        {
                            AddGrass(5000);
                        }
                        break;
                    case "com.cysatix.miniroco.grasspack5":
                        if (_transaction.TransactionState.ToString() == "PURCHASED")
                        {
                            AddGrass(10000);
                        }
                        break;
                    case "com.cysatix.miniroco.removeads":
                        if (_transaction.TransactionState.ToString() == "PURCHASED" || _transaction.TransactionState.ToString() == "RESTORED")
                        {
                            // The flag is stored so that Awake, UnityAd and ShowVideoAd skip ads
                            // in later sessions as well.
                            PlayerPrefs.SetInt("RemoveAds", 1);
                            AdsObject(false);
                        }
                        break;
                }
                Debug.Log("Product Identifier = " + _transaction.ProductIdentifier);
                Debug.Log("Transaction State = " + _transaction.TransactionState);
                Debug.Log("Verification State = " + _transaction.VerificationState);

                Debug.Log("Transaction Date[UTC] = " + _transaction.TransactionDateUTC);
                Debug.Log("Transaction Date[Local] = " + _transaction.TransactionDateLocal);
                Debug.Log("Transaction Identifier = " + _transaction.TransactionIdentifier);
                Debug.Log("Transaction Receipt = " + _transaction.TransactionReceipt);
            }
        }
    }

    bool IsVerificationFailed(BillingTransaction _transaction)
    {
        // Compares the enum value's name as text instead of the enum member itself.
        return _transaction.VerificationState.ToString() == "FAILED";
    }

    void BuyButtonStatus(bool status)
    {
        // Turns the Button components on or off, which controls whether their clicks are handled.
        for(int i = 0; i < BuyButtons.Length;i++)
        {
            BuyButtons[i].enabled = status;
        }
    }
}
