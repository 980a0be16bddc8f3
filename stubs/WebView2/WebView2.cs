// Stand-in for Microsoft Edge's WebView2 browser control, whose runtime needs Windows. It has only
// the members the sign-in form uses and does a browser's part with real HTTP: it loads an address
// with GET, follows Location and "Refresh: 0; url=" answers, reports each response, and keeps the
// cookies in the user data folder. With WEBVIEW2_SERVER set (e.g. http://127.0.0.1:8080) every
// request goes to that server, with the page's own host in the Host header.
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2Environment
    {
        internal string UserDataFolder = "";

        public static async Task<CoreWebView2Environment> CreateAsync(string userDataFolder)
        {
            await Task.Yield();
            return new CoreWebView2Environment { UserDataFolder = userDataFolder };
        }
    }

    /// <summary>
    /// These values are only stored and nothing in this stub reads them, unlike WebView2, where
    /// they govern scripts, dialogs, autofill, context menus and dev tools.
    /// </summary>
    public class CoreWebView2Settings
    {
        public bool AreHostObjectsAllowed { get; set; } = true;
        public bool IsWebMessageEnabled { get; set; } = true;
        public bool AreDefaultScriptDialogsEnabled { get; set; } = true;
        public bool IsGeneralAutofillEnabled { get; set; } = true;
        public bool IsPasswordAutosaveEnabled { get; set; }
        public bool AreDevToolsEnabled { get; set; } = true;
        public bool AreDefaultContextMenusEnabled { get; set; } = true;
    }

    public class CoreWebView2Cookie
    {
        public string Name { get; }
        public string Value { get; }

        internal CoreWebView2Cookie(Cookie cookie)
        {
            Name = cookie.Name;
            Value = cookie.Value;
        }
    }

    public class CoreWebView2CookieManager
    {
        private readonly CookieContainer cookies = new CookieContainer();
        private readonly string file;

        // The file holds each Set-Cookie header received, after the address that sent it.
        internal CoreWebView2CookieManager(string userDataFolder)
        {
            Directory.CreateDirectory(userDataFolder);
            file = Path.Combine(userDataFolder, "Cookies");
            if (File.Exists(file))
            {
                foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t')))
                {
                    cookies.SetCookies(new Uri(line[0]), line[1]);
                }
            }
        }

        internal string GetCookieHeader(Uri uri) => cookies.GetCookieHeader(uri);

        internal void SetCookie(Uri uri, string header)
        {
            cookies.SetCookies(uri, header);
            File.AppendAllText(file, uri + "\t" + header + "\n");
        }

        public Task<List<CoreWebView2Cookie>> GetCookiesAsync(string uri)
        {
            return Task.FromResult(cookies.GetCookies(new Uri(uri)).Cast<Cookie>().Select(c => new CoreWebView2Cookie(c)).ToList());
        }
    }

    public class CoreWebView2WebResourceRequest
    {
        public string Uri { get; internal set; } = "";
        public string Method { get; internal set; } = "";
    }

    public class CoreWebView2WebResourceResponseView
    {
        public int StatusCode { get; internal set; }
    }

    public class CoreWebView2WebResourceResponseReceivedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceRequest Request { get; } = new CoreWebView2WebResourceRequest();
        public CoreWebView2WebResourceResponseView Response { get; } = new CoreWebView2WebResourceResponseView();
    }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
    }

    public class CoreWebView2ServerCertificateErrorDetectedEventArgs : EventArgs
    {
    }

    public class CoreWebView2
    {
        private readonly HttpClient client;
        private bool certificateError;

        internal CoreWebView2(CoreWebView2Environment environment)
        {
            CookieManager = new CoreWebView2CookieManager(environment.UserDataFolder);
            HttpClientHandler handler = new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false };
            handler.ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) => !(certificateError = errors != SslPolicyErrors.None);
            client = new HttpClient(handler);
        }

        public CoreWebView2Settings Settings { get; } = new CoreWebView2Settings();
        public CoreWebView2CookieManager CookieManager { get; }

        public event EventHandler<CoreWebView2WebResourceResponseReceivedEventArgs>? WebResourceResponseReceived;
        public event EventHandler<CoreWebView2NavigationStartingEventArgs>? NavigationStarting;
        /// <summary>
        /// This stub never raises this event because it loads no frames; WebView2 raises it for
        /// navigations inside iframes.
        /// </summary>
        public event EventHandler<CoreWebView2NavigationStartingEventArgs>? FrameNavigationStarting;
        public event EventHandler<CoreWebView2ServerCertificateErrorDetectedEventArgs>? ServerCertificateErrorDetected;

        // Runs on the UI thread: it yields first, so that handlers subscribed right after Source
        // was set see every response. Shows the address it ends on, or the error that stopped it.
        internal async void Navigate(Uri uri, Action<string> show)
        {
            await Task.Yield();
            try
            {
                while (true)
                {
                    NavigationStarting?.Invoke(this, new CoreWebView2NavigationStartingEventArgs());
                    string? server = Environment.GetEnvironmentVariable("WEBVIEW2_SERVER");
                    HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, server == null ? uri : new Uri(new Uri(server), uri.PathAndQuery));
                    request.Headers.Host = uri.Authority;
                    request.Headers.TryAddWithoutValidation("Cookie", CookieManager.GetCookieHeader(uri));
                    certificateError = false;
                    HttpResponseMessage response;
                    try
                    {
                        response = await client.SendAsync(request);
                    }
                    catch when (certificateError)
                    {
                        // The args carry no Action, so a handler can't accept the certificate as
                        // it can in WebView2; here the navigation always ends on the error.
                        ServerCertificateErrorDetected?.Invoke(this, new CoreWebView2ServerCertificateErrorDetectedEventArgs());
                        throw;
                    }

                    foreach (string header in response.Headers.TryGetValues("Set-Cookie", out var headers) ? headers : new string[0])
                    {
                        CookieManager.SetCookie(uri, header);
                    }
                    CoreWebView2WebResourceResponseReceivedEventArgs args = new CoreWebView2WebResourceResponseReceivedEventArgs();
                    args.Request.Uri = uri.AbsoluteUri;
                    args.Request.Method = request.Method.Method;
                    args.Response.StatusCode = (int)response.StatusCode;
                    WebResourceResponseReceived?.Invoke(this, args);

                    string? refresh = response.Headers.TryGetValues("Refresh", out var refreshes) ? refreshes.First() : null;
                    if ((int)response.StatusCode / 100 == 3 && response.Headers.Location != null)
                    {
                        uri = new Uri(uri, response.Headers.Location);
                    }
                    else if (refresh != null && refresh.IndexOf("url=", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        // Any delay before "url=" is ignored and the next address loads at once,
                        // while a browser waits that many seconds.
                        uri = new Uri(uri, refresh.Substring(refresh.IndexOf("url=", StringComparison.OrdinalIgnoreCase) + 4));
                    }
                    else
                    {
                        show(uri.AbsoluteUri);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                show(uri.AbsoluteUri + ": " + (ex.InnerException ?? ex).Message);
            }
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    /// <summary>
    /// Shows the address it is on, or the error that stopped it
    /// </summary>
    public class WebView2 : Label, ISupportInitialize
    {
        private Uri? source;

        public CoreWebView2 CoreWebView2 { get; private set; } = null!;
        public bool AllowExternalDrop { get; set; }
        public object? CreationProperties { get; set; }
        public Color DefaultBackgroundColor { get => BackColor; set => BackColor = value; }
        public double ZoomFactor { get; set; } = 1;

        public Uri? Source
        {
            get => source;
            set
            {
                source = value;
                // EnsureCoreWebView2Async must have run first; WebView2 starts initialization by
                // itself when Source is set before that, but here CoreWebView2 is still null.
                CoreWebView2.Navigate(value!, text => Text = text);
            }
        }

        public async Task EnsureCoreWebView2Async(CoreWebView2Environment environment)
        {
            await Task.Yield();
            CoreWebView2 = new CoreWebView2(environment);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
