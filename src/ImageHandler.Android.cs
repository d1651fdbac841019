/*
 * Gives images an ImageView subclass that reports each touch and generic motion event to
 * AndroidGestureHandler, then runs the normal dispatch. ConnectHandler attaches the virtual view,
 * cast to IGestureAwareControl, which the gesture code receives with each event.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public class ImageHandler : Microsoft.Maui.Handlers.ImageHandler
    {
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.ImageHandler.Mapper);

        protected override global::Android.Widget.ImageView CreatePlatformView()
        {
            return new GesturesImageAndroidView(this.Context!);
        }

        protected override void ConnectHandler(global::Android.Widget.ImageView platformView)
        {
            // Base connect runs first. The cast to IGestureAwareControl throws if the virtual view
            // does not implement it.
            base.ConnectHandler(platformView);
            ((GesturesImageAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public ImageHandler() : base(Mapper)
        {
        }

        class GesturesImageAndroidView : global::Android.Widget.ImageView
        {
            public IGestureAwareControl? Element;

            public GesturesImageAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

            public override bool DispatchTouchEvent(MotionEvent? e)
            {
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                // Returning the base result leaves the ImageView's own handling in charge of the
                // outcome.
                return base.DispatchTouchEvent(e);
            }

            public override bool DispatchGenericMotionEvent(MotionEvent? e)
            {
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                // Handles hover and scroll from a mouse, which Android sends here instead of to
                // touch dispatch.
                return base.DispatchGenericMotionEvent(e);
            }
        }
    }
}
