/*
 * A Unity component with paired start and end handlers for braking, handbrake and camera view;
 * calling any of them has no effect.
 */
using UnityEngine;

public class Brake : MonoBehaviour
{
    void Start()
    {

    }

    public void ApplyBrakeStart()
    {

    }

    public void BrakeEnd()
    {

    }

    public void HandBrakeStart()
    {

    }

    public void HandBrakeEnd()
    {

    }


    public void ChangeCameraViewStart()
    {
    }

    public void ChangeCameraViewEnd()
    {
    }
}
