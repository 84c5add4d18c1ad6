/*
 * Draws the main menu with immediate-mode GUI, where the window field picks which panel each OnGUI
 * pass shows: main (0), options (1), about (2), video (3) and audio (4). Buttons change window,
 * load the level scene, quit, apply a resolution or set the listener volume, and slider values are
 * kept in fields so they survive between passes.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour
{
    /// <summary>
    /// Starts at 0, so the main panel shows first.
    /// </summary>
    private int window;

    public GUIStyle autor;

    private int IntVolume;

    private int IntResolution;

    private string StringWidth;

    private string StringHeight;

    /// <summary>
    /// Slider positions persist here between OnGUI passes; AudioListener.volume only changes once
    /// the audio panel is drawn.
    /// </summary>
    private float _FloatVolume = .5f;

    private float _FloatResolution = 2f;

    private int width = 1440;

    private int height = 900;

    private bool FullScreen = true;

    public string version = string.Empty;

    private void OnGUI()
    {
        // Drawn on every pass, whatever panel is active.
        GUI.Label(new Rect(20, Screen.height - 40, 100, 40), "Версия: " + version);

        // Окно главного меню
        if (window == 0)
        {
            // Each panel is a 400 by 400 group centred on screen, and controls inside use
            // coordinates relative to it; on a 1440 wide screen the group starts at x 520.
            GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
            GUI.Box(new Rect(0, 0, 400, 400), string.Empty);
            if (GUI.Button(new Rect(100, 50, 200, 40), "Играть"))
            {
                Application.LoadLevel("level");
            }
            if (GUI.Button(new Rect(100, 100, 200, 40), "Опции"))
            {
                // The ifs run in sequence, so the options panel is drawn in this same pass right
                // after the click.
                window = 1;
            }
            if (GUI.Button(new Rect(100, 150, 200, 40), "Об авторе"))
            {
                window = 2;
            }
            if (GUI.Button(new Rect(100, 350, 200, 40), "Выход"))
            {
                Application.Quit();
            }
            GUI.EndGroup();
        }

        // Окно настроек
        if (window == 1)
        {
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
            // The slider value is truncated, so 0 to 0.99 means 800x600 and only a value of
            // exactly 4 reaches 1600x900; for example 2.7 gives 1280x800.
            _FloatResolution = GUI.HorizontalSlider(new Rect(130, 26, 250, 40), _FloatResolution, 0.0f, 4.0f);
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

            // StringWidth and StringHeight are set by the branches above on each pass, since the
            // slider keeps the truncated value between 0 and 4.
            GUI.Label(new Rect(200, 50, 200, 40), StringWidth + "x" + StringHeight);
            FullScreen = GUI.Toggle(new Rect(25, 70, 180, 40), FullScreen, "На весь экран?");

            if (GUI.Button(new Rect(100, 300, 200, 40), "Сохранить"))
            {
                // The resolution and fullscreen choice are applied only when this button is
                // pressed; moving the slider alone changes nothing on screen.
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

            GUI.Label(new Rect(25,  20, 100, 140), "Громкость:");
            // Assigning the slider to both the field and AudioListener.volume changes the global
            // volume live while dragging; 0.537 shows as 53%.
            AudioListener.volume = _FloatVolume = GUI.HorizontalSlider(new Rect(100, 26, 200, 20), _FloatVolume, 0.0f, 1.0f);
            IntVolume = (int)(_FloatVolume * 100);
            GUI.Label(new Rect(330, 20, 50, 40), IntVolume.ToString() + "%");

            if (GUI.Button(new Rect(100, 350, 200, 40), "Назад"))
            {
                window = 1;
            }

            GUI.EndGroup();
        }

        // Окно об авторе
        if (window == 2)
        {
            GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
            // The text uses the autor style and ends with the version field.
            GUI.Box(new Rect(0, 0, 400, 240), "Автор: Иван Петров/NightOwl \n\n Музыка: Пётр Сидоров/Melody \n\n\n Версия сборки: " + version, autor);
            if (GUI.Button(new Rect(125, 350, 150, 40), "Назад"))
            {
                window = 0;
            }
            GUI.EndGroup();
        }
    }
}
