// Stand-in for an Android phone, run under Mono (Xamarin.Android's runtime). It starts the Android
// head as Android does, then is the screen and the finger for the app that the launcher activity
// loaded: it prints the page on top whenever that changes, and takes one command a line,
//   tap N | type N [text] | back | open ADDRESS | quit
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Runtime;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Phone
{
    static class Program
    {
        static readonly Looper looper = new Looper();
        static readonly List<View> usable = new List<View>();
        static readonly Dictionary<WebView, Stack<string>> webHistory = new Dictionary<WebView, Stack<string>>();
        static Xamarin.Forms.Application app;
        static Page shown;

        static void Main()
        {
            SynchronizationContext.SetSynchronizationContext(looper);
            MessagingCenter.Subscribe<Page, AlertArguments>(looper, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine($"!! {alert.Title}: {alert.Message} [{alert.Cancel}]");
                // Every alert is answered with false at once, as if cancel were tapped, where a
                // phone waits for the user's choice.
                alert.SetResult(false);
            });
            // Android finds both classes through the manifest that these attributes make.
            var head = typeof(ZenbeRia.Android.MainApplication).Assembly.GetTypes();
            var application = head.Single(type => type.IsDefined(typeof(ApplicationAttribute)));
            var launcher = head.Single(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (FormsAppCompatActivity)Activator.CreateInstance(launcher);
            looper.Run(() =>
            {
                ((Android.App.Application)Activator.CreateInstance(application, IntPtr.Zero, JniHandleOwnership.DoNotTransfer)).OnCreate();
                typeof(Activity).GetMethod("OnCreate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(activity, new object[] { null });
            });
            app = activity.FormsApplication;
            Show();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Trim().Split(new[] { ' ' }, 3);
                var view = words.Length > 1 && int.TryParse(words[1], out var n) && n >= 1 && n <= usable.Count ? usable[n - 1] : null;
                var navigation = app.MainPage.Navigation;
                switch (words[0])
                {
                    case "tap" when view is Button button:
                        looper.Run(((IButtonController)button).SendClicked);
                        break;
                    case "tap" when view != null && !(view is Entry):
                        looper.Run(() => view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view));
                        break;
                    case "type" when view is Entry entry:
                        // Typing sets Text directly, off the looper, with none of the Focused or
                        // Unfocused events that a tap on a real Entry raises.
                        entry.Text = words.Length > 2 ? words[2] : "";
                        break;
                    case "back" when navigation.ModalStack.Count > 0:
                        looper.Run(async () => await navigation.PopModalAsync());
                        break;
                    case "back" when navigation.NavigationStack.Count > 1:
                        looper.Run(async () => await navigation.PopAsync());
                        break;
                    case "back":
                    case "quit":
                        return;
                    case "open" when words.Length > 1 && Views(shown).OfType<WebView>().FirstOrDefault() is WebView web:
                        // Open only records the address. Nothing is loaded and no Navigating or
                        // Navigated event is raised, unlike a phone's WebView, which loads the
                        // page.
                        History(web).Push(words[1]);
                        ((IWebViewController)web).CanGoBack = true;
                        Console.WriteLine("web " + words[1]);
                        break;
                    default:
                        Console.WriteLine("?? no such command here: " + line);
                        break;
                }
                Show();
            }
        }

        // Like a renderer, it enables a page that comes on top and sends it Appearing.
        static void Show()
        {
            var top = app.MainPage.Navigation.ModalStack.LastOrDefault() ?? (app.MainPage as NavigationPage)?.CurrentPage ?? app.MainPage;
            if (top == shown)
                return;
            shown = top;
            looper.Run(() =>
            {
                top.IsPlatformEnabled = true;
                top.SendAppearing();
            });
            usable.Clear();
            Console.WriteLine("== " + top.GetType().Name);
            Print(top);
            Show();
        }

        static void Print(Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                if (child is Entry entry)
                    Console.WriteLine($"[{Use(entry)}] {entry.Placeholder}: " + (entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text));
                else if (child is Button button)
                    Console.WriteLine($"[{Use(button)}] ({button.Text})");
                else if (child is View view && view.GestureRecognizers.Any())
                    Console.WriteLine($"[{Use(view)}] " + new[] { view }.Concat(Views(view)).Select(Describe).First(text => text != null));
                else
                {
                    var text = Describe(child);
                    if (text != null)
                        Console.WriteLine(text);
                    Print(child);
                }
            }
        }

        static int Use(View view)
        {
            usable.Add(view);
            return usable.Count;
        }

        static string Describe(Element element)
        {
            if (element is WebView web)
                return "web " + History(web).Peek();
            return element is Label label ? label.Text : ((element as Image)?.Source as FileImageSource)?.File;
        }

        static IEnumerable<Element> Views(Element element)
        {
            return ((IElementController)element).LogicalChildren.SelectMany(child => new[] { child }.Concat(Views(child)));
        }

        // The addresses that a WebView has shown, the current one on top.
        static Stack<string> History(WebView web)
        {
            if (!webHistory.TryGetValue(web, out var history))
            {
                webHistory[web] = history = new Stack<string>();
                history.Push(((UrlWebViewSource)web.Source).Url);
                ((IWebViewController)web).GoBackRequested += (sender, e) =>
                {
                    history.Pop();
                    ((IWebViewController)web).CanGoBack = history.Count > 1;
                    Console.WriteLine("web " + history.Peek());
                };
            }
            return history;
        }
    }

    // The phone's main thread: runs what is posted to it in turn, and goes on until the work that
    // a command started, async handlers and what they await included, is over.
    sealed class Looper : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        int operations;

        public override SynchronizationContext CreateCopy() => this;

        public override void Post(SendOrPostCallback callback, object state) => queue.Add(() => callback(state));

        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        public void Run(Action command)
        {
            command();
            // Android's main looper waits for messages forever. Run instead returns once no
            // operation is pending and the queue is empty, checking the queue every 100 ms.
            while (Volatile.Read(ref operations) > 0 || queue.Count > 0)
                if (queue.TryTake(out var work, 100))
                    work();
        }
    }
}
