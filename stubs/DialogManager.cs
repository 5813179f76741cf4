// Stand-in for the dialog asset (DialogManager): SetLabel names the buttons, ShowSelectDialog (Yes, No) and
// ShowSubmitDialog (Close) print the dialog. Its buttons are the public methods Yes, No and Close, which
// call back with the button the person presses.
using System;
using System.Linq;
using UnityEngine;

public class DialogManager : MonoBehaviour
{
    public static DialogManager Instance { get; private set; }

    private string[] labels = { "Yes", "No", "Close" };
    private int[] buttons = new int[0];
    private Action<bool> callback;

    private void Awake()
    {
        Instance = this;
    }

    public void SetLabel(string yes, string no, string close)
    {
        labels = new[] { yes, no, close };
    }

    public void ShowSelectDialog(string title, string message, Action<bool> callback)
    {
        Show(title, message, callback, 0, 1);
    }

    public void ShowSubmitDialog(string title, string message, Action<bool> callback)
    {
        Show(title, message, callback, 2);
    }

    public void Yes() { Press(0, true); }

    public void No() { Press(1, false); }

    public void Close() { Press(2, true); }

    private void Show(string title, string message, Action<bool> callback, params int[] buttons)
    {
        this.callback = callback;
        this.buttons = buttons;
        Console.WriteLine("[Dialog] " + title + ": " + message + " " + string.Join(" ", buttons.Select(b => "[" + labels[b] + "]")));
    }

    private void Press(int button, bool result)
    {
        if (!buttons.Contains(button))
        {
            Console.WriteLine("[Dialog] no " + labels[button] + " button is shown");
            return;
        }
        Action<bool> pressed = callback;
        buttons = new int[0];
        callback = null;
        Console.WriteLine("[Dialog] pressed " + labels[button]);
        pressed(result);
    }
}
