/*
 * Holds a user's weapon level and current and previous weapon types and IDs.
 */
using System;
using UnityEngine;

public class UserWeaponInfo
{
    public Int32 userID;

    public Int32 weaponType;

    public Int32 weaponLv;

    public Int32 weaponID;

    public Int32 lastWeaponType;

    public Int32 lastWeaponID;
}
