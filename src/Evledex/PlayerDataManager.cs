/*
 * Keeps money as one PlayerPrefs integer under "Money"; MoneyChange adds a signed amount, a
 * missing key counting as 0, and logs the new total.
 */
using UnityEngine;

public class PlayerDataManager
{
    private static PlayerDataManager mInstance;

    public static PlayerDataManager GetInstance()
    {
        if (mInstance == null)
            mInstance = new PlayerDataManager();
        return mInstance;
    }

    public void MoneyChange(int n)
    {
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money", 0) + n);
        Debug.Log("+++ MoneyChange: " + n + ", money: " + PlayerPrefs.GetInt("Money", 0));
    }
}
