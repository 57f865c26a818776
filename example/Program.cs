/*
 * Simulates 3600 frames of 1/60 s with a display object (GUIText, DeviceInfo, FPSScript) and a
 * test-mode elephant facing a team-1 enemy 20 units along z. Every 60th frame, one simulated
 * second, it prints the elephant's state and position and the enemy's health; at the end it prints
 * the display text and the last GUI label.
 */
using UnityEngine;

var display = new GameObject();
var text = display.AddComponent<GUIText>();
display.AddComponent<DeviceInfo>();
display.AddComponent<FPSScript>();
SystemInfo.graphicsShaderLevel = 45;
SystemInfo.graphicsPixelFillrate = 4000;
SystemInfo.graphicsMemorySize = 2048;

var elephant = new GameObject();
elephant.AddComponent<Collider>();
elephant.AddComponent<WeaponSystem>();
elephant.AddComponent<ElephantAIController>().TestMode = true;
var ele = elephant.AddComponent<ElephantController>();
var enemy = new GameObject().AddComponent<TroopController>();
enemy.info.team = 1;
enemy.transform.position = new Vector3(0, 0, 20);

for (int frame = 1; frame <= 3600; frame++)
{
    GameObject.Frame(1f / 60);
    if (frame % 60 == 0)
        System.Console.WriteLine($"{frame / 60}s: elephant {ele.state} at {ele.transform.position}, enemy health {enemy.info.health}");
}
System.Console.WriteLine(text.text + GUI.lastLabel);
