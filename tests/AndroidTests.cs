using System;
using System.Diagnostics;
using System.IO;
using Android.Runtime;
using Xunit;
using ZenbeRia.Android;

namespace ZenbeRia.Tests
{
    [Collection("site")]
    public class AndroidTests
    {
        public AndroidTests(Site site)
        {
            Screen.ForgetSavedSignIn();
        }

        [Fact]
        public void ApplicationRegistersPushShownInFocusAsANotificationWithBothHandlers()
        {
            var output = Screen.Output(new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate);

            Assert.Equal("OneSignal: push registered for YOUR_ONESIGNAL_APP_ID, in focus: Notification, on received, on opened" + Environment.NewLine, output);
        }

        [Fact]
        public void PhoneRunSignsInMovesAlongTheBarGoesBackOnTheWebAndExits()
        {
            var phone = Process.Start(new ProcessStartInfo("dotnet", new[] { "run", "--project", Path.Combine(AppContext.BaseDirectory, "../../../../stubs/Phone") })
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // Sign in, blog icon, web back with no history, a link, web back, exit, home icon.
            phone.StandardInput.Write("tap 1\ntype 1 alice\ntype 2 secret\ntap 3\ntap 3\ntap 1\nopen https://www.shop-blog.example/page/2/\ntap 1\ntap 2\ntap 3\n");
            // Closing stdin makes the phone's ReadLine return null after the last command, which
            // ends its loop even if that command leaves the app running.
            phone.StandardInput.Close();
            // The output is read to the end before WaitForExit, so a full output pipe cannot stall
            // the child process.
            var output = phone.StandardOutput.ReadToEnd();

            Assert.True(phone.WaitForExit(60000));
            Assert.Contains("== Login", output);
            Assert.Contains("web https://www.barbiere.example/wor/home/\n== Desc", output);
            Assert.EndsWith("web https://www.shop-blog.example/category/blog/\nweb https://www.shop-blog.example/page/2/\nweb https://www.shop-blog.example/category/blog/\n", output);
        }
    }
}
