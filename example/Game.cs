// The start's host loop: reads a command, sets the input for its frames, runs them and reports.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game
{
    public const float FrameTime = 0.02f;

    public Game()
    {
        // Set before any scene is built, so numbers formatted into the status line, such as the
        // curtain alpha with format 0.00, use a dot whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Registration must come before Load, which looks the scene builder up by name; Reset
        // first drops objects left from an earlier Game, including those kept across loads.
        Scenes.Register();
        Engine.Reset();
        Engine.Load("Logo");
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame(FrameTime);
    }

    // Runs one command line and returns the status line, or one line saying why nothing ran.
    public string Run(string line)
    {
        // Splitting into at most two parts keeps spaces in the argument, so "type big red" gives
        // command type and argument "big red".
        var words = line.Trim().Split(' ', 2);
        string command = words[0], argument = words.Length > 1 ? words[1] : "";
        // A missing or non-numeric argument leaves n at 0, so right, left or fire without a
        // positive count matches no case and falls to default as an unknown command.
        int.TryParse(argument, out int n);
        switch (command)
        {
            case "right" or "left" when n > 0:
                Input.axes["Horizontal"] = command == "right" ? 1 : -1;
                Frames(n);
                // The axis is cleared after the frames because Input keeps axes across frames; the
                // engine clears only down, up and keys at each frame's end.
                Input.axes["Horizontal"] = 0;
                break;
            case "up" or "down":
                Input.axes["Vertical"] = command == "up" ? 1 : -1;
                if (command == "up") Input.down.Add("Vertical");
                Frames(1);
                Input.axes["Vertical"] = 0;
                break;
            // fire n runs n + 1 frames: Jump is down in the first frame only, since the engine
            // clears down at frame end, held for all n, then up in one extra frame; fire 3 runs 4
            // frames.
            case "fire" when n > 0:
                Input.down.Add("Jump");
                Input.held.Add("Jump");
                Frames(n);
                Input.held.Remove("Jump");
                Input.up.Add("Jump");
                Frames(1);
                break;
            case "key" when argument != "":
                Input.keys.Add(argument);
                Frames(1);
                break;
            // The delay is rounded to whole frames, so wait 0.5 runs 25 frames; a negative or
            // unparsable time falls to default.
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0:
                Frames((int)Math.Round(seconds / FrameTime));
                break;
            case "type" when Scenes.nameField && SceneManager.activeScene == "Inicio":
                Scenes.nameField.text = argument;
                Frames(1);
                break;
            // Only the buttons of the scene built last are found, since each scene builder clears
            // the map first.
            case "click" when Scenes.buttons.TryGetValue(argument, out var click):
                click();
                Frames(1);
                break;
            case "click" or "type":
                return $"no {(command == "type" ? "name field" : "button " + argument)} in scene {SceneManager.activeScene}";
            default:
                return $"unknown command: {line.Trim()}";
        }
        return Status();
    }

    public string Status()
    {
        string status = $"scene={SceneManager.activeScene} curtain={(Scenes.curtain.textura.enabled ? Scenes.curtain.textura.color.a : 0):0.00}";
        if (SceneManager.activeScene == "Inicio") return status + $" field=\"{Scenes.nameField.text}\"";
        if (SceneManager.activeScene != "Nivel") return status;
        var p = Scenes.player;
        return status + $" pos={p.transform.position} name={Scenes.hud.elName.text} coins={Scenes.collector.num}" +
            $" big={Scenes.collector.contador_monedotas} lives={Scenes.lives.num_vida} kills={Scenes.hud.num_contador}" +
            $" foam={Scenes.bar.numero} alcohol={Scenes.alcohol.num_ui.text} weapon={(p.arma.activeSelf ? "on" : "off")} bombs={Scenes.bombs.num}" +
            $" boss={(Scenes.boss ? $"{Scenes.boss.vida_enemigo} {Scenes.boss.transform.position}" : "-")} flyer={Scenes.flyer.position}" +
            $" win={(Scenes.goal.win.activeSelf ? "shown" : "hidden")} options={(Scenes.hud.panel_opciones.activeSelf ? "shown" : "hidden")}";
    }
}
