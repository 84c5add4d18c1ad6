/*
 * Builds the objects of the two scenes for Engine, which calls a builder after clearing its roots.
 * The level's root order matters: Global, then Player, then block copies, since Program and the
 * tests skip the first two roots to reach the blocks. The four block prefabs stay out of roots and
 * enter the scene only as Object.Instantiate copies.
 */
using UnityEngine;

// What the two scene files hold, inspector values included. Walls and art are not rebuilt.
public static class Scenes
{
    public static void Register()
    {
        // These keys are the names that Engine.Start and Application.LoadLevel take.
        Engine.scenes["mainmenu"] = MainMenu;
        Engine.scenes["level"] = Level;
    }

    private static void MainMenu()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<mainmenu>().version = "1.0";
        camera.AddComponent<AudioSource>();
        // A clip's length is samples over frequency, so 44100 * 3 samples at 44100 Hz make start1
        // 3 s long, and main is 5 s.
        backAudio music = camera.AddComponent<backAudio>();
        // Blank placeholder clips
        music.start1 = AudioClip.Create("start1", 44100 * 3, 2, 44100, false);
        music.main = AudioClip.Create("main", 44100 * 5, 2, 44100, false);
        Engine.roots.Add(camera);
    }

    private static void Level()
    {
        GameObject global = new GameObject("Global");
        global.tag = "Global";
        global.AddComponent<Global>();
        Engine.roots.Add(global);

        GameObject player = new GameObject("Player");
        player.tag = "Player";
        CharacterController controller = player.AddComponent<CharacterController>();
        player.AddComponent<character>().uCharControler = controller;
        // The camera is not a root; Engine reaches it through the player's transform children.
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.parent = player.transform;
        userGUI gui = player.AddComponent<userGUI>();
        gui.ml1 = player.AddComponent<MouseLook>();
        gui.ml2 = camera.AddComponent<MouseLook>();
        // The light script and its Light sit on the camera child, where
        // GetComponentInChildren<Light> on the player finds them.
        gui.l = camera.AddComponent<light>();
        gui.l.l = camera.AddComponent<Light>();
        Engine.roots.Add(player);

        // Prefabs, outside the scene
        GameObject freeBlock = Block("freeBlock");
        GameObject oneBlock = Block("oneBlock");
        GameObject twoBlock = Block("twoBlock");
        GameObject finBlock = Block("finBlock");
        // finBlock gets a second trigger, 2 wide and holding finish, next to its 10-wide one.
        Trigger(finBlock, 2).AddComponent<finish>();
        // The links are set only once all four blocks exist, because each generator points at
        // every prefab, itself included; copies keep these prefab references.
        foreach (GameObject block in new[] { freeBlock, oneBlock, twoBlock, finBlock })
        {
            generation gen = block.GetComponentInChildren<generation>();
            gen.freeBlock = freeBlock;
            gen.oneBlock = oneBlock;
            gen.twoBlock = twoBlock;
            gen.finBlock = finBlock;
        }

        // This is the one block placed at start, at the origin; being a copy, it is named
        // freeBlock(Clone).
        Object.Instantiate(freeBlock, new Vector3(), Quaternion.identity);
    }

    // Blocks stand 10 apart, each with a trigger that fills its neighbours.
    private static GameObject Block(string name)
    {
        GameObject block = new GameObject(name);
        Trigger(block, 10).AddComponent<generation>();
        return block;
    }

    private static GameObject Trigger(GameObject block, float size)
    {
        // The child keeps the block's position because both are new at the origin; a size of 10
        // reaches 5 to each side of the centre.
        GameObject trigger = new GameObject("Trigger");
        trigger.transform.parent = block.transform;
        Collider box = trigger.AddComponent<Collider>();
        box.isTrigger = true;
        box.size = new Vector3(size, size, size);
        return trigger;
    }
}
