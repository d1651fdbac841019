/*
 * Gives pages a ContentViewGroup subclass that passes every touch and generic motion event to
 * AndroidGestureHandler ahead of normal dispatch, so page-level gestures see input before it
 * reaches the page's children. ConnectHandler stores the page, cast to IGestureAwareControl, on
 * the native view.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public class PageHandler : Microsoft.Maui.Handlers.PageHandler
    {
        /// <summary>
        /// Static mapper that chains the gesture mappings with the stock page mapper; the
        /// constructor passes it to the base.
        /// </summary>
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.PageHandler.Mapper);

        protected override Microsoft.Maui.Platform.ContentViewGroup CreatePlatformView()
        {
            return new GesturesPageAndroidView(this.Context!);
        }

        protected override void ConnectHandler(Microsoft.Maui.Platform.ContentViewGroup platformView)
        {
            base.ConnectHandler(platformView);
            ((GesturesPageAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public PageHandler() : base(Mapper)
        {
        }

        class GesturesPageAndroidView : Microsoft.Maui.Platform.ContentViewGroup
        {
            /// <summary>
            /// Unset until ConnectHandler. The ! in the overrides does not check for null.
            /// </summary>
            public IGestureAwareControl? Element;

            public GesturesPageAndroidView(global::Android.Content.Context context) : base(context)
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
