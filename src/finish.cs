/*
 * Ends the level when something enters this trigger: Update then freezes time, shows the cursor
 * and disables the player's character script, both MouseLook components and the light script,
 * while OnGUI draws a box whose button loads the mainmenu scene.
 */
using UnityEngine;

public class finish : MonoBehaviour
{
    public GameObject player;

    public character cCon;

    public MouseLook m1;

    public MouseLook m2;

    public GameObject camMain;

    public light l;

    public bool fin;

    /// <summary>
    /// Objects tagged Player and MainCamera must exist when the scene starts, since every reference
    /// is looked up here.
    /// </summary>
    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        cCon = player.GetComponent<character>();
        m1 = player.GetComponent<MouseLook>();
        camMain = GameObject.FindGameObjectWithTag("MainCamera");
        m2 = camMain.GetComponent<MouseLook>();
        l = player.GetComponentInChildren<light>();
    }

    private void OnTriggerEnter()
    {
        fin = true;
    }

    private void Update()
    {
        if (fin == true)
        {
            // Unity still calls OnGUI at time scale 0, so the finish box stays clickable while
            // frame-time movement stops.
            Time.timeScale = 0;
            Screen.showCursor = true;
            cCon.enabled = false;
            m1.enabled = false;
            m2.enabled = false;
            l.enabled = false;
        }
    }

    // Метод выигриша
    private void OnGUI()
    {
        if (fin == true)
        {
            GUI.Box(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 200, 200), "FIN!");
            if (GUI.Button(new Rect(Screen.width / 2 - 70, Screen.height / 2 + 50, 140, 40), "Выход"))
            {
                Application.LoadLevel("mainmenu");
            }
        }
    }
}
