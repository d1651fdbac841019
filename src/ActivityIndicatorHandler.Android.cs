/*
 * Makes the activity indicator's Android ProgressBar report every touch and generic motion event
 * to AndroidGestureHandler before the widget's own dispatch runs. The event goes along with the
 * virtual view, cast to IGestureAwareControl. The handler builds the subclass, then links it to
 * its virtual view when the handler connects.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public class ActivityIndicatorHandler : Microsoft.Maui.Handlers.ActivityIndicatorHandler
    {
        /// <summary>
        /// Static, so all instances share it. It chains the gesture mappings with the stock mapper,
        /// and the constructor hands it to the base class.
        /// </summary>
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.ActivityIndicatorHandler.Mapper);

        protected override global::Android.Widget.ProgressBar CreatePlatformView()
        {
            return new GesturesActivityIndicatorAndroidView(this.Context!);
        }

        protected override void ConnectHandler(global::Android.Widget.ProgressBar platformView)
        {
            base.ConnectHandler(platformView);
            ((GesturesActivityIndicatorAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public ActivityIndicatorHandler() : base(Mapper)
        {
        }

        class GesturesActivityIndicatorAndroidView : global::Android.Widget.ProgressBar
        {
            public IGestureAwareControl? Element;

            public GesturesActivityIndicatorAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

            public override bool DispatchTouchEvent(MotionEvent? e)
            {
                // The gesture handler's result is ignored. The base dispatch still runs, and its
                // result alone is returned.
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                return base.DispatchTouchEvent(e);
            }

            public override bool DispatchGenericMotionEvent(MotionEvent? e)
            {
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                return base.DispatchGenericMotionEvent(e);
            }
        }
    }
}
