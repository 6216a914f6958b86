/*
 * Holds the jewel balance in memory and writes it to PlayerPrefs on every change. Init loads the
 * saved count; before it runs, the field starts at zero. Spending reuses AddJewel with a negated
 * amount.
 */
using UnityEngine;

public class JewelMgr
{
    private static readonly string Key_JewelCount = "KeyJewelCount";
    #region Singleton
    private static JewelMgr _instance;

    public JewelMgr()
    {
        
    }
    public static JewelMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new JewelMgr();
            }
            return _instance;
        }
    }
    #endregion
    
    
    private int jewel;

    //钻石
    public int Jewel
    {
        get { return jewel; }
    }

    public void Init()
    {
        jewel = PlayerPrefs.GetInt(Key_JewelCount, 0);
    }

    public void AddJewel(int num)
    {
        jewel += num;
        // Caps the balance at 100000: 99990 plus 50 stores 100000.
        if (jewel > 100000)
        {
            jewel = 100000;
            PlayerPrefs.SetInt(Key_JewelCount, 100000);
        }
        else
        {
            PlayerPrefs.SetInt(Key_JewelCount, jewel);
        }
    }

    public bool SpendJewel(int num)
    {
        if (jewel < num)
        {
            return false;
        }

        AddJewel(-num);
        return true;
    }

    public int GetJewel()
    {
        // Reads the saved value, not the field; it returns zero when nothing has been saved yet.
        return PlayerPrefs.GetInt(Key_JewelCount);
    }

}
