/*
 * Stand-in for the vehicle-physics package (namespace EVP): the vehicle's inputs, its impact
 * sound settings and the camera's follow settings as plain state, with no physics.
 */
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        public float throttleInput;
        public float steerInput;
        public float brakeInput;
        public float handbrakeInput;
    }

    public class VehicleAudio : MonoBehaviour
    {
        public Impacts impacts = new Impacts();

        public class Impacts
        {
            public float minSpeed;
            public float maxSpeed;
            public float minVolume;
            public float maxVolume;
            public float randomVolume;
        }
    }

    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

        public class SmoothFollowSettings
        {
            public bool followVelocity = true;
        }
    }
}
