// Stand-in for the EasyJoystick package's on-screen stick: it holds a direction that the start sets
// (zero is let go). Rotate turns a transform's up side toward it, MoveInput moves a transform along it.
using System;
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public Vector2 direction;

    /// <summary>Turns the up side toward the held direction, closing speed × deltaTime of the angle each frame.</summary>
    public void Rotate(Transform target, float speed)
    {
        if (direction.magnitude == 0) return;
        float angle = (float)(Math.Atan2(direction.y, direction.x) * 180 / Math.PI) - 90;
        target.rotation = Quaternion.Slerp(target.rotation, Quaternion.Euler(0, 0, angle), speed * Time.deltaTime);
    }

    /// <summary>Moves along the held direction at speed units a second.</summary>
    public void MoveInput(Transform target, float speed)
    {
        target.position += (Vector3)(direction.normalized * speed * Time.deltaTime);
    }
}
