using System.Windows.Input;

using Microsoft.Maui;

namespace CALVINEX.Gestures
{
    /// <summary>
    /// A control that reports gestures through commands. Each command runs with the gesture's
    /// position as its parameter: a <see cref="Microsoft.Maui.Graphics.Point"/> in
    /// device-independent units from the native view's top left corner.
    /// </summary>
    public interface IGestureAwareControl : IView
    {
        ICommand? DownCommand { get; }

        ICommand? UpCommand { get; }

        ICommand? TappedCommand { get; }

        ICommand? MouseEnteredCommand { get; }

        ICommand? MouseMovedCommand { get; }

        ICommand? MouseExitedCommand { get; }
    }
}
