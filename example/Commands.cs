using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// The typed commands: wait, move, mouse, key, click, type, show and quit.
/// </summary>
public class Commands
{
    private readonly TextWriter Output;

    public Commands(TextWriter output)
    {
        Output = output;
    }

    // Runs one command; false when the run should stop
    public bool Run(string line)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;

        switch (words[0])
        {
            case "wait":
                Engine.Run(Number(words[1]));
                break;
            case "move":
                InputAction.SetControl("<Gamepad>/leftStick", new Vector2(Number(words[1]), Number(words[2])));
                break;
            case "mouse":
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                break;
            case "key":
                InputAction.Press("<Keyboard>/" + words[1]);
                Engine.Frame();
                break;
            case "click":
                Button button = Engine.Find(words[1])?.GetComponent<Button>();
                if (button == null || !button.interactable)
                    Output.WriteLine("no button " + words[1] + " to click");
                else
                    button.onClick.Invoke();
                Engine.Frame();
                break;
            case "type":
                TMP_InputField field = Engine.Find(words[1])?.GetComponent<TMP_InputField>();
                if (field == null)
                    Output.WriteLine("no input field " + words[1]);
                else
                    field.text = words.Length > 2 ? words[2] : "";
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            default:
                Output.WriteLine("unknown command: " + words[0]);
                break;
        }
        return !Engine.QuitRequested;
    }

    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // One line for each thing shown
    private void Show()
    {
        Output.WriteLine($"scene {Engine.ActiveScene} {Engine.ActiveSceneName}");
        Output.WriteLine("time " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        foreach (string label in Engine.Labels)
            Output.WriteLine("label " + label);
        foreach (GameObject go in Engine.Live())
        {
            if (go.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text)
                Output.WriteLine($"text {go.name}: {text.text}");
            if (go.GetComponent<TMP_InputField>() is TMP_InputField field)
                Output.WriteLine($"text {go.name}: {field.text}");
            if (go.GetComponent<Button>() is Button button)
                Output.WriteLine($"button {go.name}" + (button.interactable ? "" : " disabled"));
            if (go.GetComponent<Image>() is Image image)
                Output.WriteLine($"image {go.name}: {(image.sprite == null ? "none" : image.sprite.name)}");
            if (go.GetComponent<Slider>() is Slider slider)
                Output.WriteLine($"slider {go.name}: {slider.value.ToString("0.00", CultureInfo.InvariantCulture)}");
            if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
            {
                Vector3 p = go.transform.position, s = go.transform.lossyScale;
                Output.WriteLine(string.Format(CultureInfo.InvariantCulture, "sprite {0} [{1}] at ({2:0.00}, {3:0.00}) scale ({4:0.00}, {5:0.00})",
                    sprite.sprite == null ? "none" : sprite.sprite.name, go.tag, p.x, p.y, s.x, s.y));
            }
        }
    }
}
