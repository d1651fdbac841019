/*
 * Replaces the picker's MauiPicker with a subclass that reports each touch and generic motion
 * event to AndroidGestureHandler, then lets the picker dispatch it as usual. ConnectHandler
 * attaches the virtual view as an IGestureAwareControl, the form the gesture code receives.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public class PickerHandler : Microsoft.Maui.Handlers.PickerHandler
    {
        /// <summary>
        /// Hides the base Mapper. It layers the gesture mappings over the stock picker mapper, and
        /// every instance shares it.
        /// </summary>
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.PickerHandler.Mapper);

        protected override Microsoft.Maui.Platform.MauiPicker CreatePlatformView()
        {
            return new GesturesPickerAndroidView(this.Context!);
        }

        protected override void ConnectHandler(Microsoft.Maui.Platform.MauiPicker platformView)
        {
            base.ConnectHandler(platformView);
            ((GesturesPickerAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public PickerHandler() : base(Mapper)
        {
        }

        class GesturesPickerAndroidView : Microsoft.Maui.Platform.MauiPicker
        {
            public IGestureAwareControl? Element;

            public GesturesPickerAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

            public override bool DispatchTouchEvent(MotionEvent? e)
            {
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                // The gesture call cannot consume the event, because the base result is returned
                // regardless.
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
