/*
 * Data types for a path: CFishPathData holds an ID, total length, point count, raw Vector2 points
 * and FishPathPoint segments with direction, length, running total and position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FishPathPoint
{
    public System.Single m_radianDir;
    public System.Single m_angleDir;
    public System.Single m_length;
    public System.Single m_totalLength;
    public System.Single m_posX;
    public System.Single m_posY;
}

public class CFishPathData
{
    public System.Int32 m_pathId;
    /// <summary>
    /// The count and total length start at zero, and this class never keeps them in step with the
    /// lists.
    /// </summary>
    public System.Single m_totalLength = 0.0f;
    public System.Int32 m_pointCount = 0;
    public List<UnityEngine.Vector2> m_pathPointList = new List<UnityEngine.Vector2>();
    public List<FishPathPoint> m_pathList = new List<FishPathPoint>();
}
