/// <summary>
/// 当前玩家角色移动到哪个轨道上
/// </summary>
public enum RunTrack
{
    /// <summary>
    /// 左侧轨道
    /// </summary>
    TrackLeft,
    /// <summary>
    /// 中间轨道
    /// </summary>
    TrackCenter,
    /// <summary>
    /// 右侧轨道
    /// </summary>
    TrackRight,
}
