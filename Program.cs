// The start: the engine's part. Builds the scene from the real scripts, then runs a frame a line of
// standard input (see README.md) and prints what the scene shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Builds one scene from the scripts (a walking player, a camera with head bob, laser, screen and
// quit scripts, a clock and a countdown) and then runs one frame for each line of standard input.
// In each line, a bare word is a button or key held for that frame, dt=value sets the frame
// length, and any other name=value sets an axis. After each frame it prints one line of the state
// the scripts change. The invariant culture makes float.Parse and the F2 formats use a dot. The
// loop ends at end of input or once Application.Quit raises quitting.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// The optional first argument names a platform, for example Android; Enum.Parse throws on a name
// that is not in the enum.
if (args.Length > 0) Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
bool quit = false;
// The flag is checked only before the next line is read, so the frame that calls Quit still prints
// its line.
Application.quitting += () => quit = true;

var player = new GameObject("player");
var animator = player.AddComponent<Animator>();
player.AddComponent<MovePlayer>().animMovimentation = animator;
var camera = new GameObject("camera");
camera.transform.position = new Vector3(0, 2, 0);
camera.transform.rotation = Quaternion.Euler(30, 0, 0);
camera.AddComponent<HeadBobber>();
camera.AddComponent<KeepScreenAwake>();
camera.AddComponent<QuitOnEscape>();
var laser = camera.AddComponent<LaserBeam>();
laser.LaserOrigin = camera.transform;
laser.LaserTarget = new GameObject("target").transform;
var clock = new GameObject("clock");
clock.AddComponent<GUIText>();
clock.AddComponent<Relogio>();
var countdownText = new GameObject("regressivo").AddComponent<GUIText>();
var countdown = new GameObject("countdown").AddComponent<Regressivo>();
countdown.quantTempo = 10;
countdown.explosao = new GameObject("explosao");

string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    // Each line runs for 0.1 s unless it gives dt=.
    float dt = 0.1f;
    // Held words are cleared for every line, so a button is down only in the frame whose line
    // names it. Axes are never cleared and keep their last value until a line sets them again.
    Engine.held.Clear();
    foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        // For example, "Jump Vertical=1 dt=0.5" holds Jump, sets the Vertical axis to 1 and runs a
        // 0.5 s frame.
        string[] pair = word.Split('=');
        if (pair.Length == 1) Engine.held.Add(word);
        else if (pair[0] == "dt") dt = float.Parse(pair[1]);
        else Engine.axes[pair[0]] = float.Parse(pair[1]);
    }
    Engine.Frame(dt);
    // The explosions count uses the name that Instantiate gives a copy of the explosao object.
    Console.WriteLine($"t={Time.time:F2} player={player.transform.position} IsWalk={animator.GetBool("IsWalk")}"
        + $" cameraY={camera.transform.position.y:F2} target={laser.LaserTarget.position} clock={clock.guiText.text}"
        + $" countdown={countdownText.text} explosions={Engine.objects.Count(o => o.name == "explosao(Clone)")}"
        + $" sleepTimeout={Screen.sleepTimeout}");
}
if (quit) Console.WriteLine("Application.Quit called: quitting");
