/*
 * Keeps one shared list of registered UIPlayTween components so they can be switched on or off
 * together. Tweens stay registered once added, and OpenTween and DisableTween set enabled on every
 * entry in registration order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InitPanelData
{
    public static InitPanelData m_pIns = new InitPanelData();
    private IList<UIPlayTween> forceCloseTweenLst;
    private InitPanelData()
    {
        // The field is always unset here, so the list is always created.
        if (forceCloseTweenLst == null)
        {
            forceCloseTweenLst = new List<UIPlayTween>();
        }
    }
    //----------------------------  方法  --------------------------
    /// <summary>
    /// 注册UITween到列表，方便刷新
    /// </summary>
    public void RegistTween(UIPlayTween _playTween)
    {
        // There is no duplicate or null check, and a null entry makes both loops throw when they
        // reach it.
        forceCloseTweenLst.Add(_playTween);
    }
    /// <summary>
    /// 打开注册过的Tween
    /// </summary>
    public void OpenTween()
    {
        for (int i = 0; i < forceCloseTweenLst.Count; i++)
        {
            forceCloseTweenLst[i].enabled = true;
        }
    }
    /// <summary>
    /// 禁用注册过的Tween
    /// </summary>
    public void DisableTween()
    {
        for (int i = 0; i < forceCloseTweenLst.Count; i++)
        {
            forceCloseTweenLst[i].enabled = false;
        }
    }
}
