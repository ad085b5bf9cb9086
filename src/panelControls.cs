/*
 * Hides GameManager's on-foot controls, car controls and minimap by setting their alpha, and can
 * nearly freeze game time.
 */
using UnityEngine;

public class panelControls : MonoBehaviour
{
    public void stopControls()
    {
        GameManager.instance.Controls.GetComponent<CanvasGroup>().alpha = 0;
        GameManager.instance.CarControls.GetComponent<CanvasGroup>().alpha = 0;
        GameManager.instance.minimap.alpha = 0;
    }

    public void stopTime()
    {
        // Uses a tiny nonzero scale rather than 0. GameManager's Resume, DontSkipLevel, SkipLevel
        // and scene-changing methods set it back to 1.
        Time.timeScale = 0.0001f;
    }


}
