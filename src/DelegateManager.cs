using UnityEngine;

/// <summary>
/// Callbacks between the board and the HUD; CanvasController registers them in Start and they are
/// cleared whenever the Play scene is left.
/// </summary>
public static class DelegateManager
{
    public delegate void MinusHelper(TypeHelper typeHelper);
    public static MinusHelper minusHelper;

    public delegate void CanvasRaycaster(bool state);
    public static CanvasRaycaster canvasRaycaster;

    public delegate void AppearChooseBall(TypeHelper typeHelper, int position, GameObject ballTrigger);
    public static AppearChooseBall appearChooseBall;

    // Set by the selected ball, so its Target is the ball waiting for a destination.
    public delegate void ResetVarChoose();
    public static ResetVarChoose ressetVarChoose;

    public static void ResetDelegate()
    {
        minusHelper = null;
        canvasRaycaster = null;
        appearChooseBall = null;
        ressetVarChoose = null;
    }
}
