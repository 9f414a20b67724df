/*
 * Stand-in for the UI steering-wheel package: a wheel the player turns by dragging, which the host
 * sets through its angle.
 */
using System;
using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
    public float angle;                             // Current turn in degrees, right positive
    public float maximumSteeringAngle = 200f;       // Turn that gives full steer

    public float GetClampedValue()
    {
        return Math.Clamp(angle / maximumSteeringAngle, -1f, 1f);
    }
}
