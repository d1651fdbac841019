/*
 * Replaces the indicator view's MauiPageControl with a subclass that hands every touch and generic
 * motion event to AndroidGestureHandler before normal dispatch. ConnectHandler attaches its
 * virtual view as an IGestureAwareControl.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public class IndicatorViewHandler : Microsoft.Maui.Handlers.IndicatorViewHandler
    {
        /// <summary>
        /// Chains the gesture mappings with the stock indicator view mapper. Being static, the same
        /// mapper serves every instance.
        /// </summary>
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.IndicatorViewHandler.Mapper);

        protected override MauiPageControl CreatePlatformView()
        {
            return new GesturesIndicatorViewAndroidView(this.Context!);
        }

        protected override void ConnectHandler(MauiPageControl platformView)
        {
            base.ConnectHandler(platformView);
            ((GesturesIndicatorViewAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public IndicatorViewHandler() : base(Mapper)
        {
        }

        class GesturesIndicatorViewAndroidView : Microsoft.Maui.Platform.MauiPageControl
        {
            /// <summary>
            /// Null until ConnectHandler assigns it, so events that arrive earlier pass null to the
            /// gesture handler.
            /// </summary>
            public IGestureAwareControl? Element;

            public GesturesIndicatorViewAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

            /// <summary>
            /// The event goes to the gesture code first, then to the base, whose result alone is
            /// returned.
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
