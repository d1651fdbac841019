// Stand-in for the Android host: only the members that the handlers and the recognizer call, so
// the library builds and runs on plain .NET where no Android workload is served.

namespace Android
{
    public static class Resource
    {
        public static class Attribute
        {
            public const int ProgressBarStyleHorizontal = 16842872;
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
    }
}

namespace Android.Content
{
    /// <summary>
    /// Stand-in for an Android context, carrying the screen density that pixels are divided by.
    /// </summary>
    public class Context
    {
        public float Density { get; set; } = 1;
    }
}

namespace Android.Views
{
    using Android.Content;

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        HoverMove = 7,
        HoverEnter = 9,
        HoverExit = 10,
    }

    public enum MetaKeyStates
    {
        None = 0,
    }

    /// <summary>
    /// Stand-in for a touch or pointer event at a position in pixels.
    /// </summary>
    public class MotionEvent
    {
        float x;
        float y;

        public MotionEventActions ActionMasked { get; private set; }

        public float GetX()
        {
            return this.x;
        }

        public float GetY()
        {
            return this.y;
        }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
        {
            return new MotionEvent { ActionMasked = action, x = x, y = y };
        }
    }

    /// <summary>
    /// Stand-in for an Android view. A view takes a touch only when it is clickable.
    /// </summary>
    public class View
    {
        public View(Context context)
        {
            this.Context = context;
        }

        public Context Context { get; }

        public bool Clickable { get; set; }

        public bool Enabled { get; set; } = true;

        public virtual bool DispatchTouchEvent(MotionEvent? e)
        {
            return this.Clickable;
        }

        public virtual bool DispatchGenericMotionEvent(MotionEvent? e)
        {
            return false;
        }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context)
        {
        }
    }
}

namespace Android.Widget
{
    using Android.Content;
    using Android.Views;

    /// <summary>
    /// Stand-in for an Android progress bar. The default style is a spinner that shows no
    /// progress; the horizontal style is a bar that shows progress out of Max.
    /// </summary>
    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
            this.Indeterminate = true;
        }

        public ProgressBar(Context context, Android.Util.IAttributeSet? attrs, int defStyleAttr) : base(context)
        {
            this.Indeterminate = defStyleAttr != Resource.Attribute.ProgressBarStyleHorizontal;
        }

        public bool Indeterminate { get; set; }

        public int Max { get; set; } = 100;
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    using Android.Content;
    using Android.Views;

    public class AppCompatCheckBox : View
    {
        public AppCompatCheckBox(Context context) : base(context)
        {
            this.Clickable = true;
        }
    }

    public class AppCompatEditText : View
    {
        public AppCompatEditText(Context context) : base(context)
        {
            this.Clickable = true;
        }
    }

    public class AppCompatTextView : View
    {
        public AppCompatTextView(Context context) : base(context)
        {
        }
    }
}

namespace Google.Android.Material.Button
{
    using global::Android.Content;
    using global::Android.Views;

    public class MaterialButton : View
    {
        public MaterialButton(Context context) : base(context)
        {
            this.Clickable = true;
        }
    }
}

namespace Google.Android.Material.ImageView
{
    using global::Android.Content;

    public class ShapeableImageView : global::Android.Widget.ImageView
    {
        public ShapeableImageView(Context context) : base(context)
        {
            this.Clickable = true;
        }
    }
}
