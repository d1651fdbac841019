/*
 * Gives the date picker a MauiDatePicker subclass that reports each touch and generic motion event
 * to AndroidGestureHandler, then dispatches it as usual. ConnectHandler stores the virtual view on
 * the native view for the gesture code.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public class DatePickerHandler : Microsoft.Maui.Handlers.DatePickerHandler
    {
        /// <summary>
        /// Static mapper that chains the gesture mappings with the stock date picker mapper; the
        /// constructor passes it to the base.
        /// </summary>
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.DatePickerHandler.Mapper);

        protected override MauiDatePicker CreatePlatformView()
        {
            return new GesturesDatePickerAndroidView(this.Context!);
        }

        protected override void ConnectHandler(MauiDatePicker platformView)
        {
            base.ConnectHandler(platformView);
            ((GesturesDatePickerAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public DatePickerHandler() : base(Mapper)
        {
        }

        class GesturesDatePickerAndroidView : MauiDatePicker
        {
            public IGestureAwareControl? Element;

            public GesturesDatePickerAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

            /// <summary>
            /// Element may still be null if an event arrives before ConnectHandler. The ! only
            /// silences the compiler.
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
