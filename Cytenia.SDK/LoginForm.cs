/*
 * Shows an embedded browser login page and captures the access token the site sets after a sign-in
 * or a session refresh. The constructor checks the site URL, works out which workspace URL to load
 * from the value stored in the registry, builds the browser control and starts the asynchronous
 * browser setup. Once that setup finishes, the response handler watches network traffic. It first
 * learns the workspace when starting from the default site. It then stores the token from a
 * successful session or refresh response and, when needed, saves the workspace URL before closing
 * the form.
 */
using Cytenia.SDK.Helpers;
using Cytenia.SDK.Utils;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

namespace Cytenia.SDK
{
    /// <summary>
    /// Form to authenticate the user, create a new session, and refresh session
    /// </summary>
    internal class LoginForm : Form
    {
        /// <summary>
        /// Set when the registry holds no workspace, or holds one that differs from the requested
        /// non-default URL; it tells the response handler to write baseUrl back to the registry
        /// after a successful login.
        /// </summary>
        readonly bool saveWorkspace;
        /// <summary>
        /// Not read-only, because it can be replaced by the stored workspace in the constructor or
        /// by the workspace discovered from the API response.
        /// </summary>
        private string baseUrl;
        readonly bool clearCache;
        private System.ComponentModel.Container? components;
        private WebView2 webView = null!;

        public LoginForm(string baseUrl, bool clearCache = false)
        {
            this.baseUrl = baseUrl;

            try
            {
                // On an invalid URL the Load handler is attached before throwing, so the form
                // shows the error and then closes itself as soon as it is loaded.
                if (!IsValidSiteURL(baseUrl))
                {
                    Load += LoginForm_Load;
                    throw new CyteniaException("Invalid Site URL");
                }

                this.baseUrl = baseUrl;
                this.clearCache = clearCache;

                string? workspace = (string?)RegistryHelper.GetRegistryKeyValue("Workspace");

                if (workspace == null)
                {
                    saveWorkspace = true;
                }
                else
                {
                    // For the default site URL, the stored workspace is used instead and
                    // saveWorkspace stays false. A different URL equal to the stored one also
                    // leaves nothing to save.
                    if (baseUrl == "https://app.cytenia.com")
                    {
                        this.baseUrl = workspace;
                    }
                    else if (workspace != baseUrl)
                    {
                        saveWorkspace = true;
                    }
                }
                
                InitializeComponent();
                // Not awaited because it is async void; it needs webView from InitializeComponent,
                // so the order of these two calls matters.
                InitializeAsync();

                Security.InitializeEntropy();

                CenterToScreen();
            }
            catch (CyteniaException ex)
            {
                // Known errors show their own message, while all others show a generic message and
                // only their text is logged.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error ocurred when loading the login form.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Instance.SaveLog(ex.Message, EventLogEntryType.Error);
            }
        }

        #region Form

        protected override void Dispose (bool disposing)
        {
            if (disposing && (components is not null))
            {
                components.Dispose ();
            }

            base.Dispose (disposing);
        }

        private void CoreWebView2_FrameNavigationStarting(object? sender, CoreWebView2NavigationStartingEventArgs e)
        {
        }

        private void CoreWebView2_NavigationStarting(object? sender, CoreWebView2NavigationStartingEventArgs e)
        {
        }

