// Does the engine's part for one level: sets the menu's PlayerPrefs, builds the scene's objects,
// runs 7 s of frames, then presses the buttons that standard input names.
using System;
using UnityEngine;

// PlayerPrefs are written before LoadScene, which clears objects, pending Invokes, started
// behaviours and time but not prefs, so the level and mode survive the reset; args[0] must be an
// integer, and a second argument defaults FreeMode to 0.
PlayerPrefs.SetInt("SelectedLevel", int.Parse(args[0]));
PlayerPrefs.SetInt("FreeMode", args.Length > 1 ? int.Parse(args[1]) : 0);
Engine.LoadScene();

// Vehicle 0 starts inactive, so its printed state shows whether SelectingVehicle(0) ran, since
// that call activates only the matching index.
var changer = new GameObject().AddComponent<RCCCarChange>();
changer.Vehicles = new[] { new GameObject(), new GameObject() };
changer.Vehicles[0].SetActive(false);
var handler = new GameObject().AddComponent<TaskHandler>();
// Set before Fill, which skips fields that are already non-null and would otherwise give
// rccCarChange a fresh empty object.
handler.rccCarChange = changer.gameObject;
Engine.Fill(handler);
var handler1 = new GameObject().AddComponent<TaskHandler1>();
Engine.Fill(handler1);

// Expected midpoint with the icon at (10, 0, -2) is ((2+10)/2, 0, (4-2)/2) = (6, 0, 1).
var player = new GameObject { tag = "Player" };
player.transform.position = new Vector3(2, 0, 4);
var icon = new GameObject();
icon.transform.position = new Vector3(10, 0, -2);
var prefab = new GameObject();
prefab.AddComponent<MidPoint>();
var mapPoint = icon.AddComponent<MapPoint>();
mapPoint.MapPointMidPoint = prefab;

// Seventy frames of 0.1 s reach 7 s of game time; the first frame runs every Start.
for (int i = 0; i < 70; i++)
{
    Engine.Frame(0.1f);
}
Console.WriteLine("TaskHandler PickText: " + handler.PickText.text);
Console.WriteLine("TaskHandler1 PickText: " + handler1.PickText.text);
Console.WriteLine($"carControls {handler.carControls.activeSelf}, jetControls {handler.jetControls.activeSelf}, Map {handler.Map.activeSelf}");
Console.WriteLine($"vehicle 0 {changer.Vehicles[0].activeSelf}, vehicle 1 {changer.Vehicles[1].activeSelf}");
Console.WriteLine("midpoint " + mapPoint.MapPointMidPointInstance.transform.position);

// Only these names reach the reflection calls below, so GetMethod cannot come back null for an
// unknown line.
string[] buttons = { "CloseButton", "HelpBtn", "TaskAnimCloseButton", "TaskAnimHelpBtn" };
for (string line; (line = Console.ReadLine()) != null;)
{
    if (Array.IndexOf(buttons, line) < 0)
    {
        Console.WriteLine("unknown button: " + line);
        continue;
    }
    handler.GetType().GetMethod(line).Invoke(handler, null);
    handler1.GetType().GetMethod(line).Invoke(handler1, null);
    // One frame after each press lets Update bring the buttons in step with the animator bools the
    // press set.
    Engine.Frame(0.1f);
    // dynamic lets one line read the same member names on both handler types.
    foreach (dynamic h in new object[] { handler, handler1 })
    {
        Console.WriteLine($"{h.GetType().Name}: BG Exit {h.BG.GetBool("Exit")} Help {h.BG.GetBool("Help")}, "
            + $"TaskAnimBG Exit {h.TaskAnimBG.GetBool("Exit")} Help {h.TaskAnimBG.GetBool("Help")}; "
            + $"exitBtn {h.exitBtn.activeSelf}, Helpbtn {h.Helpbtn.activeSelf}, "
            + $"TaskAnimExitBtn {h.TaskAnimExitBtn.activeSelf}, TaskAnimHelpbtn {h.TaskAnimHelpbtn.activeSelf}");
    }
}
