// Stand-in for the WebView2 browser control (Microsoft.Web.WebView2, Windows-only Edge runtime) and
// for the WebView2.DevTools.Dom library: only the members the program calls. It drives Debian's
// Chromium (/usr/bin/chromium, headless) through PuppeteerSharp, so pages, scripts, selectors and
// request filters are real; the control itself is a plain panel showing the address it is on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using PuppeteerSharp;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Panel
    {
        readonly Label address = new Label { Dock = DockStyle.Top, Height = 20 };

        public WebView2()
        {
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(address);
        }

        public CoreWebView2 CoreWebView2 { get; private set; }

        public async Task EnsureCoreWebView2Async()
        {
            if (CoreWebView2 != null) return;
            var browser = await Puppeteer.LaunchAsync(new LaunchOptions
            {
                Headless = true,
                ExecutablePath = "/usr/bin/chromium",
                Args = new[] { "--no-sandbox", "--disable-gpu", "--disable-quic", "--disable-background-networking" }
            });
            var page = (await browser.PagesAsync()).FirstOrDefault() ?? await browser.NewPageAsync();
            await page.SetRequestInterceptionAsync(true);
            CoreWebView2 = new CoreWebView2(browser, page);
            CoreWebView2.NavigationCompleted += (s, e) => address.Text = page.Url;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && CoreWebView2 != null) Task.Run(() => CoreWebView2.Browser.CloseAsync()).Wait(5000);
            base.Dispose(disposing);
        }
    }
}

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All }

    public class CoreWebView2
    {
        internal readonly IBrowser Browser;
        internal readonly IPage Page;
        readonly List<Regex> filters = new List<Regex>();

        internal CoreWebView2(IBrowser browser, IPage page)
        {
            Browser = browser;
            Page = page;
            page.Request += OnRequest;
        }

        public CoreWebView2Environment Environment { get; } = new CoreWebView2Environment();
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;

        public async void Navigate(string uri)
        {
            bool ok;
            try
            {
                var response = await Page.GoToAsync(uri);
                ok = response == null || response.Ok;
            }
            catch (Exception) { ok = false; }
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs { IsSuccess = ok });
        }

        // A filter is a URI pattern in which * stands for any text.
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext context)
        {
            filters.Add(new Regex("^" + Regex.Escape(uri).Replace("\\*", ".*") + "$"));
        }

        async void OnRequest(object sender, RequestEventArgs e)
        {
            try
            {
                var args = new CoreWebView2WebResourceRequestedEventArgs { Request = new CoreWebView2WebResourceRequest { Uri = e.Request.Url } };
                if (filters.Any(f => f.IsMatch(e.Request.Url))) WebResourceRequested?.Invoke(this, args);
                var r = args.Response;
                if (r == null) await e.Request.ContinueAsync();
                else await e.Request.RespondAsync(new ResponseData
                {
                    Status = (HttpStatusCode)r.StatusCode,
                    Body = r.Content == null ? "" : new StreamReader(r.Content).ReadToEnd()
                });
            }
            catch (PuppeteerException) { } // the page went elsewhere before the request was answered
        }
    }

    public class CoreWebView2Environment
    {
        /// <summary>
        /// reasonPhrase and headers are dropped here, so the answer carries only the status and
        /// body; WebView2 sends both with the response.
        /// </summary>
        public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers)
        {
            return new CoreWebView2WebResourceResponse { Content = content, StatusCode = statusCode };
        }
    }

    public class CoreWebView2WebResourceResponse
    {
        public Stream Content { get; set; }
        public int StatusCode { get; set; }
    }

    public class CoreWebView2WebResourceRequest
    {
        public string Uri { get; internal set; }
    }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceRequest Request { get; internal set; }
        public CoreWebView2WebResourceResponse Response { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
    }
}

namespace WebView2.DevTools.Dom
{
    public static class DevToolsContextExtensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 core)
        {
            return Task.FromResult(new WebView2DevToolsContext { Page = core.Page });
        }
    }

    public class WebView2DevToolsContext
    {
        internal IPage Page;

        public async Task<HtmlElement> QuerySelectorAsync(string selector)
        {
            var handle = await Page.QuerySelectorAsync(selector);
            return handle == null ? null : new HtmlElement { Handle = handle };
        }
    }

    public class HtmlElement
    {
        internal IElementHandle Handle;

        // As in the library, the element itself is the function's first argument.
        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args)
        {
            return Handle.EvaluateFunctionAsync<T>(script, args.Select(a => a is HtmlElement e ? e.Handle : a).ToArray());
        }

        public Task ClickAsync() => Handle.ClickAsync();
        public Task ScrollIntoViewIfNeededAsync() => Handle.ScrollIntoViewAsync();
    }
}
