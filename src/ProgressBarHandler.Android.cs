/*
 * Gives progress bars a horizontal ProgressBar subclass that reports every touch and generic
 * motion event to AndroidGestureHandler before normal dispatch. The handler builds it as a
 * determinate bar and links it to its virtual view on connect.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public class ProgressBarHandler : Microsoft.Maui.Handlers.ProgressBarHandler
    {
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.ProgressBarHandler.Mapper);

        protected override global::Android.Widget.ProgressBar CreatePlatformView()
        {
            // Indeterminate is cleared so the bar shows a set amount of progress, and Max comes
            // from ProgressBarExtensions.Maximum instead of the widget default.
            return new GesturesProgressBarAndroidView(this.Context!) { Indeterminate = false, Max = ProgressBarExtensions.Maximum };
        }

        protected override void ConnectHandler(global::Android.Widget.ProgressBar platformView)
        {
            base.ConnectHandler(platformView);
            ((GesturesProgressBarAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public ProgressBarHandler() : base(Mapper)
        {
        }

        class GesturesProgressBarAndroidView : global::Android.Widget.ProgressBar
        {
            public IGestureAwareControl? Element;

            /// <summary>
            /// Passing the ProgressBarStyleHorizontal attribute, with a null attribute set, draws a
            /// horizontal bar instead of the default circular spinner.
            /// </summary>
            public GesturesProgressBarAndroidView(global::Android.Content.Context context) : base(context, null, global::Android.Resource.Attribute.ProgressBarStyleHorizontal)
            {
            }

            public override bool DispatchTouchEvent(MotionEvent? e)
            {
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                return base.DispatchTouchEvent(e);
            }

            public override bool DispatchGenericMotionEvent(MotionEvent? e)
            {
                // Mouse hover and scroll arrive here, not in DispatchTouchEvent.
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                return base.DispatchGenericMotionEvent(e);
            }
        }
    }
}
