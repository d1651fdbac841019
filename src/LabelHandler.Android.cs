/*
 * Makes labels use an AppCompatTextView subclass that forwards touch and generic motion events to
 * AndroidGestureHandler and then to the normal dispatch. ConnectHandler sets the virtual view on
 * it, so the gesture code gets the label's IGestureAwareControl with each event.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

using AndroidX.AppCompat.Widget;

namespace CALVINEX.Gestures.Handlers
{
    public class LabelHandler : Microsoft.Maui.Handlers.LabelHandler
    {
        /// <summary>
        /// Hides the base Mapper. The constructor passes it to the base so the gesture mappings
        /// join the stock label mapper.
        /// </summary>
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.LabelHandler.Mapper);

        protected override AppCompatTextView CreatePlatformView()
        {
            return new GesturesLabelAndroidView(this.Context!);
        }

        protected override void ConnectHandler(AppCompatTextView platformView)
        {
            base.ConnectHandler(platformView);
            ((GesturesLabelAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public LabelHandler() : base(Mapper)
        {
        }

        class GesturesLabelAndroidView : AndroidX.AppCompat.Widget.AppCompatTextView
        {
            public IGestureAwareControl? Element;

            public GesturesLabelAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

            /// <summary>
            /// The gesture call sees the event no matter what the base dispatch then returns.
            /// </summary>
            public override bool DispatchTouchEvent(MotionEvent? e)
            {
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                return base.DispatchTouchEvent(e);
            }

            /// <summary>
            /// Receives mouse hover and scroll input, which bypass touch dispatch.
            /// </summary>
            public override bool DispatchGenericMotionEvent(MotionEvent? e)
            {
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                return base.DispatchGenericMotionEvent(e);
            }
        }
    }
}
