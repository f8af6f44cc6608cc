using UnityEngine;
/// <summary>
/// 游侠轨道上移动时会调用的回调
/// </summary>
public delegate void PathEvent();
