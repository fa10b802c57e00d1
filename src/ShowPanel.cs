using UnityEngine;

/// <summary>
///*** 当前显示的面板 ***
/// </summary>
public struct ShowPanel
{
    public enum Panel
    {
        MainPanel,
        SetPanel,
        HelpPanel,
        LevelPanel,
        PlayerCountryPanel,
        EnemyCountryPanel,
        QuitPanel,
        GamePanel,
        PausePanel,
        RevivePanel,
        OtherPanel,
    }

    public static Panel CurrentPanel;  //当前面板
}
