/*
 * Holds the current and previous game mode in one shared instance and answers yes/no questions
 * about which mode is current. The instance is created eagerly in a static field, and the private
 * constructor means no other instance can be made. Setting CurGameMode does not touch
 * LastGameMode, so callers record the previous mode themselves.
 */
using UnityEngine;

public class GameModeControl
{
    /// <summary>
    /// The only instance, created when the class is first used.
    /// </summary>
    public static GameModeControl m_pIns = new GameModeControl();

    private GameModeControl()
    {

    }

    /// <summary>
    /// 上一张游戏模式
    /// </summary>
    private GAME_MODE lastGameMode;
    public GAME_MODE LastGameMode
    {
        get { return lastGameMode; }
        set { lastGameMode = value; }
    }


    /// <summary>
    /// 当前游戏模式
    /// </summary>
    private GAME_MODE curGameMode;
    public GAME_MODE CurGameMode
    {
        get { return curGameMode; }
        set { curGameMode = value; }
    }


    /// <summary>
    /// 是否排位的游戏模式中
    /// </summary>
    /// <returns></returns>
    public bool IsInRankMode()
    {
        // Each predicate compares CurGameMode with one enum value, so with CurGameMode set to
        // PK_MODE only IsInPKMode returns true.
        if (CurGameMode == GAME_MODE.RANK_MODE)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否闯关模式中
    /// </summary>
    /// <returns></returns>
    public bool IsInLevelMode()
    {
        if (CurGameMode == GAME_MODE.LEVEL_MODE)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否无限模式中
    /// </summary>
    /// <returns></returns>
    public bool IsInEndlessMode()
    {
        if (CurGameMode == GAME_MODE.ENDLESS_MODE)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否PK模式中
    /// </summary>
    /// <returns></returns>
    public bool IsInPKMode()
    {
        if (CurGameMode == GAME_MODE.PK_MODE)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否亲子模式中
    /// </summary>
    /// <returns></returns>
    public bool IsInQinZiMode()
    {
        if (CurGameMode == GAME_MODE.QINZI_MODE)
        {
            return true;
        }
        return false;
    }

}
