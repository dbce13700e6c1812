/*
 * On start, logs the shop item stored under PayType.Item9 as an error.
 */
using UnityEngine;

public class IAPPopLogic : MonoBehaviour {

    void Start()
    {
        Debug.LogError("dsdsds:"+PayManager.m_pIns.ShopItemMap.GetValueByKey(PayType.Item9));
    }
}
