// Stand-in for MAUI's Android layer: only the members that the handlers call, so the library
// builds and runs on plain .NET where no Android workload is served.

using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;

using AndroidX.AppCompat.Widget;

namespace Microsoft.Maui
{
    public interface IElement
    {
    }

    public interface IView : IElement
    {
        bool IsEnabled { get; }
    }

    public interface IMauiContext
    {
        Context? Context { get; }
    }

    public class MauiContext : IMauiContext
    {
        /// <summary>
        /// This stub's MauiContext is built from a context alone, while MAUI's also takes a service
        /// provider.
        /// </summary>
        public MauiContext(Context context)
        {
            this.Context = context;
        }

        public Context? Context { get; }
    }

    public interface IElementHandler
    {
        object? PlatformView { get; }

        IElement? VirtualView { get; }

        IMauiContext? MauiContext { get; }

        void SetMauiContext(IMauiContext mauiContext);

        void SetVirtualView(IElement view);

        void UpdateValue(string property);
    }

    public interface IPropertyMapper
    {
        Action<IElementHandler, IElement>? GetProperty(string key);

        IEnumerable<string> GetKeys();
    }

    /// <summary>
    /// Maps property names to the actions that apply them. A key's own action wins, else that of
    /// the first chained mapper holding the key.
    /// </summary>
    public class PropertyMapper<TVirtualView, TViewHandler> : IPropertyMapper
    {
        readonly Dictionary<string, Action<IElementHandler, IElement>> mappings = new();

        readonly IPropertyMapper[] chained;

        public PropertyMapper(params IPropertyMapper[] chained)
        {
            this.chained = chained;
        }

        public Action<TViewHandler, TVirtualView> this[string key]
        {
            set
            {
                this.mappings[key] = (handler, view) => value((TViewHandler)handler, (TVirtualView)view);
            }
        }

        public Action<IElementHandler, IElement>? GetProperty(string key)
        {
            return this.mappings.GetValueOrDefault(key) ?? this.chained.Select(mapper => mapper.GetProperty(key)).FirstOrDefault(action => action != null);
        }

        public IEnumerable<string> GetKeys()
        {
            return this.mappings.Keys.Concat(this.chained.SelectMany(mapper => mapper.GetKeys())).Distinct();
        }
    }
}

namespace Microsoft.Maui.Platform
{
    using Android.Views;

    public static class ProgressBarExtensions
    {
        /// <summary>
        /// The native maximum that a progress from 0 to 1 is scaled to.
        /// </summary>
        public const int Maximum = 10000;
    }

    public static class ContextExtensions
    {
        /// <summary>
        /// This stub divides by the given context's own Density and fails on a null context, while
        /// MAUI reads the display density once, falling back to the application context.
        /// </summary>
        public static double FromPixels(this Context? self, double pixels)
        {
            return pixels / self!.Density;
        }
    }

    public class ContentViewGroup : ViewGroup
    {
        public ContentViewGroup(Context context) : base(context)
        {
        }
    }

    public class LayoutViewGroup : ViewGroup
    {
        public LayoutViewGroup(Context context) : base(context)
        {
        }
    }

    public class MauiPageControl : ViewGroup
    {
        public MauiPageControl(Context context) : base(context)
        {
        }
    }

    public class MauiDatePicker : AppCompatEditText
    {
        public MauiDatePicker(Context context) : base(context)
        {
        }
    }

    public class MauiPicker : AppCompatEditText
    {
        public MauiPicker(Context context) : base(context)
        {
        }
    }

    public class PlatformTouchGraphicsView : View
    {
        public PlatformTouchGraphicsView(Context context) : base(context)
        {
        }
    }
}
