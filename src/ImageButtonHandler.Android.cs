/*
 * Makes image buttons use a ShapeableImageView subclass that passes every touch and generic motion
 * event to AndroidGestureHandler before the view's usual dispatch. The handler creates the
 * subclass and, on connect, stores the virtual view in it as an IGestureAwareControl for the
 * gesture code to receive.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public class ImageButtonHandler : Microsoft.Maui.Handlers.ImageButtonHandler
    {
        /// <summary>
        /// Static and shared. It chains the gesture mappings with the stock image button mapper,
        /// and the constructor hands it to the base.
        /// </summary>
        public static new PropertyMapper<IGestureAwareControl, IElementHandler> Mapper = new(HandlerHelper.GesturesMapper, Microsoft.Maui.Handlers.ImageButtonHandler.Mapper);

        protected override Google.Android.Material.ImageView.ShapeableImageView CreatePlatformView()
        {
            return new GesturesImageButtonAndroidView(this.Context!);
        }

        protected override void ConnectHandler(Google.Android.Material.ImageView.ShapeableImageView platformView)
        {
            base.ConnectHandler(platformView);
            ((GesturesImageButtonAndroidView)platformView).Element = (IGestureAwareControl)VirtualView;
        }

        public ImageButtonHandler() : base(Mapper)
        {
        }

        class GesturesImageButtonAndroidView : Google.Android.Material.ImageView.ShapeableImageView
        {
            /// <summary>
            /// Stays null until ConnectHandler; the ! in the overrides does not guard against that.
            /// </summary>
            public IGestureAwareControl? Element;

            public GesturesImageButtonAndroidView(global::Android.Content.Context context) : base(context)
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