        private void CoreWebView2_ServerCertificateErrorDetected(object? sender, CoreWebView2ServerCertificateErrorDetectedEventArgs e)
        {
            MessageBox.Show("Certificate is not valid", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Close();
        }

        /// <summary>
        /// While baseUrl is still the default site, this only tries to learn the workspace. After
        /// baseUrl changes, later responses fall through to the token branch.
        /// </summary>
        private async void CoreWebView2_WebResourceResponseReceived(object? sender, CoreWebView2WebResourceResponseReceivedEventArgs e)
        {
            if (baseUrl == "https://app.cytenia.com")
            {
                //If registry workspace is null, then we need to get selected workspace from cytenia.com
                //Get workspace from API
                string apiEndpointGetWorkspace = "https://api.cytenia.com/v1/workspaces/name/";

                if (e.Request.Uri.StartsWith(apiEndpointGetWorkspace, StringComparison.Ordinal) &&
                    e.Request.Method == HttpMethod.Get.ToString() &&
                    e.Response.StatusCode == (int)HttpStatusCode.OK)
                {
                    // The workspace name is whatever follows the endpoint prefix. For a request
                    // ending in "team", the result is the team subdomain URL. A trailing path or
                    // query string makes the name fail the check below, which leaves baseUrl
                    // unchanged.
                    string workspaceName = e.Request.Uri.Replace(apiEndpointGetWorkspace, "");
                    if (IsValidSiteURL("https://" + workspaceName + ".cytenia.com"))
                    {
                        baseUrl = "https://" + workspaceName + ".cytenia.com";
                    }
                }
            }
            else if (e.Request.Uri.StartsWith(baseUrl + "/auth/session", StringComparison.Ordinal) ||
                e.Request.Uri.StartsWith(baseUrl + "/auth/refresh", StringComparison.Ordinal))
            {
                if (e.Response.StatusCode == (int)HttpStatusCode.OK)
                {
                    try
                    {
                        //Get token
                        IReadOnlyList<CoreWebView2Cookie> cookies = await webView.CoreWebView2.CookieManager.GetCookiesAsync(e.Request.Uri);
                        // SingleOrDefault throws if more than one access_token cookie exists; the
                        // catch below reports that as a failed token retrieval.
                        CoreWebView2Cookie? cookie = cookies.SingleOrDefault(c => c.Name == "access_token");

                        if (cookie != null)
                        {
                            TokenHelper.StoreToken(cookie.Value);

                            if (saveWorkspace)
                            {
                                RegistryHelper.SaveRegistryKeyValue("Workspace", baseUrl);
                            }
                            // Closing here ends the login flow only when a token was found;
                            // otherwise the form stays open so the user can retry.
                            Close();
                        }
                        else
                        {
                            MessageBox.Show("Failed to retrieve token", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Failed to retrieve token", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Logger.Instance.SaveLog(ex.Message, EventLogEntryType.Error);
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            webView = new WebView2();
            ((System.ComponentModel.ISupportInitialize)webView).BeginInit();
            SuspendLayout();
            // 
            // webView
            // 
            webView.AccessibleName = "webView";
            webView.AllowExternalDrop = true;
            webView.CreationProperties = null;
            webView.DefaultBackgroundColor = Color.White;
            webView.Dock = DockStyle.Fill;
            webView.Location = new Point(0, 0);
            webView.Name = "webView";
            webView.Size = new Size(284, 261);
            webView.TabIndex = 3;
            webView.ZoomFactor = 1D;
            // 
            // LoginForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1280, 720);
            Controls.Add(webView);
            MaximizeBox = false;
            Name = "LoginForm";
            ShowIcon = false;
            Text = "Authentication";
            Shown += LoginForm_Shown;
            Resize += LoginForm_Resize;
            ((System.ComponentModel.ISupportInitialize)webView).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region WebView2

        private async void InitializeAsync()
        {
            try
            {
                // Browser profile data is kept in a separate folder under the user's roaming
                // application data.
                string customPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CustomWebView2");
                CoreWebView2Environment env = await CoreWebView2Environment.CreateAsync(userDataFolder: customPath);
                // CoreWebView2 is null until this completes, so setting the source, changing
                // settings and attaching handlers must come after it.
                await webView.EnsureCoreWebView2Async(env);
                webView.Source = new Uri(baseUrl);

                // These settings turn off host objects, web messages, script dialogs, autofill,
                // password saving, dev tools and context menus in the login page.
                webView.CoreWebView2.Settings.AreHostObjectsAllowed = false;
                webView.CoreWebView2.Settings.IsWebMessageEnabled = false;
                webView.CoreWebView2.Settings.AreDefaultScriptDialogsEnabled = false;
                webView.CoreWebView2.Settings.IsGeneralAutofillEnabled = false;
                webView.CoreWebView2.Settings.IsPasswordAutosaveEnabled = false;
                webView.CoreWebView2.Settings.AreDevToolsEnabled = false;
                webView.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;

                webView.CoreWebView2.WebResourceResponseReceived += CoreWebView2_WebResourceResponseReceived;
                webView.CoreWebView2.NavigationStarting += CoreWebView2_NavigationStarting;
                webView.CoreWebView2.FrameNavigationStarting += CoreWebView2_FrameNavigationStarting;
                webView.CoreWebView2.ServerCertificateErrorDetected += CoreWebView2_ServerCertificateErrorDetected;
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error ocurred when loading the login form.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Instance.SaveLog(ex.Message, EventLogEntryType.Error);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Accepts only absolute HTTPS URLs whose host is one label of ASCII letters followed by
        /// the fixed domain in the pattern. For example, "team" passes, while "my-team", "team2" or
        /// a nested subdomain fail.
        /// </summary>
        private static bool IsValidSiteURL(string siteURL)
        {
            // Check if the input URI is well-formed and has a valid scheme (HTTPS)
            if (!Uri.TryCreate(siteURL, UriKind.Absolute, out Uri? uri))
            {
                return false;
            }

            if (uri.Scheme != Uri.UriSchemeHttps)
            {
                return false;
            }

            // Check if the host is a subdomain of cytenia.com using regex
            return Regex.IsMatch(uri.Host, @"^[a-zA-Z]+\.cytenia\.com$");
        }
        #endregion

        #region Event Handlers

        private void LoginForm_Load(object? sender, EventArgs e)
        {
            Close();
        }

        private void LoginForm_Resize(object? sender, EventArgs e)
        {
            // Keeps the browser sized to the form's client area whenever the form is resized.
            webView.Size = ClientSize;
        }

        private void LoginForm_Shown(object? sender, EventArgs e)
        {
            // Centers the form again after it is first displayed.
            CenterToScreen();
        }
        #endregion
    }
}
