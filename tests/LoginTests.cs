/*
 * Runs end-to-end sign-in tests against WorkspaceServer, started under mono on a free port with
 * the workspaces acme and beta. The constructor clears the Software\Cytenia registry key and the
 * CustomWebView2 profile folder, then points WEBVIEW2_SERVER at the server, so every page the
 * sign-in loads goes there. Each test calls Authentication.Login through the Login helper, which
 * closes windows from a timer. The test then checks the registry values Token and Workspace, or
 * the request lines the server printed. Tests run one at a time because they share that key, that
 * folder and the process-wide environment variable.
 */
using Microsoft.Win32;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cytenia.SDK.Tests
{
    /// <summary>
    /// Signs in through Authentication.Login against the stand-in workspace server, which serves
    /// acme and beta, and reads what the sign-in left in the registry.
    /// </summary>
    public class LoginTests : IDisposable
    {
        private readonly List<Process> servers = new List<Process>();
        private readonly ConcurrentQueue<string> requests = new ConcurrentQueue<string>();

        public LoginTests()
        {
            // Removing the whole key clears Token, Entropy and Workspace, so each test signs in as
            // if for the first time; false means a missing key is no error.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Cytenia", false);
            string profile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CustomWebView2");
            if (Directory.Exists(profile))
            {
                // The profile holds the Cookies file, so a refresh_token left by an earlier test
                // would send the server to /auth/refresh instead of /auth/session.
                Directory.Delete(profile, true);
            }
            int port = FreePort();
            // acme comes first, so it is the workspace the app.cytenia.com page redirects to.
            Process server = Start("mono", $"WorkspaceServer.exe {port} acme beta");
            // The server prints one line per request, such as "GET acme.cytenia.com/auth/refresh
            // 200", which the tests search.
            server.OutputDataReceived += (sender, e) => requests.Enqueue(e.Data);
            server.BeginOutputReadLine();
            WaitForPort(port);
            // This is set only after the port accepts connections, so no sign-in starts before the
            // server listens.
            Environment.SetEnvironmentVariable("WEBVIEW2_SERVER", $"http://127.0.0.1:{port}");
        }

        public void Dispose()
        {
            servers.ForEach(server => server.Kill());
        }

        [Fact]
        public void SignInStoresTokenAndRemembersWorkspace()
        {
            Login("https://acme.cytenia.com");

            // Both tokens the server issues are Guids in "N" format, which is 32 hex digits.
            Assert.Equal(32, StoredToken()?.Length);
            Assert.Equal("https://acme.cytenia.com", Value("Workspace"));
        }

        [Fact]
        public void SignInFromAppAddressFindsWorkspaceThroughLookup()
        {
            Login("https://app.cytenia.com");

            Assert.NotNull(StoredToken());
            Assert.Equal("https://acme.cytenia.com", Value("Workspace"));
        }

        [Fact]
        public void SecondSignInRefreshesSession()
        {
            Login("https://acme.cytenia.com");
            string? first = StoredToken();
            // The Cookies file now holds refresh_token, so acme's "/" redirects to /auth/refresh,
            // which issues a new access_token only.
            Login("https://acme.cytenia.com");

            Assert.NotEqual(first, StoredToken());
            Assert.NotNull(StoredToken());
            // The output lines arrive asynchronously, so this polls for up to 5 seconds rather
            // than checking once.
            Assert.True(SpinWait.SpinUntil(() => requests.Contains("GET acme.cytenia.com/auth/refresh 200"), 5000));
        }

        [Fact]
        public void AppAddressWithRememberedWorkspaceGoesStraightThere()
        {
            // A remembered workspace should be used without loading the app or api hosts at all.
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Cytenia", "Workspace", "https://beta.cytenia.com");

            Login("https://app.cytenia.com");

            Assert.NotNull(StoredToken());
            Assert.Equal("https://beta.cytenia.com", Value("Workspace"));
            Assert.DoesNotContain(requests, r => r.Contains("app.cytenia.com") || r.Contains("api.cytenia.com"));
        }

        [Theory]
        [InlineData("http://acme.cytenia.com")]
        [InlineData("https://acme.example.com")]
        public void InvalidAddressStoresNothing(string siteUrl)
        {
            // These cover an address over http and a host outside cytenia.com.
            Login(siteUrl);

            Assert.Null(Value("Token"));
            Assert.Null(Value("Workspace"));
            // The server logs each request it gets, so no GET line shows the form never navigated.
            Assert.DoesNotContain(requests, r => r.StartsWith("GET"));
        }

        [Fact]
        public void CertificateErrorStoresNothingAndClosesForm()
        {
            // A TLS server whose self-signed certificate doesn't validate.
            int port = FreePort();
            // This starts a TLS server whose certificate is freshly made and self-signed, so the
            // handshake fails validation.
            Start("bash", $"-c \"cd $(mktemp -d) && openssl req -x509 -newkey rsa:2048 -nodes -subj /CN=localhost -keyout key.pem -out cert.pem 2>/dev/null && exec openssl s_server -quiet -accept {port} -cert cert.pem -key key.pem\"");
            WaitForPort(port);
            Environment.SetEnvironmentVariable("WEBVIEW2_SERVER", $"https://127.0.0.1:{port}");

            Stopwatch watch = Stopwatch.StartNew();
            Login("https://acme.cytenia.com");

            // 20 seconds is below Login's 30-second deadline, so passing shows the form closed by
            // itself rather than by the timer.
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20));
            Assert.Null(Value("Token"));
        }

        [Fact]
        public void UnexpectedErrorIsLogged()
        {
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cytenia", "Cytenia.log");
            File.Delete(log);
            // Here Workspace is a DWORD rather than a string; the 3-second deadline closes the
            // form if the sign-in waits.
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Cytenia", "Workspace", 1);

            // Logger writes "{time} {type} {message}", so an EventLogEntryType.Error entry
            // contains " Error ".
            Login("https://acme.cytenia.com", 3);

            Assert.Contains(" Error ", File.ReadAllText(log));
            Assert.Null(Value("Token"));
        }

        [Fact]
        public void UnusableBrowserProfileIsLogged()
        {
            string profile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CustomWebView2");
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cytenia", "Cytenia.log");
            File.Delete(log);
            // A file at the profile path means the profile folder can't be created there.
            File.WriteAllText(profile, "");

            Login("https://acme.cytenia.com", 5);
            // The file must go, since the constructor's Directory.Exists is false for a file and
            // would leave it for later tests.
            File.Delete(profile);

            Assert.Contains(" Error ", File.ReadAllText(log));
        }

        /// <summary>
        /// Closes each message box the sign-in shows, and any window still open after the seconds given.
        /// </summary>
        private static void Login(string siteUrl, int seconds = 30)
        {
            DateTime deadline = DateTime.Now.AddSeconds(seconds);
            // A WinForms Timer ticks on the message loop that ShowDialog runs, so Tick fires while
            // Authentication.Login is blocked, every 200 ms.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200, Enabled = true })
            {
                timer.Tick += (sender, e) =>
                {
                    // The list is copied first, since closing a form changes Application.OpenForms
                    // during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.Text == "Error" || DateTime.Now > deadline)
                        {
                            form.Close();
                        }
                    }
                };
                Authentication.Login(siteUrl);
            }
        }

        private static object? Value(string name)
        {
            return Registry.GetValue(@"HKEY_CURRENT_USER\Software\Cytenia", name, null);
        }

        private static string? StoredToken()
        {
            // This decrypts with the stored Entropy for the current user, matching
            // TokenHelper.StoreToken; it gives null when Token is absent or not binary.
            return Value("Token") is byte[] token
                ? Encoding.UTF8.GetString(ProtectedData.Unprotect(token, (byte[])Value("Entropy")!, DataProtectionScope.CurrentUser))
                : null;
        }

        private Process Start(string fileName, string arguments)
        {
            // Redirecting standard output is required for BeginOutputReadLine and
            // OutputDataReceived.
            Process process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            servers.Add(process);
            return process;
        }

        private static int FreePort()
        {
            // Binding port 0 lets the system pick an unused port, which is read and then released
            // for the server to take.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void WaitForPort(int port)
        {
            // This tries up to 100 times, 100 ms apart (about 10 seconds); if the port never
            // opens, it returns silently.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
