// Plays the engine's part: builds the scene, sends Start, and turns typed lines into actions and frames.
using System.Reflection;
using UnityEngine;
using UnityEngine.InputSystem;

// What the engine resets at a new start
Time.deltaTime = 0.02f;
Cursor.lockState = CursorLockMode.None;
Cursor.visible = true;
Application.quitting = false;

var cam = new GameObject().transform;
// Camera yaw in degrees comes from the first argument, else 0; with "90" the forward vector
// (0,0,1) turns to about (1,0,0).
cam.rotation = Quaternion.Euler(0, args.Length > 0 ? float.Parse(args[0]) : 0, 0);
var player = new GameObject();
player.AddComponent<CharacterController>();
var animator = player.AddComponent<Animator>();
var input = player.AddComponent<PlayerInput>();
// Runs the example program's entry point once per case on the typed lines and checks how its
// output ends. Engine statics such as Cursor and Application persist between runs, so each case
// depends on the program resetting them at every start.
input.Load(AppContext.BaseDirectory + "src/Controls.inputactions");
input.SwitchCurrentActionMap("Movement");
// cam is a non-public instance field, so it is set by reflection, and this happens before Start is
// sent.
typeof(PlayerMovement).GetField("cam", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(player.AddComponent<PlayerMovement>(), cam);
player.AddComponent<UI>();
player.SendMessage("Start");

for (string line; !Application.quitting && (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ');
    // wait N sends Update N times at the fixed deltaTime of 0.02, so wait 50 is one simulated
    // second.
    if (words[0] == "wait")
    {
        for (var frame = int.Parse(words[1]); frame > 0; frame--)
        {
            player.SendMessage("Update");
        }
    }
    else
    {
        // Any other line names an action; two numbers after it become a Vector2, while a shorter
        // line sends null.
        input.Perform(words[0], words.Length > 2 ? new Vector2(float.Parse(words[1]), float.Parse(words[2])) : null);
    }
    var p = player.transform.position;
    // A status line follows every input line, and the animator part lists only bools that are
    // currently true.
    Console.WriteLine($"position {p.x:F2} {p.y:F2} {p.z:F2} facing {player.transform.eulerAngles.y:F0} map {input.currentActionMap} cursor {Cursor.lockState} {(Cursor.visible ? "shown" : "hidden")} animator {string.Join(" ", animator.bools.Where(b => b.Value).Select(b => b.Key))}");
}
