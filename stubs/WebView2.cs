// Stand-in for the WebView2 browser control, which needs Windows. It runs no script: it loads
// file: and http: addresses with WebClient, and ExecuteScriptAsync answers the loaded page's
// markup as a JSON string, whatever the script, as WebView2 answers document.documentElement.outerHTML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All }
    public enum CoreWebView2WebErrorStatus { Unknown, CannotConnect }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
        public CoreWebView2WebErrorStatus WebErrorStatus { get; internal set; }
    }

    public class CoreWebView2WebResourceResponse { }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceResponse Response { get; set; }
    }

    public class CoreWebView2Environment
    {
        public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers)
        {
            return new CoreWebView2WebResourceResponse();
        }
    }

    public class CoreWebView2
    {
        readonly List<Regex> filters = new List<Regex>();
        string html = "";

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;
        public CoreWebView2Environment Environment { get; } = new CoreWebView2Environment();

        /// <summary>uri is a pattern in which * matches any run of characters.</summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext context)
        {
            filters.Add(new Regex("^" + Regex.Escape(uri).Replace(@"\*", ".*") + "$"));
        }

        /// <summary>Loads uri and raises NavigationCompleted after this call returns, on the caller's thread.</summary>
        public async void Navigate(string uri)
        {
            await Task.Yield();
            var done = new CoreWebView2NavigationCompletedEventArgs();
            var request = new CoreWebView2WebResourceRequestedEventArgs();
            if (filters.Any(f => f.IsMatch(uri))) WebResourceRequested?.Invoke(this, request);
            html = "";
            try
            {
                if (request.Response == null)
                    using (var web = new WebClient { Encoding = Encoding.UTF8 })
                        html = await web.DownloadStringTaskAsync(uri);
                done.IsSuccess = request.Response == null;
            }
            catch (Exception)
            {
                done.WebErrorStatus = CoreWebView2WebErrorStatus.CannotConnect;
            }
            NavigationCompleted?.Invoke(this, done);
        }

        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            return Task.FromResult(JsonConvert.SerializeObject(html));
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        public CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async()
        {
            CoreWebView2 = CoreWebView2 ?? new CoreWebView2();
            return Task.CompletedTask;
        }
    }
}
