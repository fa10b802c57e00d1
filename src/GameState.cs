using UnityEngine;

/// <summary>
///*** 全局状态 ***
/// </summary>
public struct GameState
{
    public enum State
    {
        reset,   //游戏准启动，初始化，对象重置
        inGame,  //游戏进行中
        gameOver,  //游戏结束
        nextLevel, //新的关卡开始
        pause, //游戏暂停
        revive,  //复活
        empty,  //空状态
    }

    public static State state = State.reset;//全局状态
    public static State preState;     //前一个全局状态
}
