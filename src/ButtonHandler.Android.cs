/*
 * Gives buttons a MaterialButton subclass that forwards touch and generic motion events to
 * AndroidGestureHandler ahead of the button's usual handling, so both the gesture code and the
 * button see each event. The handler creates the view and, on connect, stores the virtual view in
 * it for the gesture code.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public class ButtonHandler : Microsoft.Maui.Handlers.ButtonHandler
    {
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.ButtonHandler.Mapper);

        protected override Google.Android.Material.Button.MaterialButton CreatePlatformView()
        {
            return new GesturesButtonAndroidView(this.Context!);
        }

        protected override void ConnectHandler(Google.Android.Material.Button.MaterialButton platformView)
        {
            base.ConnectHandler(platformView);
            ((GesturesButtonAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public ButtonHandler() : base(Mapper)
        {
        }

        class GesturesButtonAndroidView : Google.Android.Material.Button.MaterialButton
        {
            /// <summary>
            /// Stays null until ConnectHandler assigns it. The ! in the dispatch overrides does not
            /// check, so an event that arrives earlier passes null on.
            /// </summary>
            public IGestureAwareControl? Element;

            public GesturesButtonAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

            public override bool DispatchTouchEvent(MotionEvent? e)
            {
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                // Returns the base result, so the gesture call never consumes the event by itself.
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
