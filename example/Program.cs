/*
 * Plays the engine player's part on a console: each typed line becomes input for Engine, then
 * frames run and the screen's state is printed. Scenes are registered before Engine.Start because
 * Start builds the menu scene at once. Print reads what OnGUI recorded in Engine.controls during
 * the last frame. It adds static Screen, AudioListener and Time values and, in the level, the
 * player and the blocks.
 */
using System;
using System.Linq;
using UnityEngine;

// The engine player's part: starts in the main menu and runs frames from typed commands.
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Start("mainmenu");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // An empty line leaves words empty, so FirstOrDefault gives null and the help text is
            // printed.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames = 1;
            switch (words.FirstOrDefault())
            {
                // A click counts for the next frame only, because Engine.Frame clears it once the
                // frame ends.
                case "click":
                    Engine.Click(float.Parse(words[1]), float.Parse(words[2]));
                    break;
                case "down":
                case "up":
                    // Key names must match KeyCode exactly, such as LeftShift or Mouse0; a key
                    // stays held across frames until its up command.
                    Engine.Key(Enum.Parse<KeyCode>(words[1]), words[0] == "down");
                    break;
                case "axis":
                    Engine.Axis(words[1], float.Parse(words[2]));
                    break;
                case "frames":
                    // For example, frames 50 runs 50 frames with no new input, which is 1 s of
                    // game time at 0.02 s a frame and timeScale 1.
                    frames = int.Parse(words[1]);
                    break;
                default:
                    Console.WriteLine("commands: click X Y, down KEY, up KEY, axis NAME VALUE, frames N");
                    // continue skips both the frames and the printout.
                    continue;
            }
            // Frame does not check Engine.quit itself, so this loop stops at the first frame that
            // sets it.
            for (int i = 0; i < frames && !Engine.quit; i++)
            {
                Engine.Frame();
            }
            Print();
        }
        if (Engine.quit)
        {
            Console.WriteLine("Application.Quit()");
        }
    }

    private static void Print()
    {
        foreach (Tuple<string, string, Rect> control in Engine.controls)
        {
            Rect r = control.Item3;
            // Newlines are escaped so that each control stays on one output line.
            Console.WriteLine("{0} \"{1}\" ({2}, {3}, {4}, {5})", control.Item1, control.Item2.Replace("\n", "\\n"), r.x, r.y, r.width, r.height);
        }
        // This is the first source still playing among all objects, children included.
        AudioSource music = Engine.Objects().Select(found => found.GetComponent<AudioSource>()).FirstOrDefault(source => source != null && source.isPlaying);
        string state = string.Format("scene {0}, {1}x{2} {3}, cursor {4}, volume {5}, music {6}, timeScale {7}",
            Engine.scene, Screen.width, Screen.height, Screen.fullScreen ? "full screen" : "windowed", Screen.showCursor ? "shown" : "hidden",
            AudioListener.volume, music == null ? "none" : music.clip.name, Time.timeScale);
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // Only the level has a Player; in the main menu the search gives null and this part is
        // left out.
        if (player != null)
        {
            character walker = player.GetComponent<character>();
            Global global = GameObject.FindGameObjectWithTag("Global").GetComponent<Global>();
            // The blocks stand after Global and the player.
            string blocks = string.Join(" ", Engine.roots.Skip(2).GroupBy(block => block.name).Select(group => group.Key + " " + group.Count()));
            // Block instances are named with (Clone), so the first block counts as
            // freeBlock(Clone) 1; the flashlight is the Light on the camera child.
            state += string.Format(", player {0} HP {1}{2}, flashlight {3}, Generations {4}, blocks {5}",
                player.transform.position, walker.playerHP, walker.isDead ? " dead" : string.Empty, player.GetComponentInChildren<Light>().range, global.Generations, blocks);
            // StartsWith is used because of that (Clone) suffix.
            GameObject finBlock = Engine.roots.FirstOrDefault(block => block.name.StartsWith("finBlock"));
            if (finBlock != null)
            {
                state += ", finBlock at " + finBlock.transform.position;
            }
        }
        Console.WriteLine(state);
    }
}
