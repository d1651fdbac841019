using System.Runtime.CompilerServices;
using System.Windows.Input;

using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Android
{
    /// <summary>
    /// The recognizer that every gesture-aware native view hands its touch and pointer events to.
    /// It only observes and never consumes an event.
    /// </summary>
    public static class AndroidGestureHandler
    {
        /// <summary>
        /// Android's default touch slop in device-independent units. A touch that moves further
        /// than this from where it went down is no longer a tap.
        /// </summary>
        const double TouchSlop = 8;

        /// <summary>
        /// Where the current touch went down, per control, while that touch is still a tap.
        /// </summary>
        static readonly ConditionalWeakTable<IGestureAwareControl, StrongBox<Point>> Taps = new();

        public static void HandleMotionEvent(IGestureAwareControl element, View view, MotionEvent e)
        {
            // Events can arrive before ConnectHandler links the control.
            if (element == null)
            {
                return;
            }

            var position = new Point(view.Context.FromPixels(e.GetX()), view.Context.FromPixels(e.GetY()));
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    Taps.AddOrUpdate(element, new StrongBox<Point>(position));
                    Execute(element.DownCommand, position);
                    break;
                case MotionEventActions.Move:
                    if (Taps.TryGetValue(element, out var down) && position.Distance(down.Value) > TouchSlop)
                    {
                        Taps.Remove(element);
                    }

                    break;
                case MotionEventActions.Up:
                    Execute(element.UpCommand, position);
                    if (Taps.Remove(element))
                    {
                        Execute(element.TappedCommand, position);
                    }

                    break;
                case MotionEventActions.Cancel:
                    Taps.Remove(element);
                    break;
                case MotionEventActions.HoverEnter:
                    Execute(element.MouseEnteredCommand, position);
                    break;
                case MotionEventActions.HoverMove:
                    Execute(element.MouseMovedCommand, position);
                    break;
                case MotionEventActions.HoverExit:
                    Execute(element.MouseExitedCommand, position);
                    break;
            }
        }

        static void Execute(ICommand? command, Point position)
        {
            if (command != null && command.CanExecute(position))
            {
                command.Execute(position);
            }
        }
    }
}
