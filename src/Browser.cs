/*
 * Wraps a WebView2 control for page loads and request blocking, and adds DOM lookups that turn
 * failures into null. NavigateAndWaitAsync and InitFilterUrl both use CoreWebView2, so the core
 * must exist before either is called. FindElementSafe catches a failing selector query, optionally
 * logs it through App.Debug and returns null. WaitElementSafe repeats that lookup until an element
 * appears or the time runs out.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public class Browser
    {
        public Browser(Microsoft.Web.WebView2.WinForms.WebView2 webView)
        {
            WebView = webView;
        }

        public Microsoft.Web.WebView2.WinForms.WebView2 WebView { get; }

        public async Task NavigateAndWaitAsync(string url, int timeoutMs)
        {
            var done = new TaskCompletionSource<bool>();
            // TrySetResult does not throw if the event fires again, so only the first completion
            // while subscribed counts.
            EventHandler<CoreWebView2NavigationCompletedEventArgs> completed = (s, e) => done.TrySetResult(e.IsSuccess);
            WebView.CoreWebView2.NavigationCompleted += completed;
            try
            {
                WebView.CoreWebView2.Navigate(url);
                // Returns on whichever finishes first; neither a timeout nor a failed navigation
                // is reported, since the result of done is never read.
                await Task.WhenAny(done.Task, Task.Delay(timeoutMs));
            }
            finally
            {
                // Without this, each call would leave a handler attached for every later
                // navigation.
                WebView.CoreWebView2.NavigationCompleted -= completed;
            }
        }

        // Answers 403 to every request of the context whose address matches one of the filters.
        public void InitFilterUrl(string[] filters, CoreWebView2WebResourceContext context)
        {
            // Blank lines are dropped because an empty pattern matches every address and would
            // block everything.
            var patterns = filters.Select(x => x.Trim()).Where(x => x != "").ToArray();
            var core = WebView.CoreWebView2;
            // The "*" filter sends every request of the context to the handler below, which
            // applies the patterns itself.
            core.AddWebResourceRequestedFilter("*", context);
            core.WebResourceRequested += (s, e) =>
            {
                // Patterns are unanchored, so "ads" blocks any address that contains it anywhere.
                if (patterns.Any(x => Regex.IsMatch(e.Request.Uri, x)))
                    e.Response = core.Environment.CreateWebResourceResponse(null, 403, "Forbidden", "");
            };
        }
    }

    public static class DriverExtensions
    {
        public static async Task<HtmlElement> FindElementSafe(this WebView2DevToolsContext driver, string selector, bool logError)
        {
            try
            {
                return await driver.QuerySelectorAsync(selector);
            }
            catch (Exception ex)
            {
                if (logError) App.Debug(selector + ": " + ex.Message, "Error");
                return null;
            }
        }

        public static async Task<HtmlElement> WaitElementSafe(this WebView2DevToolsContext driver, string selector, bool logError, int timeoutMs)
        {
            // One lookup runs at once, then one every 250 ms until the deadline; a timeout of 0 or
            // less allows only the first attempt.
            var until = DateTime.Now.AddMilliseconds(timeoutMs);
            var element = await driver.FindElementSafe(selector, logError);
            while (element == null && DateTime.Now < until)
            {
                await Task.Delay(250);
                element = await driver.FindElementSafe(selector, logError);
            }
            return element;
        }
    }
}
