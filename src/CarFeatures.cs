/*
 * Blinks both indicators by enabling the first two child Light components of LeftIndicator and
 * RightIndicator for 0.5 seconds, then disabling them for 0.5 seconds. At the end of each cycle
 * Indicator starts itself again as a new coroutine, so blinking continues until the GameObject is
 * deactivated or destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarFeatures : GameElements
{
    public GameObject HeadLights, LeftIndicator, RightIndicator, InnerLights, BrakeLights;

    void Start()
    {
        StartCoroutine("Indicator");
    }
    IEnumerator Indicator()
    {
        LeftIndicator.transform.GetChild(0).GetComponent<Light>().enabled = true;
        LeftIndicator.transform.GetChild(1).GetComponent<Light>().enabled = true;
        RightIndicator.transform.GetChild(0).GetComponent<Light>().enabled = true;
        RightIndicator.transform.GetChild(1).GetComponent<Light>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        LeftIndicator.transform.GetChild(0).GetComponent<Light>().enabled = false;
        LeftIndicator.transform.GetChild(1).GetComponent<Light>().enabled = false;
        RightIndicator.transform.GetChild(0).GetComponent<Light>().enabled = false;
        RightIndicator.transform.GetChild(1).GetComponent<Light>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        StartCoroutine("Indicator");
    }//Indicators
}
