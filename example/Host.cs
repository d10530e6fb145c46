using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for the game: starts the scene, runs frames, delivers taps and the stage's
/// calls, and tells what the screen shows.
/// </summary>
public class Host
{
    private readonly Transform m_Canvas;

    private Host(Transform canvas)
    {
        m_Canvas = canvas;
    }

    /// <summary>
    /// A new start of the program on the PlayerPrefs file in the working folder; runs the first
    /// frame.
    /// </summary>
    public static Host Start()
    {
        EngineLoop.Reset();
        Host host = new Host(Scene.Load());
        EngineLoop.RunFor(0f);
        return host;
    }

    /// <summary>
    /// Runs one command line: "tap PATH", "wait S" or "call Type.Member args".
    /// </summary>
    public string Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return Report();
        }
        string note = string.Empty;
        try
        {
            note = Command(words);
        }
        catch (Exception e)
        {
            // Unity logs an exception thrown by the game and goes on.
            note = "exception: " + e.GetBaseException().Message + "\n";
        }
        return note + Report();
    }

    private string Command(string[] words)
    {
        string note = string.Empty;
        switch (words[0])
        {
            case "tap":
                note = Tap(words[1]) ? string.Empty : "(nothing happens)\n";
                break;
            case "wait":
                EngineLoop.RunFor(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "call":
                object result = Call(words[1], words[2..]);
                note = result != null ? "= " + result + "\n" : string.Empty;
                break;
            default:
                note = "commands: tap PATH, wait S, call Type.Member args\n";
                break;
        }
        return note;
    }

    /// <summary>
    /// Presses the Button at path (names from the canvas down) and runs a frame; false when there
    /// is none, or it is hidden or disabled.
    /// </summary>
    public bool Tap(string path)
    {
        Transform found = m_Canvas.Find(path);
        Button button = found == null ? null : found.GetComponent<Button>();
        if (button == null || !button.gameObject.activeInHierarchy || !button.enabled)
        {
            return false;
        }
        button.onClick.Invoke();
        EngineLoop.RunFor(0f);
        return true;
    }

    /// <summary>
    /// Calls a public method of the scene's component of that type, or of a static class, with
    /// the arguments converted from text, and runs a frame; a public field is read, or set to the
    /// one argument.
    /// </summary>
    public object Call(string member, string[] args)
    {
        int dot = member.IndexOf('.');
        string name = member.Substring(0, dot);
        Type type = typeof(GameManager).Assembly.GetType(name) ?? typeof(MobileManager).Assembly.GetType(name) ?? typeof(MobileManager).Assembly.GetType("UnityEngine." + name);
        object target = type.IsAbstract ? null : UnityEngine.Object.FindObjectOfType(type);
        FieldInfo field = type.GetField(member.Substring(dot + 1));
        if (field != null)
        {
            if (args.Length > 0)
            {
                field.SetValue(target, Convert.ChangeType(args[0], field.FieldType, CultureInfo.InvariantCulture));
            }
            return field.GetValue(target);
        }
        foreach (MethodInfo method in type.GetMethods())
        {
            ParameterInfo[] parameters = method.GetParameters();
            if (method.Name != member.Substring(dot + 1) || parameters.Length < args.Length || (parameters.Length > args.Length && !parameters[args.Length].IsOptional))
            {
                continue;
            }
            object[] values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                Type p = parameters[i].ParameterType;
                values[i] = i >= args.Length ? parameters[i].DefaultValue : p.IsEnum ? Enum.Parse(p, args[i]) : Convert.ChangeType(args[i], p, CultureInfo.InvariantCulture);
            }
            object result = method.Invoke(target, values);
            EngineLoop.RunFor(0f);
            return result;
        }
        throw new ArgumentException("no such member: " + member);
    }

    /// <summary>
    /// The panels shown, front to back, with their visible texts, images and buttons (disabled
    /// ones marked), then the log lines written since the last report.
    /// </summary>
    public string Report()
    {
        StringBuilder report = new StringBuilder();
        for (int i = m_Canvas.childCount - 1; i >= 0; i--)
        {
            Transform panel = m_Canvas.GetChild(i);
            if (panel.gameObject.activeSelf)
            {
                report.AppendLine(panel.name);
                Describe(panel, panel.name, report);
            }
        }
        foreach (string line in Debug.TakeLines())
        {
            report.AppendLine("log: " + line);
        }
        return report.ToString();
    }

    private static void Describe(Transform parent, string path, StringBuilder report)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            string childPath = path + "/" + child.name;
            Text text = child.GetComponent<Text>();
            Image image = child.GetComponent<Image>();
            Button button = child.GetComponent<Button>();
            if (text != null && text.text != string.Empty)
            {
                report.AppendLine("  " + childPath + ": " + text.text);
            }
            if (image != null && image.sprite != null)
            {
                report.AppendLine("  " + childPath + ": <" + image.sprite.name + ">");
            }
            if (button != null)
            {
                report.AppendLine("  [" + childPath + "]" + (button.enabled ? string.Empty : " disabled"));
            }
            Describe(child, childPath, report);
        }
    }
}
