// Headless stand-in for the Android host's platform parts: a dispatcher that runs work on the
// host's one thread, handlers that carry the MAUI context and draw nothing, and the context whose
// services answer alerts at the console.
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;

namespace Example;

/// <summary>
/// Runs Dispatch work at once on the calling thread and reports that no dispatch is required, so
/// MAUI code never queues it; only DispatchDelayed uses uiThread.
/// </summary>
sealed class InlineDispatcher(SynchronizationContext uiThread) : IDispatcher
{
    public bool IsDispatchRequired => false;

    public bool Dispatch(Action action)
    {
        action();
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        // Waits off-thread, then posts to uiThread so the action runs alongside the host's other
        // work; true is returned at once, before the action has run.
        Task.Delay(delay).ContinueWith(_ => uiThread.Post(_ => action(), null));
        return true;
    }

    /// <summary>
    /// Anything that asks this dispatcher for a timer gets NotSupportedException.
    /// </summary>
    public IDispatcherTimer CreateTimer() => throw new NotSupportedException("The headless host has no timers.");

    public sealed class Provider(SynchronizationContext uiThread) : IDispatcherProvider
    {
        readonly InlineDispatcher _dispatcher = new(uiThread);

        /// <summary>
        /// The calling thread is not looked at: every thread gets the same dispatcher, built once
        /// per provider.
        /// </summary>
        public IDispatcher? GetForCurrentThread() => _dispatcher;
    }
}

sealed class NullHandler(IMauiContext context) : IViewHandler
{
    /// <summary>
    /// A bare object, so PlatformView is never null though nothing is drawn.
    /// </summary>
    public object? PlatformView { get; } = new();

    public IElement? VirtualView { get; private set; }

    IView? IViewHandler.VirtualView => VirtualView as IView;

    public IMauiContext? MauiContext { get; private set; } = context;

    public bool HasContainer { get; set; }

    public object? ContainerView => null;

    public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;

    public void SetVirtualView(IElement view) => VirtualView = view;

    public void UpdateValue(string property)
    {
    }

    public void Invoke(string command, object? args = null)
    {
    }

    public void DisconnectHandler() => VirtualView = null;

    public Size GetDesiredSize(double widthConstraint, double heightConstraint) => Size.Zero;

    public void PlatformArrange(Rect frame)
    {
    }
}

sealed class HostContext(IServiceProvider appServices, Host host) : IMauiContext, IKeyedServiceProvider
{
    /// <summary>
    /// Returns itself so that keyed lookups made through MauiContext.Services reach GetKeyedService
    /// below.
    /// </summary>
    public IServiceProvider Services => this;

    public IMauiHandlersFactory Handlers => appServices.GetRequiredService<IMauiHandlersFactory>();

    public object? GetService(Type serviceType) => appServices.GetService(serviceType);

    /// <summary>
    /// Only the DisplayAlert key is answered here, with host.Alert; any other key is passed on,
    /// which needs appServices to implement IKeyedServiceProvider or the cast throws.
    /// </summary>
    public object? GetKeyedService(Type serviceType, object? serviceKey) =>
        serviceKey is "Microsoft.Maui.Controls.DisplayAlert"
            ? new Func<Page, AlertArguments, Task<bool>>(host.Alert)
            : ((IKeyedServiceProvider)appServices).GetKeyedService(serviceType, serviceKey);

    public object GetRequiredKeyedService(Type serviceType, object? serviceKey) =>
        GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service {serviceType} keyed {serviceKey}.");
}

sealed class NamedSizes : IFontNamedSizeService
{
    /// <summary>
    /// Every named size is 14, whatever the element type or useOldSizes.
    /// </summary>
    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
}
