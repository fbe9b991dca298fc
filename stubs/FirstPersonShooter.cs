// Replacement for the first-person-shooter asset's scripts that src/ uses: their fields alone.
// The player's movement, weapons and damage model are the asset's, not rebuilt.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100;
}

public class CharacterDamage : MonoBehaviour
{
    public float hitPoints = 100;
}

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}

public class PlayerWeapons : MonoBehaviour
{
    public int firstWeapon;
}
