/*
 * Wraps the check box's AppCompatCheckBox in a subclass that hands each touch and generic motion
 * event to AndroidGestureHandler, then to the normal dispatch, so the box's own handling still
 * runs. ConnectHandler attaches the virtual view, cast to IGestureAwareControl, to the native
 * view.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

using AndroidX.AppCompat.Widget;

namespace CALVINEX.Gestures.Handlers
{
    public class CheckBoxHandler : Microsoft.Maui.Handlers.CheckBoxHandler
    {
        /// <summary>
        /// Chains the gesture mappings with the stock check box mapper. It is static, so one mapper
        /// serves every handler.
        /// </summary>
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.CheckBoxHandler.Mapper);

        protected override AppCompatCheckBox CreatePlatformView()
        {
            return new GesturesCheckBoxAndroidView(this.Context!);
        }

        protected override void ConnectHandler(AppCompatCheckBox platformView)
        {
            base.ConnectHandler(platformView);
            ((GesturesCheckBoxAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public CheckBoxHandler() : base(Mapper)
        {
        }

        class GesturesCheckBoxAndroidView : AndroidX.AppCompat.Widget.AppCompatCheckBox
        {
            public IGestureAwareControl? Element;

            public GesturesCheckBoxAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

            public override bool DispatchTouchEvent(MotionEvent? e)
            {
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                return base.DispatchTouchEvent(e);
            }

            /// <summary>
            /// Covers non-touch pointer input such as mouse hover and scroll, which Android routes
            /// here rather than through touch dispatch.
            /// </summary>
            public override bool DispatchGenericMotionEvent(MotionEvent? e)
            {
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                return base.DispatchGenericMotionEvent(e);
            }
        }
    }
}
