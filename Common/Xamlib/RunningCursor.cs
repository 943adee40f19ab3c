using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib;

/// <summary>
/// Turns IsRunning on only when the work lasts longer than the delay, and off on Dispose.
/// </summary>
public sealed class RunningCursor : IDisposable
{
    readonly ViewModelBase _viewModel;
    readonly CancellationTokenSource _cancellation = new();

    public RunningCursor(ViewModelBase viewModel, int delayMs)
    {
        _viewModel = viewModel;
        Task.Delay(delayMs, _cancellation.Token).ContinueWith(_ => viewModel.IsRunning = true, _cancellation.Token,
            TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
    }

    public void Dispose()
    {
        _cancellation.Cancel();
        _viewModel.IsRunning = false;
    }
}
