using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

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
