/*
 * Keeps an ordered, duplicate-free history of visited panels with the newest last, used as a
 * back-navigation stack. EnQueue moves a panel to the top, ExQueue pops it and GetLastPanel peeks;
 * both return INIT_PANEL when empty. Popping the lottery panel also clears the lottery flag on the
 * shared UILogic instance.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PanelHistoryLst
{
    [SerializeField] List<PANEL_NAME> panelHistory;

    public PanelHistoryLst()
    {
        panelHistory = new List<PANEL_NAME>();
    }

    public void EnQueue(PANEL_NAME _panelName)
    {
        // Removing any earlier entry first keeps each panel listed once, so showing it again moves
        // it to the top; for example, [A,B,C] plus B becomes [A,C,B].
        if (panelHistory.Contains(_panelName))
        {
            panelHistory.Remove(_panelName);
        }

        panelHistory.Add(_panelName);

    }


    public PANEL_NAME ExQueue()
    {
        if (panelHistory.Count > 0)
        {
            PANEL_NAME returnName = panelHistory[panelHistory.Count - 1];
            if (returnName == PANEL_NAME.LOTTERY_PANEL)
                UILogic.m_pIns.inLottorPanel = false;

            // Because entries are unique, Remove's first match is this last element.
            panelHistory.Remove(returnName);
            return returnName;
        }
        else
        {
            return PANEL_NAME.INIT_PANEL;
        }
    }

    public PANEL_NAME GetLastPanel()
    {
        if (panelHistory.Count > 0)
        {
            return panelHistory[panelHistory.Count - 1];
        }
        else
        {
            return PANEL_NAME.INIT_PANEL;
        }
    }

    /// <summary>
    /// 即刻去除部分保留画面
    /// </summary>
    /// <param name="_panelName">Panel name.</param>
    public void UnRegistPanel(PANEL_NAME _panelName)
    {
        if (panelHistory.Contains(_panelName))
        {
            panelHistory.Remove(_panelName);
        }
    }

    public override string ToString()
    {
        string returnString = string.Empty;
        for (int i = 0; i < panelHistory.Count; i++)
        {
            returnString += panelHistory[i] + "\n";
        }
        return returnString;
    }

    public void PopAll()
    {
        panelHistory.Clear();
    }
}
