/*
 * Makes the editor's AppCompatEditText a subclass that hands each touch and generic motion event
 * to AndroidGestureHandler before the text field's own dispatch, which still runs. The virtual
 * view is attached as an IGestureAwareControl once ConnectHandler has run.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

using AndroidX.AppCompat.Widget;

namespace CALVINEX.Gestures.Handlers
{
    public class EditorHandler : Microsoft.Maui.Handlers.EditorHandler
    {
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.EditorHandler.Mapper);

        protected override AppCompatEditText CreatePlatformView()
        {
            return new GesturesEditorAndroidView(this.Context!);
        }

        protected override void ConnectHandler(AppCompatEditText platformView)
        {
            base.ConnectHandler(platformView);
            ((GesturesEditorAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        /// <summary>
        /// Passing the chained Mapper to the base makes the gesture mappings part of this handler's
        /// property updates.
        /// </summary>
        public EditorHandler() : base(Mapper)
        {
        }

        class GesturesEditorAndroidView : AndroidX.AppCompat.Widget.AppCompatEditText
        {
            public IGestureAwareControl? Element;

            public GesturesEditorAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

            public override bool DispatchTouchEvent(MotionEvent? e)
            {
                CALVINEX.Gestures.Android.AndroidGestureHandler.HandleMotionEvent(this.Element!, this, e!);

                // The base result is returned unchanged, so the gesture call cannot claim the
                // event.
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
