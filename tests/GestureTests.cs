/*
 * Each test drives a gesture-aware handler through the stub host. Connect gives the handler a
 * context with density 2 and a control, Touch and Hover push events in pixels into its native
 * view, and each Recorder keeps the Points its command was run with. The assertions then check
 * positions halved into device-independent units, the clickable and enabled state that the mappers
 * leave, the progress bar's style, the tap slop and cancellation, CanExecute gating, a null
 * control, and a view without gesture commands.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

using Android.Content;
using Android.Views;

using CALVINEX.Gestures;
using CALVINEX.Gestures.Android;
using CALVINEX.Gestures.Handlers;

using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;

using Xunit;

public class GestureTests
{
    [Theory]
    [InlineData(typeof(ActivityIndicatorHandler))]
    [InlineData(typeof(BorderHandler))]
    [InlineData(typeof(ButtonHandler))]
    [InlineData(typeof(CheckBoxHandler))]
    [InlineData(typeof(ContentViewHandler))]
    [InlineData(typeof(DatePickerHandler))]
    [InlineData(typeof(EditorHandler))]
    [InlineData(typeof(EntryHandler))]
    [InlineData(typeof(GraphicsViewHandler))]
    [InlineData(typeof(ImageButtonHandler))]
    [InlineData(typeof(ImageHandler))]
    [InlineData(typeof(IndicatorViewHandler))]
    [InlineData(typeof(LabelHandler))]
    [InlineData(typeof(LayoutHandler))]
    [InlineData(typeof(PageHandler))]
    [InlineData(typeof(PickerHandler))]
    [InlineData(typeof(ProgressBarHandler))]
    public void EveryHandlerReportsATapAndAHoverInDeviceIndependentUnits(Type handlerType)
    {
        var control = new Control();
        var view = Connect((IElementHandler)Activator.CreateInstance(handlerType)!, control);

        Touch(view, MotionEventActions.Down, 40, 20);
        Touch(view, MotionEventActions.Up, 42, 20);
        Hover(view, MotionEventActions.HoverEnter, 0, 10);
        Hover(view, MotionEventActions.HoverMove, 30, 12);
        Hover(view, MotionEventActions.HoverExit, 60, 14);

        // At density 2 each pixel pair is halved. Down at (40, 20) gives (20, 10), and Up at (42,
        // 20) gives (21, 10). No Move came between them to clear the tap, so Tapped also runs at
        // (21, 10). The hover at (60, 14) gives (30, 7).
        Assert.Equal([new Point(20, 10)], control.Down.Received);
        Assert.Equal([new Point(21, 10)], control.Up.Received);
        Assert.Equal([new Point(21, 10)], control.Tapped.Received);
        Assert.Equal([new Point(0, 5)], control.MouseEntered.Received);
        Assert.Equal([new Point(15, 6)], control.MouseMoved.Received);
        Assert.Equal([new Point(30, 7)], control.MouseExited.Received);
    }

    [Fact]
    public void TouchCommandsMakeTheViewClickableWhileStockMappingsStillApply()
    {
        // Only TappedCommand is left set here, which is still enough to make the view clickable.
        // IsEnabled false shows that the stock IsEnabled mapping still reaches the view.
        var tapOnly = Connect(new LabelHandler(), new Control { DownCommand = null, UpCommand = null, IsEnabled = false });
        var withoutCommands = Connect(new LabelHandler(), new Control { DownCommand = null, UpCommand = null, TappedCommand = null });
        var button = Connect(new ButtonHandler(), new Control { DownCommand = null, UpCommand = null, TappedCommand = null });

        Assert.True(tapOnly.Clickable);
        Assert.False(tapOnly.Enabled);
        // With no touch command, the label's view keeps the unclickable state it was built with.
        Assert.False(withoutCommands.Clickable);
        Assert.True(withoutCommands.Enabled);
        // The button's view is clickable from construction, and the touch mapping never clears
        // that.
        Assert.True(button.Clickable);
    }

    [Fact]
    public void TheProgressBarIsAHorizontalBarOnMauisScale()
    {
        var bar = (global::Android.Widget.ProgressBar)Connect(new ProgressBarHandler(), new Control());

        // Only the horizontal style gives a bar that is not indeterminate in the stub's
        // three-argument ProgressBar constructor.
        Assert.False(bar.Indeterminate);
        Assert.Equal(ProgressBarExtensions.Maximum, bar.Max);
    }

    [Theory]
    [InlineData(MotionEventActions.Move, 14, true)]
    [InlineData(MotionEventActions.Move, 18, false)]
    [InlineData(MotionEventActions.Cancel, 0, false)]
    public void OnlyATouchThatStaysWithinTheSlopAndIsNotCancelledIsATap(MotionEventActions between, float x, bool tapped)
    {
        var control = new Control();
        var view = Connect(new LabelHandler(), control);

        Touch(view, MotionEventActions.Down, 0, 0);
        // At density 2, x 14 is 7 units, within the slop of 8, so the tap survives; x 18 is 9
        // units, which ends it; Cancel ends it outright. Up is still reported once in every case.
        Touch(view, between, x, 0);
        Touch(view, MotionEventActions.Up, 0, 0);

        Assert.Single(control.Up.Received);
        Assert.Equal(tapped, control.Tapped.Received.Count == 1);
    }

    [Fact]
    public void ACommandThatCannotExecuteDoesNotRun()
    {
        var control = new Control();
        // CanExecute now returns false, so the recognizer skips Execute.
        control.Down.Executable = false;
        var view = Connect(new LabelHandler(), control);

        Touch(view, MotionEventActions.Down, 4, 4);

        Assert.Empty(control.Down.Received);
    }

    [Fact]
    public void AnEventBeforeTheControlIsLinkedIsIgnored()
    {
        var view = new View(new Context());

        // A null control returns before the view or the event is read.
        Assert.Null(Record.Exception(() => AndroidGestureHandler.HandleMotionEvent(null!, view, MotionEvent.Obtain(0, 0, MotionEventActions.Down, 1, 1, MetaKeyStates.None))));
    }

    [Fact]
    public void ConnectingAControlWithoutGesturesThrows()
    {
        var handler = new LabelHandler();
        handler.SetMauiContext(new MauiContext(new Context()));

        // The test expects the handler to reject a plain IView when it is cast to the handler's
        // virtual view type.
        Assert.Throws<InvalidCastException>(() => handler.SetVirtualView(new PlainView()));
    }

    static View Connect(IElementHandler handler, IView control)
    {
        // The context goes in first: SetVirtualView creates the platform view, and the handler's
        // Context stays null until SetMauiContext. Density 2 halves every pixel coordinate.
        handler.SetMauiContext(new MauiContext(new Context { Density = 2 }));
        handler.SetVirtualView(control);
        return (View)handler.PlatformView!;
    }

    static void Touch(View view, MotionEventActions action, float x, float y)
    {
        // Touches go through DispatchTouchEvent; the event times are left at 0.
        view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, action, x, y, MetaKeyStates.None));
    }

    static void Hover(View view, MotionEventActions action, float x, float y)
    {
        // Hover events go through the generic motion path, not the touch path.
        view.DispatchGenericMotionEvent(MotionEvent.Obtain(0, 0, action, x, y, MetaKeyStates.None));
    }

    class PlainView : IView
    {
        public bool IsEnabled => true;
    }

    class Control : IGestureAwareControl
    {
        /// <summary>
        /// Each recorder is a field, so the asserts can read what its command received.
        /// </summary>
        public Recorder Down = new(), Up = new(), Tapped = new(), MouseEntered = new(), MouseMoved = new(), MouseExited = new();

        /// <summary>
        /// The touch commands start as recorders. An object initializer such as DownCommand = null
        /// runs after this and replaces them.
        /// </summary>
        public Control()
        {
            (this.DownCommand, this.UpCommand, this.TappedCommand) = (this.Down, this.Up, this.Tapped);
        }

        /// <summary>
        /// IsEnabled is settable so that a test can check that the stock IsEnabled mapping runs.
        /// </summary>
        public bool IsEnabled { get; set; } = true;

        public ICommand? DownCommand { get; set; }

        public ICommand? UpCommand { get; set; }

        public ICommand? TappedCommand { get; set; }

        public ICommand? MouseEnteredCommand => this.MouseEntered;

        public ICommand? MouseMovedCommand => this.MouseMoved;

        public ICommand? MouseExitedCommand => this.MouseExited;
    }

    class Recorder : ICommand
    {
        public List<Point> Received = new();

        /// <summary>
        /// Gates CanExecute, so a test can block a single command.
        /// </summary>
        public bool Executable = true;

        public event EventHandler? CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object? parameter)
        {
            return this.Executable;
        }

        public void Execute(object? parameter)
        {
            // The recognizer always passes a Point, and the tests compare these lists against
            // expected Points.
            this.Received.Add((Point)parameter!);
        }
    }
}
