using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on the ProgressRoot panel and holds one bar item for each item type.
/// </summary>
public class ProgressManager : MonoBehaviour
{
    public static ProgressManager m_pIns = null;

    private Dictionary<int, ProgressItem> itemDic = new Dictionary<int, ProgressItem>();

    void Awake()
    {
        m_pIns = this;
    }

    public ProgressItem AttachChild(int _itemType)
    {
        ProgressItem item = new GameObject("ProgressItem" + _itemType).AddComponent<ProgressItem>();
        itemDic[_itemType] = item;
        return item;
    }

    public void DetachChild(int _itemType)
    {
        Destroy(itemDic[_itemType].gameObject);
        itemDic.Remove(_itemType);
    }
}
