using UnityEngine;

public class GameUIController : MonoBehaviour
{
    public static GameUIController m_pIns = null;

    /// <summary>
    /// True while the game is paused.
    /// </summary>
    public bool m_PauseGame = false;

    void Awake()
    {
        m_pIns = this;
    }
}
