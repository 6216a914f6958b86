/*
 * Charges a price against the jewel balance held by the JewelMgr singleton and reports the outcome
 * through a callback.
 */
using UnityEngine;

public class ExpendMgr
{
    #region Singleton
    private static ExpendMgr _instance;

    public ExpendMgr()
    {
        
    }
    public static ExpendMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ExpendMgr();
            }
            return _instance;
        }
    }
    #endregion

    public void Buy(int price, System.Action<bool> cb)
    {
        // The callback runs synchronously, before Buy returns, with false when the balance is
        // short.
        bool result = JewelMgr.Instance.SpendJewel(price);

        if (result)
        {
            cb(true);
        }
        else
        {
            cb(false);
        }
    }
}
