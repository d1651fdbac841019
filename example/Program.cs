using System;
using System.Windows.Input;

using Android.Content;
using Android.Views;

using CALVINEX.Gestures;

using Microsoft.Maui;

// The host's part: a handler for a gesture-aware label, given a context with density 2 and the
// control, then a tap and a hover on its native view, in pixels.
var handler = new CALVINEX.Gestures.Handlers.LabelHandler();
handler.SetMauiContext(new MauiContext(new Context { Density = 2 }));
handler.SetVirtualView(new PrintingLabel());

handler.PlatformView.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 40, 20, MetaKeyStates.None));
handler.PlatformView.DispatchTouchEvent(MotionEvent.Obtain(0, 80, MotionEventActions.Up, 42, 20, MetaKeyStates.None));
handler.PlatformView.DispatchGenericMotionEvent(MotionEvent.Obtain(0, 200, MotionEventActions.HoverEnter, 0, 10, MetaKeyStates.None));
handler.PlatformView.DispatchGenericMotionEvent(MotionEvent.Obtain(0, 220, MotionEventActions.HoverMove, 30, 12, MetaKeyStates.None));
handler.PlatformView.DispatchGenericMotionEvent(MotionEvent.Obtain(0, 240, MotionEventActions.HoverExit, 60, 14, MetaKeyStates.None));

/// <summary>
/// The app's own control: every gesture command prints what it received.
/// </summary>
class PrintingLabel : IGestureAwareControl
{
    public bool IsEnabled => true;

    public ICommand? DownCommand { get; } = new PrintCommand("Down");

    public ICommand? UpCommand { get; } = new PrintCommand("Up");

    public ICommand? TappedCommand { get; } = new PrintCommand("Tapped");

    public ICommand? MouseEnteredCommand { get; } = new PrintCommand("MouseEntered");

    public ICommand? MouseMovedCommand { get; } = new PrintCommand("MouseMoved");

    public ICommand? MouseExitedCommand { get; } = new PrintCommand("MouseExited");
}

class PrintCommand : ICommand
{
    readonly string name;

    public PrintCommand(string name)
    {
        this.name = name;
    }

    public event EventHandler? CanExecuteChanged
    {
        add { }
        remove { }
    }

    public bool CanExecute(object? parameter)
    {
        return true;
    }

    public void Execute(object? parameter)
    {
        Console.WriteLine($"{this.name} at {parameter}");
    }
}
