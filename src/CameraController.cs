/*
 * Aims the main camera's VehicleCameraController at a child transform of the selected vehicle's
 * camera rig, and aims the minimap at the selected vehicle. Start picks angle 0 and sets the
 * minimap target. It then keeps the follow controller disabled until ActivateCameraController
 * turns it back on 0.3 seconds later.
 */
using UnityEngine;
using EVP;

public class CameraController : GameElements
{
    void Start()
    {

        changeCameraAngle(0);
        setMinimapTarget();
        Camera.main.GetComponent<VehicleCameraController>().enabled = false;
        Invoke("ActivateCameraController", 0.3f);
    }


    void ActivateCameraController()
    {
        Camera.main.GetComponent<VehicleCameraController>().enabled = true;
    }//Activating Camera after trasfer with 0.3 Invoke

    public void setMinimapTarget()
    {

        game.model.general.minimap.m_Target = game.model.general.player_vehicles[game.model.general.selected_vehicle];
     
    }//Setting Targets to MiniMap


    public void changeCameraAngle(int val)//Changing Angles with Buttons
    {
        Camera.main.GetComponent<VehicleCameraController>().target = game.view.Camera[game.model.general.selected_vehicle].transform.GetChild(val);
    }	//Changing Angles with Buttons

    public void changeCameraAngle()//Changing Angles with one Button
    {
   
        
            game.model.general.camera_no++;
        // camera_no only ever grows, and the modulo wraps it over the rig's children. With 3
        // children, presses give 1, 2, 0, 1. Velocity following is switched on only for child 0.
        int val = game.model.general.camera_no % game.view.Camera[game.model.general.selected_vehicle].transform.childCount;
        Debug.Log(val);
        if (val==0)
        {
            Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.followVelocity = true;
        }
        else
            Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.followVelocity =false;

        Camera.main.GetComponent<VehicleCameraController>().target = game.view.Camera[game.model.general.selected_vehicle].transform.GetChild(val);
    }	//Changing Angles with one Button
}
