/*
 * Vector3Range clamps each axis of a position between min and max on its own; Movement pairs a
 * position with the deltaTime it belongs to.
 */
using UnityEngine;

public struct Vector3Range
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
public struct Movement
{
    public float deltaTime;
    public Vector3 position;

    public Movement(Vector3 pos, float time)
    {
        position = pos;
        deltaTime = time;
    }
}
