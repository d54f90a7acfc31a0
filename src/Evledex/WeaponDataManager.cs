/*
 * Stores weapon ownership as PlayerPrefs flags "WEAPON_" plus id; unlocking sets 1, and an id
 * never set reads as not owned.
 */
using UnityEngine;

public class WeaponDataManager
{
    public static WeaponDataManager instance = new WeaponDataManager();

    public bool IsNoHaveGunById(int id)
    {
        return 0 == PlayerPrefs.GetInt("WEAPON_" + id, 0);
    }

    public void weaponUnLock(int id)
    {
        PlayerPrefs.SetInt("WEAPON_" + id, 1);
        Debug.Log("+++ weaponUnLock: " + id);
    }
}
