/*
 * Replaces the graphics view's PlatformTouchGraphicsView with a subclass that forwards every touch
 * and generic motion event to AndroidGestureHandler before the view's own dispatch. Both the
 * gesture code and the base view see each event. ConnectHandler assigns the virtual view so the
 * gesture code knows which control the event belongs to.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public class GraphicsViewHandler : Microsoft.Maui.Handlers.GraphicsViewHandler
    {
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.GraphicsViewHandler.Mapper);

        protected override Microsoft.Maui.Platform.PlatformTouchGraphicsView CreatePlatformView()
        {
            return new GesturesGraphicsViewAndroidView(this.Context!);
        }

        protected override void ConnectHandler(Microsoft.Maui.Platform.PlatformTouchGraphicsView platformView)
        {
            // Runs after base setup. The cast to the subclass holds because CreatePlatformView
            // built it.
            base.ConnectHandler(platformView);
            ((GesturesGraphicsViewAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public GraphicsViewHandler() : base(Mapper)
        {
        }

        class GesturesGraphicsViewAndroidView : Microsoft.Maui.Platform.PlatformTouchGraphicsView
        {
            public IGestureAwareControl? Element;

            public GesturesGraphicsViewAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

            public override bool DispatchTouchEvent(MotionEvent? e)
            {
                // The gesture handler's return value is discarded, and the base result is
                // returned.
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
