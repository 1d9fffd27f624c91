/*
 * Drains stamin at three units per second while Player.isRunning is true, clamping at zero and
 * clearing isRunning, and draws a yellow bar scaled to the remaining fraction.
 */
using UnityEngine;

public class stamina : MonoBehaviour
{
    public float stamin = 5;
    public float maxstamin = 5;

    public Player_Movement Player;

    private Rect staminabar;
    private Texture2D staminaTexture;

    // Start is called before the first frame update
    void Start()
    {
        staminabar = new Rect(Screen.width / 42, Screen.height / 10, Screen.width, Screen.height / 50);
        staminaTexture = new Texture2D(1, 1);
        staminaTexture.SetPixel(0, 0, Color.yellow);
        staminaTexture.Apply();
    }

    // Update is called once per frame
    void Update()
    {
        if (Player.isRunning == true)
        {
            stamin -= Time.deltaTime * 3;
            if (stamin <= 0)
            {
                stamin = 0;
                Player.isRunning = false;
            }
        }
    }

    void OnGUI()
    {
        float ratio = stamin / maxstamin;
        // Full stamina gives Screen.width / 7.8, e.g. 1920 / 7.8 ≈ 246 pixels; at stamin 2.5 of 5
        // the bar is half that.
        float barWidth = ratio * Screen.width / 7.8f;
        //stamina bar size
        staminabar.width = barWidth;

        GUI.DrawTexture(staminabar, staminaTexture);
    }
}
