// Stand-in for the Android part of Xamarin.Forms (Xamarin.Forms.Platform.Android), which needs
// Xamarin.Android: Forms.Init sets up what the shared Xamarin.Forms code asks of its platform,
// with no renderer behind it.
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            // Only platform services and a resource provider are set up here. The activity and
            // bundle are ignored, unlike the real Init, which builds Android renderers around the
            // activity.
            Device.PlatformServices = new AndroidPlatformServices(SynchronizationContext.Current);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            // The real Android provider fills this dictionary with the built-in styles. Here it
            // stays empty.
            return new ResourceDictionary();
        }
    }

    class AndroidPlatformServices : IPlatformServices
    {
        // Android's sizes in sp, in the order of NamedSize: Default, Micro, Small, Medium, Large,
        // Body, Header, Title, Subtitle, Caption.
        static readonly double[] namedSizes = { 14, 10, 14, 17, 22, 16, 96, 24, 16, 12 };
        readonly SynchronizationContext mainThread;

        public AndroidPlatformServices(SynchronizationContext mainThread)
        {
            this.mainThread = mainThread;
        }

        public bool IsInvokeRequired => mainThread != null && SynchronizationContext.Current != mainThread;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action)
        {
            if (mainThread == null)
                action();
            else
                mainThread.Post(_ => action(), null);
        }

        public Ticker CreateTicker() => throw new NotSupportedException("No animations without a screen.");

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => namedSizes[(int)size];

        public Color GetNamedColor(string name) => Color.Default;

        public Task<System.IO.Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException("No browser on this phone.");

        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();

        /// <summary>
        /// Every view measures as zero here, where a real renderer measures its native control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        // What LoadApplication got: the phone stand-in shows it, where a real activity renders it.
        public Application FormsApplication { get; private set; }

        protected void LoadApplication(Application application)
        {
            FormsApplication = application;
        }
    }
}
