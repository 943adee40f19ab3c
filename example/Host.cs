// Headless stand-in for the Android host (see README): it starts the app exactly as Android would,
// shows the current page as text and delivers what a user does on a screen. Alerts are asked at
// the console. Everything runs on one thread, as on a device's main thread.
using System.Collections;
using System.Collections.Concurrent;
using System.Diagnostics;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;
using RentaRio;

namespace Example;

/// <summary>
/// Every interaction goes through OnUiThread, which installs the private UiThread context and then
/// pumps posted work until the app settles. The constructor, Do and Render all rely on that.
/// </summary>
public sealed class Host
{
    readonly TextReader _input;
    readonly TextWriter _output;
    readonly HostContext _context;
    /// <summary>
    /// Queue of work the app posts back, such as continuations after an await; only OnUiThread
    /// drains it.
    /// </summary>
    readonly UiThread _uiThread = new();
    /// <summary>
    /// Tracks HTTP requests still in flight so that pumping also waits for server replies.
    /// </summary>
    readonly HttpCalls _httpCalls = new();

    public Host(TextReader input, TextWriter output)
    {
        _input = input;
        _output = output;
        // Subscribing to all listeners lets HttpCalls attach to HttpClient's listener once it
        // appears.
        DiagnosticListener.AllListeners.Subscribe(_httpCalls);
        // Sets the dispatcher provider MAUI uses, built over the same UiThread context.
        DispatcherProvider.SetCurrent(new InlineDispatcher.Provider(_uiThread));
        DependencyService.RegisterSingleton<IFontNamedSizeService>(new NamedSizes());
        // Builds the app through MauiProgram and keeps its service provider for later lookups.
        var mauiApp = MauiProgram.CreateMauiApp();
        Services = mauiApp.Services;
        _context = new HostContext(Services, this);
        // Start-up runs inside OnUiThread so that work posted while the window and first page are
        // created is pumped before the constructor returns.
        OnUiThread(() =>
        {
            var app = (Application)Services.GetRequiredService<IApplication>();
            app.Handler = new NullHandler(_context);
            var window = (Window)((IApplication)app).CreateWindow(new ActivationState(_context));
            window.Handler = new NullHandler(_context);
            window.Page!.Handler = new NullHandler(_context);
            ((IShellContentController)Shell.Current.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent();
            ((IWindow)window).Created();
            ((IWindow)window).Activated();
        });
    }

    public IServiceProvider Services { get; }

    /// <summary>
    /// Read from Shell.Current each time, so after a navigation it is the newly shown page.
    /// </summary>
    public Page Page => Shell.Current.CurrentPage;

    /// <summary>
    /// Shows the page, then runs each command read until "quit" or the end of the input.
    /// </summary>
    public void Run()
    {
        // The first screen is printed before any input is read.
        _output.WriteLine(Render());
        // A blank line still goes to Do, which prints the usage text. 'quit' with spaces around it
        // also stops the loop.
        while (_input.ReadLine() is { } line && line.Trim() != "quit")
        {
            Do(line);
            _output.WriteLine(Render());
        }
    }

    /// <summary>
    /// type N text | tap Text | pick N | refresh | back; returns once the app is idle again.
    /// </summary>
    public void Do(string command)
    {
        // Split into at most three parts so the text of 'type N text' may contain spaces: 'type 2
        // 12 boxes' gives 'type', '2' and '12 boxes'.
        var words = command.Trim().Split(' ', 3);
        OnUiThread(() =>
        {
            try
            {
                // The trimmed line is passed as well, because 'tap' takes everything after its
                // first four characters as the button text.
                Command(words, command.Trim());
            }
            catch (SystemException ex)
            {
                // A bad number, an out-of-range index, a missing word or a missing view throws a
                // system exception, which is printed instead of ending the run.
                _output.WriteLine($"? {ex.Message}");
            }
        });
    }

    void Command(string[] words, string command)
    {
        switch (words[0])
        {
            case "type":
                // Inputs are numbered from 1 in the order Render lists them. 'type 1' with no text
                // clears the first input.
                Views<InputView>().ElementAt(int.Parse(words[1]) - 1).Text = words.Length > 2 ? words[2] : string.Empty;
                break;
            case "tap":
                // Dropping 'tap ' keeps the rest whole, so 'tap Sign in' looks for the text 'Sign
                // in'.
                Tap(command[4..].Trim());
                break;
            case "pick":
                var list = Views<CollectionView>().First();
                // Clearing the selection first means picking the row that is already selected
                // still raises a selection change. Rows count from 1.
                list.SelectedItem = null;
                list.SelectedItem = ((IEnumerable)list.ItemsSource).Cast<object>().ElementAt(int.Parse(words[1]) - 1);
                break;
            case "refresh":
                // Setting IsRefreshing on the first visible RefreshView acts like a
                // pull-to-refresh.
                Views<RefreshView>().First().IsRefreshing = true;
                break;
            case "back":
                // The task is not awaited; OnUiThread pumps the posted work that completes the
                // navigation.
                _ = Shell.Current.GoToAsync("..");
                break;
            default:
                _output.WriteLine("? type N text | tap Text | pick N | refresh | back | quit");
                break;
        }
    }

    void Tap(string text)
    {
        // Buttons are matched by their text first, then image buttons by their image file name,
        // then toolbar items by their text. The first match wins.
        if (Views<Button>().FirstOrDefault(b => b.Text == text) is { } button)
        {
            ((IButton)button).Clicked();
        }
        else if (Views<ImageButton>().FirstOrDefault(b => (b.Source as FileImageSource)?.File == text) is { } imageButton)
        {
            ((IButton)imageButton).Clicked();
        }
        else if (Page.ToolbarItems.FirstOrDefault(t => t.Text == text) is IMenuElement toolbarItem)
        {
            toolbarItem.Clicked();
        }
        else
        {
            // Nothing is tapped when no element matches the text.
            _output.WriteLine($"? nothing to tap called '{text}'");
        }
    }

    /// <summary>
    /// The page as text: title, labels, numbered entries, buttons, toolbar items, numbered rows.
    /// </summary>
    public string Render()
    {
        var text = new StringWriter();
        OnUiThread(() =>
        {
            // The header shows the page title and its class, as in '== Title (PageType)'.
            text.WriteLine($"== {Page.Title} ({Page.GetType().Name})");
            // Counts inputs in visual order so the numbers match what 'type N' expects.
            var entry = 0;
            foreach (var view in Views<View>())
            {
                switch (view)
                {
                    // Labels whose text is blank are left out.
                    case Label label when !string.IsNullOrWhiteSpace(label.FormattedText?.ToString() ?? label.Text):
                        text.WriteLine($"  {label.FormattedText?.ToString() ?? label.Text}");
                        break;
                    case InputView input:
                        // The placeholder comes from an Entry or a SearchBar; any other input view
                        // shows none.
                        text.WriteLine($"  [{++entry}] {(input as Entry)?.Placeholder ?? (input as SearchBar)?.Placeholder}: {input.Text}");
                        break;
                    case Button button:
                        text.WriteLine($"  <{button.Text}>");
                        break;
                    case ImageButton imageButton:
                        text.WriteLine($"  <{(imageButton.Source as FileImageSource)?.File}>");
                        break;
                    case CollectionView list:
                        var row = 0;
                        // A list without an ItemsSource shows no rows.
                        foreach (var item in (IEnumerable?)list.ItemsSource ?? Array.Empty<object>())
                        {
                            // A row joins the item's property values with ' | ', leaving out
                            // nulls, GUIDs, booleans and values that print as empty text.
                            text.WriteLine($"  {++row}. {string.Join(" | ", item.GetType().GetProperties().Select(p => p.GetValue(item))
                                .Where(v => v is not null and not Guid and not bool && v.ToString() != string.Empty))}");
                        }

                        break;
                }
            }

            foreach (var item in Page.ToolbarItems)
            {
                text.WriteLine($"  <{item.Text}> (toolbar)");
            }
        });
        // Trailing whitespace is trimmed so that the text ends at its last line.
        return text.ToString().TrimEnd();
    }

