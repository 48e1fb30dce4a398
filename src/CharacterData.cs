using UnityEngine;

/// <summary>
/// One shop slot of PlayerCharList: the animal's name, its price in acorns, its model, and
/// BuyCheck 1 once it is owned.
/// </summary>
[System.Serializable]
public class CharacterData
{
    public string szName;
    public int Price;
    public GameObject PlayerObject;
    public int BuyCheck;
}
