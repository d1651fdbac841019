using Microsoft.Maui;

using Android.Views;

namespace CALVINEX.Gestures.Handlers
{
    public static class HandlerHelper
    {
        /// <summary>
        /// Gesture mappings that every handler puts before the stock ones.
        /// </summary>
        public static PropertyMapper<IGestureAwareControl, IElementHandler> GesturesMapper = new()
        {
            [nameof(IGestureAwareControl.DownCommand)] = MapTouchCommand,
            [nameof(IGestureAwareControl.UpCommand)] = MapTouchCommand,
            [nameof(IGestureAwareControl.TappedCommand)] = MapTouchCommand,
        };

        /// <summary>
        /// On Android a view that does not take the down event never gets the rest of that touch,
        /// so a view with a touch command is made clickable. It is never made unclickable, since
        /// buttons are clickable already.
        /// </summary>
        static void MapTouchCommand(IElementHandler handler, IGestureAwareControl control)
        {
            if (control.DownCommand != null || control.UpCommand != null || control.TappedCommand != null)
            {
                ((View)handler.PlatformView!).Clickable = true;
            }
        }
    }
}
