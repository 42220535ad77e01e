/// <summary>
/// 事件中心的类型
/// </summary>
public enum EventTypes
{
    /// <summary>
    /// Used as EventCenter keys; values count from zero in declaration order.
    /// </summary>
    ShowBattle, // 开始显示战斗界面
    HideBattle, // 结束隐藏战斗界面
    ShowPauseBattle, // 展示暂停战斗界面
    HidePauseBattle, // 结束暂停战斗界面

    PlayerGetCoin, // 玩家获得了金币
    PlayerGetItem, // 玩家获得了道具
    PlayerUseItem, // 玩家使用了道具
}
