/*
 * Substitutes a ContentViewGroup subclass for the content view's native container, so every touch
 * and generic motion event is reported to AndroidGestureHandler before normal dispatch. The view
 * gets its virtual element in ConnectHandler. Property updates use a mapper that chains the
 * gesture mappings with the stock one.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public class ContentViewHandler : Microsoft.Maui.Handlers.ContentViewHandler
    {
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.ContentViewHandler.Mapper);

        protected override Microsoft.Maui.Platform.ContentViewGroup CreatePlatformView()
        {
            return new GesturesContentViewAndroidView(this.Context!);
        }

        protected override void ConnectHandler(Microsoft.Maui.Platform.ContentViewGroup platformView)
        {
            // The base connect runs first. After it, the cast to IGestureAwareControl throws for
            // any virtual view that does not implement that interface.
            base.ConnectHandler(platformView);
            ((GesturesContentViewAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public ContentViewHandler() : base(Mapper)
        {
        }

        class GesturesContentViewAndroidView : Microsoft.Maui.Platform.ContentViewGroup
        {
            public IGestureAwareControl? Element;

            public GesturesContentViewAndroidView(global::Android.Content.Context context) : base(context)
            {
            }

            public override bool DispatchTouchEvent(MotionEvent? e)
            {
                // Because this is a view group, the gesture code gets the event before base
                // dispatch passes it to any child.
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
