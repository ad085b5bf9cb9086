/*
 * Copies a slider's value into both touch pad sensitivities, so the X and Y axes always match.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class TouchSensitivity : MonoBehaviour
{
    public TouchPad touch;
    public Slider sliderBar;

    public void setSensitivity()
    {
        touch.Xsensitivity = sliderBar.value;
        touch.Ysensitivity = sliderBar.value;
    }


}
