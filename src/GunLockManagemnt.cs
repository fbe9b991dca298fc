/*
 * Each frame, copies saved ownership flags onto the weapon behaviours. At start, it passes the
 * saved current-weapon value, plus one, to the player's weapons; Awake finds that object and reads
 * the value before Start runs.
 */
using UnityEngine;

public class GunLockManagemnt : MonoBehaviour
{
    public WeaponBehavior[] weaponObje;
    public PlayerWeapons firstWeapon;
    public int currentWeapon;

    // Use this for initialization
    void Start()
    {
        firstWeapon.firstWeapon = currentWeapon + 1;
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < weaponObje.Length; i++)
        {
            // The key is "currentWeapon" plus the array index, for example currentWeapon3 for
            // element 3. Any value other than 1, including a missing key, clears ownership.
            if (PlayerPrefs.GetInt("currentWeapon" + i) == 1)
            {
                weaponObje[i].haveWeapon = true;
            }
            else
            {
                weaponObje[i].haveWeapon = false;
            }
        }
    }
    void Awake()
    {

        firstWeapon = FindObjectOfType<PlayerWeapons>();
        currentWeapon = PlayerPrefs.GetInt("currentWeapon");
    }
}
