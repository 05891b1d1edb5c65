using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ZenbeRia.Tests
{
    // What the tests see and touch of a page, as a finger on the phone would.
    static class Screen
    {
        [ModuleInitializer]
        internal static void StartPlatform()
        {
            // Preferences and SecureStorage are kept apart from the user's own.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("zenberia-tests").FullName);
            Forms.Init(null, null);
        }

        public static IEnumerable<Element> Views(Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                yield return child;
                foreach (var inner in Views(child))
                    yield return inner;
            }
        }

        public static void Press(Page page, string text)
        {
            ((IButtonController)Views(page).OfType<Button>().Single(b => b.Text == text)).SendClicked();
        }

        // Taps the view whose tap gesture holds the label of that text or the image of that file.
        public static void Tap(Page page, string labelOrImage)
        {
            var view = Views(page).OfType<View>().Single(v => v.GestureRecognizers.Any()
                && new[] { v }.Concat(Views(v)).Any(e => (e as Label)?.Text == labelOrImage
                    || ((e as Image)?.Source as FileImageSource)?.File == labelOrImage));
            ((TapGestureRecognizer)view.GestureRecognizers[0]).SendTapped(view);
        }

        public static void ForgetSavedSignIn()
        {
            var folder = Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "Xamarin.Essentials");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        // The title of the next alert that a page shows; the alert is then dismissed.
        public static Task<string> NextAlert()
        {
            var title = new TaskCompletionSource<string>();
            var subscriber = new object();
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, alert) =>
            {
                MessagingCenter.Unsubscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName);
                title.TrySetResult(alert.Title);
                alert.SetResult(false);
            });
            return title.Task;
        }

        public static string Output(Action action)
        {
            var previous = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(previous);
            }
            return output.ToString();
        }
    }
}
