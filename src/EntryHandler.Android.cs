/*
 * Swaps the entry's AppCompatEditText for a subclass that reports each touch and generic motion
 * event to AndroidGestureHandler, then lets the text field process it. ConnectHandler links the
 * subclass to the virtual view, cast to IGestureAwareControl, and that view is passed along with
 * every event.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

using AndroidX.AppCompat.Widget;

namespace CALVINEX.Gestures.Handlers
{
    public class EntryHandler : Microsoft.Maui.Handlers.EntryHandler
    {
        /// <summary>
        /// Hides the base Mapper. The new one layers the gesture mappings onto the stock entry
        /// mapper, and all instances share it.
        /// </summary>
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.EntryHandler.Mapper);

        protected override AppCompatEditText CreatePlatformView()
        {
            return new GesturesEntryAndroidView(this.Context!);
        }

        protected override void ConnectHandler(AppCompatEditText platformView)
        {
            base.ConnectHandler(platformView);
            ((GesturesEntryAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public EntryHandler() : base(Mapper)
        {
        }

        class GesturesEntryAndroidView : AndroidX.AppCompat.Widget.AppCompatEditText
        {
            public IGestureAwareControl? Element;

            public GesturesEntryAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

            public override bool DispatchTouchEvent(MotionEvent? e)
            {
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                return base.DispatchTouchEvent(e);
            }

            public override bool DispatchGenericMotionEvent(MotionEvent? e)
            {
                // Generic motion events carry mouse hover and scroll input, which never reaches
                // DispatchTouchEvent.
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                return base.DispatchGenericMotionEvent(e);
            }
        }
    }
}
