// Stand-in for the workspace site and its API, which can't be had here. It tells the hosts
// app.cytenia.com, api.cytenia.com and <workspace>.cytenia.com apart by the Host header.
// Usage: WorkspaceServer <port> <workspace>...
using System.Net;

HttpListener listener = new HttpListener();
listener.Prefixes.Add($"http://*:{args[0]}/");
listener.Start();
string[] workspaces = args.Skip(1).ToArray();
HashSet<string> refreshTokens = new HashSet<string>();
Console.WriteLine($"Listening on port {args[0]} for {string.Join(", ", workspaces)}");

while (true)
{
    HttpListenerContext context = listener.GetContext();
    HttpListenerResponse response = context.Response;
    string host = context.Request.UserHostName.Split(':')[0];
    string path = context.Request.Url.AbsolutePath;
    string? refreshToken = context.Request.Cookies["refresh_token"]?.Value;
    bool issued = refreshToken != null && refreshTokens.Contains(refreshToken);
    const string lookup = "/v1/workspaces/name/";

    if (host == "app.cytenia.com" && path == "/")
    {
        // Stands for the user choosing their workspace on this page.
        response.Redirect("https://api.cytenia.com" + lookup + workspaces[0]);
    }
    else if (host == "api.cytenia.com" && path.StartsWith(lookup) && workspaces.Contains(path.Substring(lookup.Length)))
    {
        response.AddHeader("Refresh", $"0; url=https://{path.Substring(lookup.Length)}.cytenia.com");
    }
    else if (!workspaces.Any(w => host == w + ".cytenia.com"))
    {
        response.StatusCode = 404;
    }
    else if (path == "/")
    {
        response.Redirect(issued ? "/auth/refresh" : "/auth/session");
    }
    else if (path == "/auth/session")
    {
        refreshToken = Guid.NewGuid().ToString("N");
        refreshTokens.Add(refreshToken);
        response.AppendHeader("Set-Cookie", $"access_token={Guid.NewGuid():N}; Path=/");
        response.AppendHeader("Set-Cookie", $"refresh_token={refreshToken}; Path=/");
    }
    else if (path == "/auth/refresh" && issued)
    {
        response.AppendHeader("Set-Cookie", $"access_token={Guid.NewGuid():N}; Path=/");
    }
    else
    {
        response.StatusCode = path == "/auth/refresh" ? 401 : 404;
    }

    Console.WriteLine($"{context.Request.HttpMethod} {host}{path} {response.StatusCode}");
    response.Close();
}
