// Stand-in for the parts of Mono.Android (Xamarin.Android's binding of the Android SDK) that the
// Android head uses. There is no Java side: stubs/Phone creates and starts these objects.
namespace Android.Content
{
    public class Context
    {
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}
