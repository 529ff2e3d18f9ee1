using UnityEngine;

/// <summary>
/// Ends the level when the player dies; gamecntroler calls gameover each physics step while its
/// HealthBar is empty.
/// </summary>
public class collisiondetectionscript : MonoBehaviour
{
    /// <summary>
    /// Freezes the level as a time-out does and shows the game over dialog; time keeps running so
    /// that the dialog's buttons work.
    /// </summary>
    public void gameover()
    {
        gamecntroler controller = GameObject.Find("gamecontroller").GetComponent<gamecntroler>();
        if (controller.gameoverchk)
        {
            controller.ScaleChangetoZero();
            AudioListener.pause = true;
            controller.levelcompltchk = false;
            controller.timeoverchk = false;
            controller.gameoverchk = false;
            controller.pausechk = false;
            controller.gameoverdialog.SetActive(true);
        }
    }
}
