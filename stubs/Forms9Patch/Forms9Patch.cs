// Stands in for Forms9Patch: no system print service or screen here, so printing and PNG output are reported to the console.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Forms9Patch
{
    public enum FailAction { Silent }

    public static class PrintService
    {
        public static Task PrintAsync(string html, string jobName, FailAction failAction)
        {
            Console.WriteLine("Print: " + jobName);
            return Task.CompletedTask;
        }
    }

    public class ToFileResult
    {
        public bool IsError { get; set; }

        public string Result { get; set; }
    }

    public static class ToPngService
    {
        public static Task<ToFileResult> ToPngAsync(WebView webView, string fileName) =>
            Task.FromResult(new ToFileResult { IsError = true, Result = "No screen to render " + fileName });
    }

    public class Toast : IDisposable
    {
        public static Toast Create(string title, string text)
        {
            Console.WriteLine("Toast: " + title + ": " + text);
            return new Toast();
        }

        public void Dispose() { }
    }
}
