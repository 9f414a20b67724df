/*
 * Drives the selected player vehicle from UI input. In Start it takes the CarFeatures and vehicle
 * controller components from player_vehicles[selected_vehicle] and defaults to drive. Button
 * handlers set the throttle, brake, handbrake and steering inputs and toggle the car's lights.
 * Update overrides steering every frame from either the on-screen wheel or device tilt, as chosen
 * by the Steer preference that the main menu saves. The forward flag links the gear buttons to the
 * sign of the throttle.
 */
using UnityEngine;

public class PlayerController : GameElements
{
    CarFeatures carfeature;
    EVP.VehicleController vc;
    bool forward;
    private void Start()
    {
        carfeature = game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<CarFeatures>();
        vc = game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<EVP.VehicleController>();

        // Calling Drive here puts the car in forward gear with the drive button highlighted before
        // any input arrives.
        Drive();
    }
    
   /// <summary>
   /// Toggles the left indicator and always switches the right one off, so both are never lit
   /// together; turnOnRightIndicator mirrors this.
   /// </summary>
   public void turnOnLeftIndicator()
    {
        if (carfeature.LeftIndicator.activeSelf)
        {
            carfeature.LeftIndicator.SetActive(false);
        }
        else
        {
            carfeature.LeftIndicator.SetActive(true);
        }
        if (carfeature.RightIndicator.activeSelf)
        {
            carfeature.RightIndicator.SetActive(false);
        }
    }
    public void turnOnRightIndicator()
    {
        if (carfeature.RightIndicator.activeSelf)
        {
            carfeature.RightIndicator.SetActive(false);
        }
        else
        {
            carfeature.RightIndicator.SetActive(true);
        }
        if (carfeature.LeftIndicator.activeSelf)
        {
            carfeature.LeftIndicator.SetActive(false);
        }
    }
    public void Headlights()
    {
        if (carfeature.HeadLights.activeSelf)
        {
            carfeature.HeadLights.SetActive(false);
        }
        else
        {
            carfeature.HeadLights.SetActive(true);
        }
    }
    public void Innerlights()
    {
        if (carfeature.InnerLights.activeSelf)
        {
            carfeature.InnerLights.SetActive(false);
        }
        else
        {
            carfeature.InnerLights.SetActive(true);
        }
    }
    

    public void Drive()
    {
       
            forward = true;
            game.model.general.DriveObj.GetComponent<UnityEngine.UI.Image>().sprite = game.model.general.DrivePressed;
            game.model.general.ReverseObj.GetComponent<UnityEngine.UI.Image>().sprite = game.model.general.Reverse;
        
    }

    public void HornSound()
    {
        // Plays the same OtherClip2 clip that DangerousArea starts on OtherSource2, here as a
        // one-shot on the button source.
        game.model.sounds.ButtonSource.PlayOneShot(game.model.sounds.OtherClip2);
    }
    public void Reverse()
    {
        
            forward = false;
            game.model.general.DriveObj.GetComponent<UnityEngine.UI.Image>().sprite = game.model.general.Drive;
            game.model.general.ReverseObj.GetComponent<UnityEngine.UI.Image>().sprite = game.model.general.ReversePressed;
        
    }

    public void throttleInput()
    {       
        // Forward gives a throttle of +1 and reverse gives -1, so the gear buttons only change the
        // sign used on the next throttle press.
        if (forward)
        {
           
            vc.throttleInput = 1;
        }
        else
        {
            vc.throttleInput = -1;
        }

    }

    /// <summary>
    /// Sets the throttle to 0; the gear and the forward flag are left as they are.
    /// </summary>
    public void releaseRace()
    {
        vc.throttleInput = 0;
    }
    public void steerInput(int val)
    {
        // Only lasts under Steer 1; with Steer 0 or 2, Update overwrites steerInput on the next
        // frame.
        vc.steerInput = val;
    }

    public void brake(int val)
    {
        vc.brakeInput = val;
        // Brake and HandBrake drive the same BrakeLights object, so whichever is called last
        // decides whether it is lit.
        if(val ==1)
        carfeature.BrakeLights.SetActive(true);
        else
        carfeature.BrakeLights.SetActive(false);
    }

    public void HandBrake(int val)
    {
        vc.handbrakeInput = val;
        if (val == 1)
        carfeature.BrakeLights.SetActive(true);
        else
        carfeature.BrakeLights.SetActive(false);
    }

    void Update()
    {
        // The preference is read every frame, so a change saved in settings takes effect at once.
        // Steer 1 skips both branches and leaves steering to steerInput.
        if (PlayerPrefs.GetInt("Steer") == 0)
        {
            vc.steerInput = game.model.general.GamePlaySteers[0].GetComponent<SteeringWheel>().GetClampedValue();
        }
        else if(PlayerPrefs.GetInt("Steer") == 2)
        {
            // Tilt uses the sideways accelerometer axis, which is roughly -1 to 1 when the device
            // is tilted through a full side.
            vc.steerInput = Input.acceleration.x;
        }
            
      

    }

}
