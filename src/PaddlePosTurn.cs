/*
 * Holds per-axis lower and upper bounds. Clamp pulls each component into its own range
 * independently; for example, x of 2 with bounds -1.32..1.32 becomes 1.32.
 */
using UnityEngine;

//挡板位置和旋转的上下界
public struct PaddlePosTurn
{
    public Vector3 max;
    public Vector3 min;

    public Vector3 Clamp(Vector3 position)
    {
        position.x = Mathf.Clamp(position.x, min.x, max.x);
        position.y = Mathf.Clamp(position.y, min.y, max.y);
        position.z = Mathf.Clamp(position.z, min.z, max.z);
        return position;
    }
}
