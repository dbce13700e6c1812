using UnityEngine;

public class UILogic : MonoBehaviour
{
    public static UILogic m_pIns = null;

    /// <summary>
    /// True while the lottery panel is showing.
    /// </summary>
    public bool inLottorPanel = false;

    void Awake()
    {
        m_pIns = this;
    }

    /// <summary>
    /// Makes the panel stored under Resources with this name and returns its object.
    /// </summary>
    public GameObject LoadPanel(string _panelName)
    {
        return Instantiate(Resources.Load<GameObject>(_panelName));
    }
}
