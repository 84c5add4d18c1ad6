/*
 * Runs the in-level clock and the pause menu. Escape toggles pause in Update; while paused, every
 * OnGUI pass freezes time, shows the cursor, disables both MouseLook components and the light
 * script, and draws the panel chosen by window. When pause ends, the resumed flag lets one pass
 * restore time, cursor and those components. The settings panels repeat the main menu's resolution
 * and volume controls.
 */
using UnityEngine;

public class userGUI : MonoBehaviour
{
    private bool pause;

    /// <summary>
    /// False means the unpaused state still has to be restored; starting false makes the first
    /// OnGUI pass of the level set time scale to 1 and enable the components.
    /// </summary>
    private bool resumed;

    public MouseLook ml1;

    public MouseLook ml2;

    public light l;

    public float gameTime;

    public int timeMin;

    public int timeHour;

    public GUIStyle timer;

    /// <summary>
    /// Starts at a value no panel matches; Escape sets it to 0 before the pause menu can appear.
    /// </summary>
    private int window = 17;

    private int IntVolume;

    private int IntResolution;

    private string StringWidth;

    private string StringHeight;

    private float _FloatVolume = .5f;

    private float _FloatResolution = 2f;

    private int width = 1440;

    private int height = 900;

    private bool FullScreen = true;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            pause = !pause;
            // Resetting window means opening the pause menu with Escape shows its main panel, not
            // the last settings panel.
            window = 0;
        }

        // Time.deltaTime is scaled, so while time scale is 0 the clock stops advancing.
        gameTime = gameTime + Time.deltaTime;

        if (gameTime >= 60)
        {
            timeMin++;
            // Subtracting 60 keeps the remainder, so 59.99 plus 0.02 becomes 0.01 with one more
            // minute.
            gameTime -= 60;
        }

        // Minutes roll into hours after 59.
        if (timeMin > 59)
        {
            timeHour++;
            timeMin = 0;
        }
    }

    // Меню паузы
    private void OnGUI()
    {
        // Shown on every pass without zero padding, so 1 hour 5 minutes 7 seconds reads 1:5:7.
        GUI.Box(new Rect(50, 50, 100, 40), "Time: " + timeHour + ":" + timeMin + ":" + (int)gameTime, timer);

        // Пауза
        if (pause == true)
        {
            resumed = false;
            // These run on every paused pass, and clearing resumed arms the one-time restore
            // below.
            Time.timeScale = 0;
            Screen.showCursor = true;
            ml1.enabled = false;
            ml2.enabled = false;
            l.enabled = false;

            // Главное меню паузы
            if (window == 0)
            {
                GUI.Box(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 200, 300, 400), "Пауза");
                if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 170, 200, 40), "Продолжить"))
                {
                    // Clearing pause leaves window unchanged; the restore happens in the else
                    // branch on the next OnGUI pass.
                    pause = false;
                }

                if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 120, 200, 40), "Настройки"))
                {
                    window = 1;
                }

                if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 140, 200, 40), "Выход"))
                {
                    Application.LoadLevel("mainmenu");
                }
            }

            // Окно настроек
            if (window == 1)
            {
                // Same group layout as the main menu's options panel; the ifs run in order, so a
                // click that switches to a later panel draws it in the same pass.
                GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
                GUI.Box(new Rect(0, 0, 400, 400), string.Empty);
                if (GUI.Button(new Rect(100, 50, 200, 40), "Видео"))
                {
                    window = 3;
                }
                if (GUI.Button(new Rect(100, 100, 200, 40), "Аудио"))
                {
                    window = 4;
                }
                if (GUI.Button(new Rect(100, 350, 200, 40), "Назад"))
                {
                    window = 0;
                }
                GUI.EndGroup();
            }

            // Окно настроек видео
            if (window == 3)
            {
                GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
                GUI.Box(new Rect(0, 0, 400, 400), string.Empty);

                GUI.Label(new Rect(25, 20, 200, 40), "Разрешение:");
                _FloatResolution = GUI.HorizontalSlider(new Rect(130, 26, 250, 40), _FloatResolution, 0.0f, 4.0f);
                // The truncated slider value picks a preset: 3.4 gives 1440x900 and exactly 4
                // gives 1600x900.
                IntResolution = (int)_FloatResolution;

                if (IntResolution == 0)
                {
                    width = 800;
                    height = 600;
                    StringWidth = width.ToString();
                    StringHeight = height.ToString();
                }

                if (IntResolution == 1)
                {
                    width = 1024;
                    height = 768;
                    StringWidth = width.ToString();
                    StringHeight = height.ToString();
                }

                if (IntResolution == 2)
                {
                    width = 1280;
                    height = 800;
                    StringWidth = width.ToString();
                    StringHeight = height.ToString();
                }

                if (IntResolution == 3)
                {
                    width = 1440;
                    height = 900;
                    StringWidth = width.ToString();
                    StringHeight = height.ToString();
                }

                if (IntResolution == 4)
                {
                    width = 1600;
                    height = 900;
                    StringWidth = width.ToString();
                    StringHeight = height.ToString();
                }

                GUI.Label(new Rect(200, 50, 200, 40), StringWidth + "x" + StringHeight);
                FullScreen = GUI.Toggle(new Rect(25, 70, 180, 40), FullScreen, "На весь экран?");

                if (GUI.Button(new Rect(100, 300, 200, 40), "Сохранить"))
                {
                    // Applied only on this button; the slider alone doesn't resize the screen.
                    Screen.SetResolution(width, height, FullScreen);
                }

                if (GUI.Button(new Rect(100, 350, 200, 40), "Назад"))
                {
                    window = 1;
                }

                GUI.EndGroup();
            }

            // Окно настроек аудио
            if (window == 4)
            {
                GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
                GUI.Box(new Rect(0, 0, 400, 400), string.Empty);

                GUI.Label(new Rect(25, 20, 100, 140), "Громкость:");
                // Volume changes live while dragging, as the slider value goes straight to
                // AudioListener.volume.
                AudioListener.volume = _FloatVolume = GUI.HorizontalSlider(new Rect(100, 26, 200, 20), _FloatVolume, 0.0f, 1.0f);
                IntVolume = (int)(_FloatVolume * 100);
                GUI.Label(new Rect(330, 20, 50, 40), IntVolume.ToString() + "%");

                if (GUI.Button(new Rect(100, 350, 200, 40), "Назад"))
                {
                    window = 1;
                }

                GUI.EndGroup();
            }
        }
        // Продолжение, один раз после паузы
        else if (!resumed)
        {
            // Running this only once lets other changes, such as finish freezing time, stay in
            // place until the next pause.
            resumed = true;
            Time.timeScale = 1;
            Screen.showCursor = false;
            ml1.enabled = true;
            ml2.enabled = true;
            l.enabled = true;
        }
    }
}
