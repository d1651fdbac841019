/*
 * Replaces the border's ContentViewGroup with a subclass that passes each touch and generic motion
 * event to AndroidGestureHandler, then lets normal dispatch continue. ConnectHandler gives the
 * view its virtual element, which the gesture handler receives with every event.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public class BorderHandler : Microsoft.Maui.Handlers.BorderHandler
    {
        /// <summary>
        /// Hides the base Mapper. If it were not passed through the constructor, the gesture
        /// mappings would not apply to this handler.
        /// </summary>
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.BorderHandler.Mapper);

        protected override ContentViewGroup CreatePlatformView()
        {
            return new GesturesBorderAndroidView(this.Context!);
        }

        protected override void ConnectHandler(ContentViewGroup platformView)
        {
            // Runs after base setup. The first cast holds because CreatePlatformView built this
            // subclass; the second throws if the virtual view does not implement
            // IGestureAwareControl.
            base.ConnectHandler(platformView);
            ((GesturesBorderAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public BorderHandler() : base(Mapper)
        {
        }

        class GesturesBorderAndroidView : Microsoft.Maui.Platform.ContentViewGroup
        {
            public IGestureAwareControl? Element;

            public GesturesBorderAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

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
