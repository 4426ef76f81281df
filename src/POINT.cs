/*
 * A value-type pair of 64-bit x and y coordinates.
 */
using UnityEngine;

public struct POINT
{
    public long x;
    public long y;

    public POINT(long X, long Y)
    {
        x = X;
        y = Y;
    }
}
