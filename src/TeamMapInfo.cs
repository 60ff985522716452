/*
 * Stores a teammate's map position and raises OnPositionUpdate only after both coordinates are
 * set.
 */
using System;

/// <summary>
/// 地图上一名队友的位置（世界坐标的X与Z），位置变化时通知地图上的标记
/// </summary>
public class TeamMapInfo
{
    public Action OnPositionUpdate;

    public float PosX { get; private set; }
    public float PosZ { get; private set; }

    public void SetPosition(float _x, float _z)
    {
        PosX = _x;
        PosZ = _z;
        if (OnPositionUpdate != null)
            OnPositionUpdate();
    }
}
