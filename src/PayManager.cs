using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pay points of the shop.
/// </summary>
public enum PayType
{
    Item1, Item2, Item3, Item4, Item5, Item6, Item7, Item8, Item9
}

/// <summary>
/// The shop's entries by pay point, as two lists that the inspector fills side by side.
/// </summary>
[Serializable]
public class ShopItemMap
{
    public List<PayType> Keys = new List<PayType>();
    public List<string> Values = new List<string>();

    public string GetValueByKey(PayType _key)
    {
        return Values[Keys.IndexOf(_key)];
    }
}

public class PayManager : MonoBehaviour
{
    public static PayManager m_pIns = null;

    public ShopItemMap ShopItemMap = new ShopItemMap();

    void Awake()
    {
        m_pIns = this;
    }
}
