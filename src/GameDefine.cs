/// <summary>
/// The modes that a game is played in.
/// </summary>
public enum GAME_MODE
{
    RANK_MODE, LEVEL_MODE, ENDLESS_MODE, PK_MODE, QINZI_MODE
}

/// <summary>
/// The panels that the panel history records.
/// </summary>
public enum PANEL_NAME
{
    INIT_PANEL, LOTTERY_PANEL
}
