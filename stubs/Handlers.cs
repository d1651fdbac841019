// Stand-in for MAUI's Android view handlers: the handler life cycle that the app's host runs, and
// the stock handlers that the library derives from, each on its Android platform view.

using Android.Content;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.Widget;

using Google.Android.Material.Button;
using Google.Android.Material.ImageView;

using Microsoft.Maui.Platform;

namespace Microsoft.Maui.Handlers
{
    public abstract class ViewHandler
    {
        /// <summary>
        /// The mappings that every view shares, chained by each stock handler's mapper.
        /// </summary>
        public static IPropertyMapper ViewMapper = new PropertyMapper<IView, IElementHandler>
        {
            [nameof(IView.IsEnabled)] = (handler, view) => ((View)handler.PlatformView!).Enabled = view.IsEnabled,
        };
    }

    public abstract class ViewHandler<TVirtualView, TPlatformView> : ViewHandler, IElementHandler
        where TVirtualView : IView
        where TPlatformView : View
    {
        readonly IPropertyMapper mapper;

        /// <summary>
        /// This stub takes a single mapper, while MAUI's handlers also take a command mapper.
        /// </summary>
        protected ViewHandler(IPropertyMapper mapper)
        {
            this.mapper = mapper;
        }

        public IMauiContext? MauiContext { get; private set; }

        /// <summary>
        /// Without a MauiContext this stub gives null, while MAUI's Context throws.
        /// </summary>
        public Context? Context => this.MauiContext?.Context;

        /// <summary>
        /// Until it is created, this stub's PlatformView reads as null, and the check in
        /// SetVirtualView depends on that; MAUI's throws when it is read then.
        /// </summary>
        public TPlatformView PlatformView { get; private set; } = null!;

        public TVirtualView VirtualView { get; private set; } = default!;

        object? IElementHandler.PlatformView => this.PlatformView;

        IElement? IElementHandler.VirtualView => this.VirtualView;

        protected abstract TPlatformView CreatePlatformView();

        protected virtual void ConnectHandler(TPlatformView platformView)
        {
        }

        public void SetMauiContext(IMauiContext mauiContext)
        {
            this.MauiContext = mauiContext;
        }

        /// <summary>
        /// As MAUI does: the platform view is created and connected once, then every mapped
        /// property is applied.
        /// </summary>
        public void SetVirtualView(IElement view)
        {
            this.VirtualView = (TVirtualView)view;
            if (this.PlatformView == null)
            {
                this.PlatformView = this.CreatePlatformView();
                this.ConnectHandler(this.PlatformView);
            }

            foreach (var key in this.mapper.GetKeys())
            {
                this.UpdateValue(key);
            }
        }

        public void UpdateValue(string property)
        {
            this.mapper.GetProperty(property)?.Invoke(this, this.VirtualView);
        }
    }

    /// <summary>
    /// The stock handlers here are abstract and have only a mapper constructor, unlike MAUI's,
    /// which are concrete and can be built with no arguments.
    /// </summary>
    public abstract class ActivityIndicatorHandler : ViewHandler<IView, ProgressBar>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public ActivityIndicatorHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class BorderHandler : ViewHandler<IView, ContentViewGroup>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public BorderHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class ButtonHandler : ViewHandler<IView, MaterialButton>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public ButtonHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class CheckBoxHandler : ViewHandler<IView, AppCompatCheckBox>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public CheckBoxHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class ContentViewHandler : ViewHandler<IView, ContentViewGroup>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public ContentViewHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class DatePickerHandler : ViewHandler<IView, MauiDatePicker>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public DatePickerHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class EditorHandler : ViewHandler<IView, AppCompatEditText>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public EditorHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class EntryHandler : ViewHandler<IView, AppCompatEditText>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public EntryHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class GraphicsViewHandler : ViewHandler<IView, PlatformTouchGraphicsView>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public GraphicsViewHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class ImageButtonHandler : ViewHandler<IView, ShapeableImageView>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public ImageButtonHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class ImageHandler : ViewHandler<IView, ImageView>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public ImageHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class IndicatorViewHandler : ViewHandler<IView, MauiPageControl>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public IndicatorViewHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class LabelHandler : ViewHandler<IView, AppCompatTextView>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public LabelHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class LayoutHandler : ViewHandler<IView, LayoutViewGroup>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public LayoutHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class PageHandler : ViewHandler<IView, ContentViewGroup>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public PageHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class PickerHandler : ViewHandler<IView, MauiPicker>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public PickerHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }

    public abstract class ProgressBarHandler : ViewHandler<IView, ProgressBar>
    {
        public static IPropertyMapper Mapper = new PropertyMapper<IView, IElementHandler>(ViewMapper);

        public ProgressBarHandler(IPropertyMapper? mapper) : base(mapper ?? Mapper)
        {
        }
    }
}