    /// <summary>
    /// The page's visible views, the title view included, in the order of the visual tree.
    /// </summary>
    IEnumerable<T> Views<T>() => Visible(Page).OfType<T>();

    /// <summary>
    /// Walks depth-first, each parent before its children. A hidden VisualElement is skipped along
    /// with its whole subtree, while elements that are not VisualElements are always walked.
    /// </summary>
    static IEnumerable<IVisualTreeElement> Visible(IVisualTreeElement element)
    {
        foreach (var child in element.GetVisualChildren())
        {
            if (child is VisualElement { IsVisible: false })
            {
                continue;
            }

            yield return child;
            foreach (var descendant in Visible(child))
            {
                yield return descendant;
            }
        }
    }

    /// <summary>
    /// Runs the action on the UI thread, then pumps the app's work until no call is out and
    /// nothing is queued, as a user waits for the screen to settle.
    /// </summary>
    public void OnUiThread(Action action)
    {
        // The previous context is restored in the finally block, so an exception still leaves the
        // caller's context as it was.
        var previous = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(_uiThread);
        try
        {
            // Continuations of awaits started by the action are posted to _uiThread and run in the
            // loop below.
            action();
            var quiet = 0;
            var deadline = DateTime.UtcNow.AddSeconds(30);
            // The app counts as settled after three 20 ms waits in a row that find no work and no
            // HTTP call out, about 60 ms of quiet. Any work run or open request resets the count.
            // The 30-second deadline ends the loop if the app never settles.
            while (quiet < 3 && DateTime.UtcNow < deadline)
            {
                quiet = _uiThread.RunOne(TimeSpan.FromMilliseconds(20)) || _httpCalls.Running > 0 ? 0 : quiet + 1;
            }

            // A page shown by the action that has no handler yet gets a NullHandler built over the
            // host context.
            if (Page.Handler == null)
            {
                Page.Handler = new NullHandler(_context);
            }
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previous);
        }
    }

    /// <summary>
    /// An alert: its title, message and buttons; the next input line answers it.
    /// </summary>
    internal Task<bool> Alert(Page page, AlertArguments alert)
    {
        // Printed as '! Title: Message [Accept] [Cancel]', followed by the answer that was read.
        _output.WriteLine($"! {alert.Title}: {alert.Message} [{alert.Accept}] [{alert.Cancel}]");
        var answer = _input.ReadLine()?.Trim();
        _output.WriteLine($"> {answer}");
        // Only an answer equal to the accept text returns true. For example, with [Yes] [No],
        // 'Yes' gives true, while 'yes', 'No' or the end of the input gives false, as does any
        // answer to an alert with no accept text.
        return Task.FromResult(alert.Accept != null && answer == alert.Accept);
    }

    /// <summary>
    /// Single-threaded synchronization context: Post queues work for RunOne, and Send runs it at
    /// once on the caller.
    /// </summary>
    sealed class UiThread : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback Callback, object? State)> _queue = new();

        /// <summary>
        /// The blocking queue lets work be posted from other threads while only the pumping thread
        /// runs it.
        /// </summary>
        public override void Post(SendOrPostCallback d, object? state) => _queue.Add((d, state));

        public override void Send(SendOrPostCallback d, object? state) => d(state);

        /// <summary>
        /// Runs at most one queued item, waiting up to the timeout, and reports whether anything
        /// ran.
        /// </summary>
        public bool RunOne(TimeSpan timeout)
        {
            if (!_queue.TryTake(out var work, timeout))
            {
                return false;
            }

            work.Callback(work.State);
            return true;
        }
    }

    /// <summary>
    /// Counts the HTTP calls still out, from HttpClient's diagnostic events.
    /// </summary>
    sealed class HttpCalls : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object?>>
    {
        /// <summary>
        /// Changed with Interlocked because request events can arrive on other threads.
        /// </summary>
        int _running;

        public int Running => Volatile.Read(ref _running);

        public void OnNext(DiagnosticListener listener)
        {
            // Only HttpClient's diagnostic listener is followed; all others are ignored.
            if (listener.Name == "HttpHandlerDiagnosticListener")
            {
                listener.Subscribe(this);
            }
        }

        public void OnNext(KeyValuePair<string, object?> value)
        {
            // Each Start adds one and each Stop removes one, so Running is the number of requests
            // in flight.
            if (value.Key == "System.Net.Http.HttpRequestOut.Start")
            {
                Interlocked.Increment(ref _running);
            }
            else if (value.Key == "System.Net.Http.HttpRequestOut.Stop")
            {
                Interlocked.Decrement(ref _running);
            }
        }

        /// <summary>
        /// Nothing needs doing when a listener completes or fails.
        /// </summary>
        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }
    }
}
