using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Where the engine would load scene "1", build what it holds, then play it as the player does.
SceneManager.LoadScene("1");
var game = Level.Build();
Level.Block("white", -2, 4);
Level.Block("black", 0, 5);
Level.Block("violet", 2, 6, gem: true);
Level.Tnt(-1, 7);
Engine.Step();

game.StartGame();
// The player keeps the cart under the saw with the arrow keys.
Transform cart = TrainController.instance.transform, saw = game.normalsaw.transform;
KeyCode? held = null;
for (int frame = 0; frame < 3000 && !game.isWin && !game.isGameOver; frame++)
{
    float gap = saw.position.x - cart.position.x;
    KeyCode? want = gap > 0.5f ? KeyCode.RightArrow : gap < -0.5f ? KeyCode.LeftArrow : null;
    if (want != held)
    {
        if (held is KeyCode key) Engine.Release(key);
        else Engine.Press(want.Value);
        held = held is null ? want : null;
    }
    Engine.Step();
}
Engine.Step();

Console.WriteLine(game.isWin ? "Level 1 won." : game.isGameOver ? "Level 1 lost." : "A minute passed; level 1 goes on.");
Console.WriteLine($"win1: {(PlayerPrefs.HasKey("win1") ? "saved" : "not saved")}");
Console.WriteLine($"current_campaign_level: {PlayerPrefs.GetString("current_campaign_level")}");
foreach (var colour in new[] { "violet", "yellow", "blue", "red", "green" })
    Console.WriteLine($"total_{colour}_gems: {PlayerPrefs.GetInt($"total_{colour}_gems")} (this level: {PlayerPrefs.GetInt($"current_{colour}")})");
