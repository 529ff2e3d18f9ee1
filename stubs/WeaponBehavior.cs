// Stand-in for the first-person asset's weapon, which is not rebuilt here: only the members that
// gamecntroler sets and reads.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public int ammo;
    public int bulletsLeft;
    public bool haveWeapon;
}
