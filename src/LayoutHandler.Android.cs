/*
 * Swaps the layout's LayoutViewGroup for a subclass that reports each touch and generic motion
 * event to AndroidGestureHandler before base dispatch passes it on to child views. The virtual
 * view, attached in ConnectHandler as an IGestureAwareControl, identifies the layout to the
 * gesture code.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public class LayoutHandler : Microsoft.Maui.Handlers.LayoutHandler
    {
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.LayoutHandler.Mapper);

        protected override Microsoft.Maui.Platform.LayoutViewGroup CreatePlatformView()
        {
            return new GesturesLayoutAndroidView(this.Context!);
        }

        protected override void ConnectHandler(Microsoft.Maui.Platform.LayoutViewGroup platformView)
        {
            // Runs after base setup. The cast throws for a virtual view that does not implement
            // IGestureAwareControl.
            base.ConnectHandler(platformView);
            ((GesturesLayoutAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public LayoutHandler() : base(Mapper)
        {
        }

        class GesturesLayoutAndroidView : Microsoft.Maui.Platform.LayoutViewGroup
        {
            public IGestureAwareControl? Element;

            public GesturesLayoutAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

            /// <summary>
            /// As a view group's dispatch, this sees events meant for children before they do.
            /// </summary>
            public override bool DispatchTouchEvent(MotionEvent? e)
            {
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
