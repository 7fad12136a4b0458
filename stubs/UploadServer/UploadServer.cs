// Stands in for the outside servers the program talks to: Google's sign-in and the YouTube hosts,
// Facebook's REST, login and Graph hosts, the panorama gallery, the update check (which offers the
// version set by update=X.Y when it is newer than the program's), the news feed (items whose
// description holds the news strip's <text>) and the activation server (which always refuses).
// An HttpListener on 127.0.0.1 that takes the uploads, keeps what it received in Received, and
// answers in the shapes the program parses; the program reaches it through its appSettings key OutsideHosts.
// Run: mono UploadServer.exe [port] [email=password ...] [update=X.Y]   (port 8765 by default)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace UploadServer
{
    /// <summary>
    /// One upload or post the server kept: its path, its fields and the file it carried. A YouTube
    /// upload's Atom entry gives the fields title, description, keywords, category, developertags
    /// and private.
    /// </summary>
    public class Received
    {
        public string Path, FileName, ContentType;
        public byte[] File;
        public readonly Dictionary<string, string> Fields = new Dictionary<string, string>();

        public string Field(string name)
        {
            string value;
            return Fields.TryGetValue(name, out value) ? value : null;
        }
    }

    public class StandInServer : IDisposable
    {
        static readonly string[][] categories = {
            new[] { "Film", "Film & Animation" }, new[] { "Autos", "Autos & Vehicles" }, new[] { "Music", "Music" },
            new[] { "Animals", "Pets & Animals" }, new[] { "Sports", "Sports" }, new[] { "Travel", "Travel & Events" },
            new[] { "People", "People & Blogs" }, new[] { "Comedy", "Comedy" }, new[] { "Entertainment", "Entertainment" },
            new[] { "News", "News & Politics" }, new[] { "Howto", "Howto & Style" }, new[] { "Education", "Education" },
            new[] { "Tech", "Science & Technology" }, new[] { "Nonprofit", "Nonprofits & Activism" } };
        /// <summary>The news feed's items: title, and the text the news strip shows.</summary>
        static readonly string[][] news = {
            new[] { "Welcome to vReveal", "Enhance your videos." }, new[] { "Share your videos", "Upload the enhanced videos to YouTube or Facebook." } };

        /// <summary>Accounts accepted by the Google and Facebook sign-in: email, password.</summary>
        public readonly Dictionary<string, string> Accounts = new Dictionary<string, string>();
        public readonly List<Received> Received = new List<Received>();
        /// <summary>The version the update check offers (argument update=3.2); null offers none.</summary>
        public Version LatestVersion;

        readonly HttpListener listener = new HttpListener();
        // Tokens, session keys and access tokens, with the account each stands for ("" while an
        // auth token is not signed in).
        readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        readonly List<string> ids = new List<string>();

        public StandInServer(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Handle(context));
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            using (var server = new StandInServer(port))
            {
                foreach (string account in args.Skip(1))
                    if (account.StartsWith("update="))
                        server.LatestVersion = new Version(account.Substring(7));
                    else
                        server.Accounts[account.Split('=')[0]] = account.Substring(account.IndexOf('=') + 1);
                Console.WriteLine("Outside hosts stand-in on http://127.0.0.1:" + port + "/ (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                Received r = Read(context.Request);
                byte[] reply = Encoding.UTF8.GetBytes(Answer(context.Request, r, response));
                response.ContentType = reply.Length > 0 && reply[0] == '<' ? "text/xml; charset=utf-8" : "text/plain; charset=utf-8";
                response.ContentLength64 = reply.Length;
                response.OutputStream.Write(reply, 0, reply.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine(context.Request.Url.AbsolutePath + ": " + e.Message);
                response.StatusCode = 500;
            }
            response.Close();
        }

        string Answer(HttpListenerRequest request, Received r, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath, user;
            switch (path)
            {
                case "/accounts/ClientLogin":
                    // YouTube's sign-in takes the account's email or its YouTube user name
                    string email;
                    lock (Accounts)
                        email = Accounts.Keys.FirstOrDefault(a => a.Split('@')[0] == r.Field("Email")) ?? r.Field("Email");
                    if (!SignedIn(email, r.Field("Passwd")))
                        return Refuse(response, 403, "Error=BadAuthentication\n");
                    string auth = NewToken(email);
                    return "SID=" + auth + "\nLSID=" + auth + "\nAuth=" + auth + "\n";
                case "/schemas/2007/categories.cat":
                    return "<?xml version='1.0' encoding='UTF-8'?><app:categories xmlns:app='http://www.w3.org/2007/app' xmlns:atom='http://www.w3.org/2005/Atom'"
                        + " xmlns:yt='http://gdata.youtube.com/schemas/2007' fixed='yes' scheme='http://gdata.youtube.com/schemas/2007/categories.cat'>"
                        + string.Concat(categories.Select(c => "<atom:category term='" + c[0] + "' label='" + SecurityElement.Escape(c[1]) + "'><yt:assignable/></atom:category>"))
                        + "<atom:category term='Movies' label='Movies'><yt:deprecated/></atom:category></app:categories>";
                case "/feeds/api/users/default":
                    if ((user = GoogleUser(request)) == null)
                        return Refuse(response, 401, "Token invalid");
                    return "<entry xmlns='http://www.w3.org/2005/Atom' xmlns:yt='http://gdata.youtube.com/schemas/2007'><yt:username>"
                        + SecurityElement.Escape(user.Split('@')[0]) + "</yt:username></entry>";
                case "/feeds/api/users/default/uploads":
                    if (GoogleUser(request) == null)
                        return Refuse(response, 401, "Token invalid");
                    response.StatusCode = 201;
                    return "<entry xmlns='http://www.w3.org/2005/Atom'><id>video" + Keep(r) + "</id></entry>";
                case "/restserver.php":
                    return Rest(r);
                case "/login.php":
                    bool accepted;
                    lock (tokens)
                        if (accepted = SignedIn(r.Field("email"), r.Field("pass")) && tokens.ContainsKey(r.Field("auth_token") ?? ""))
                            tokens[r.Field("auth_token")] = r.Field("email");
                    response.StatusCode = 302;
                    response.RedirectLocation = (accepted ? "/desktopapp.php?" : "/login.php?error=1&") + "auth_token=" + r.Field("auth_token");
                    return "";
                case "/me":
                    if ((user = FacebookUser(r)) == null)
                        return Refuse(response, 400, "{\"error_code\":190,\"error_msg\":\"Invalid OAuth access token.\"}");
                    if (r.Field("fields") == "video_upload_limits")
                        return "{\"video_upload_limits\":{\"length\":1200,\"size\":1073741824},\"id\":\"" + Id(user) + "\"}";
                    // The name is the part of the email before '@', not a real display name as
                    // Facebook would give, and the id comes from Id below.
                    return "{\"name\":\"" + user.Split('@')[0] + "\",\"id\":\"" + Id(user) + "\",\"email\":\"" + user + "\"}";
                case "/me/videos":
                case "/me/photos":
                case "/me/links":
                    if (FacebookUser(r) == null)
                        return Refuse(response, 400, "{\"error_code\":190,\"error_msg\":\"Invalid OAuth access token.\"}");
                    return "{\"id\":\"" + Keep(r) + "\"}";
                case "/p/":
                    return "http://" + request.Url.Authority + "/p/" + Keep(r);
                case "/feed/v3/feed.xml":
                case "/feed/v3p/feed.xml":
                    return "<?xml version='1.0' encoding='UTF-8'?><rss version='2.0'><channel><title>vReveal news</title><link>http://" + request.Url.Authority + "/</link>"
                        + string.Concat(news.Select(n => "<item><title>" + n[0] + "</title><link>http://" + request.Url.Authority + "/</link><description><![CDATA[<text>"
                        + n[1] + "</text>]]></description></item>")) + "</channel></rss>";
            }
            if (path.StartsWith("/chk/"))
                return Update(path.Substring(5), request.Url.Authority);
            if (path.StartsWith("/v3c/"))
                return "This license key could not be activated.";
            return Refuse(response, 404, "");
        }

        /// <summary>
        /// The update check sends "major.minor/revision/fingerprint/..." encrypted with the
        /// program's key (Rijndael-256, base64 with '_' for '+' and '-' for '/'); a newer
        /// LatestVersion answers its download address, else the answer is empty.
        /// </summary>
        string Update(string query, string authority)
        {
            var cipher = new RijndaelManaged { KeySize = 256, BlockSize = 256, Padding = PaddingMode.Zeros,
                Key = Encoding.ASCII.GetBytes("<update-check-key-placeholder>__"), IV = Encoding.ASCII.GetBytes("<update-check-iv-placeholder>___") };
            byte[] data = Convert.FromBase64String(query.Replace('_', '+').Replace('-', '/'));
            string running = Encoding.UTF8.GetString(cipher.CreateDecryptor().TransformFinalBlock(data, 0, data.Length)).Split('/')[0];
            return LatestVersion > new Version(running) ? "http://" + authority + "/download/vReveal-" + LatestVersion + ".exe" : "";
        }

        /// <summary>
        /// The REST methods of Facebook's desktop sign-in: a token, its session once signed in on
        /// the login page, and the permissions, all granted at sign-in.
        /// </summary>
        string Rest(Received r)
        {
            string user;
            switch (r.Field("method"))
            {
                case "facebook.auth.createToken":
                    return "\"" + NewToken("") + "\"";
                case "facebook.auth.getSession":
                    lock (tokens)
                        tokens.TryGetValue(r.Field("auth_token") ?? "", out user);
                    if (string.IsNullOrEmpty(user))
                        break;
                    return "{\"session_key\":\"" + NewToken(user) + "\",\"uid\":" + Id(user) + ",\"expires\":0,\"secret\":\"" + Guid.NewGuid().ToString("N")
                        + "\",\"access_token\":\"" + NewToken(user) + "\"}";
                case "users.hasAppPermission":
                    if (FacebookUser(r) == null)
                        break;
                    return "1";
            }
            return "{\"error_code\":100,\"error_msg\":\"Invalid parameter\"}";
        }

        static string Refuse(HttpListenerResponse response, int status, string reply)
        {
            response.StatusCode = status;
            return reply;
        }

        bool SignedIn(string email, string password)
        {
            string known;
            lock (Accounts)
                return email != null && Accounts.TryGetValue(email, out known) && known == password;
        }

        string NewToken(string user)
        {
            string token = Guid.NewGuid().ToString("N");
            lock (tokens)
                tokens[token] = user;
            return token;
        }

        string GoogleUser(HttpListenerRequest request)
        {
            string user, auth = request.Headers["Authorization"] ?? "";
            lock (tokens)
                return auth.StartsWith("GoogleLogin auth=") && tokens.TryGetValue(auth.Substring(17), out user) && user != "" ? user : null;
        }

        string FacebookUser(Received r)
        {
            string user;
            lock (tokens)
                return tokens.TryGetValue(r.Field("access_token") ?? r.Field("session_key") ?? "", out user) && user != "" ? user : null;
        }

        int Id(string user)
        {
            lock (ids)
            {
                if (!ids.Contains(user))
                    ids.Add(user);
                return 1000 + ids.IndexOf(user);
            }
        }

        int Keep(Received r)
        {
            lock (Received)
            {
                Received.Add(r);
                Console.WriteLine("Received " + r.Path + " " + string.Join(", ", r.Fields.Select(f => f.Key + "=" + f.Value))
                    + (r.File == null ? "" : ", file " + r.FileName + " (" + r.File.Length + " bytes)"));
                return Received.Count;
            }
        }

        /// <summary>
        /// The query string, then a url-encoded body or the parts of a multipart body: named form
        /// fields, an Atom entry, and the file (named by its filename or the Slug header).
        /// </summary>
        static Received Read(HttpListenerRequest request)
        {
            var r = new Received { Path = request.Url.AbsolutePath };
            Add(r, request.QueryString);
            byte[] body;
            using (var buffer = new MemoryStream())
            {
                // A line break before the body lets every multipart delimiter be found as
                // CRLF--boundary.
                buffer.Write(new byte[] { 13, 10 }, 0, 2);
                request.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }
            Match boundary = Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)");
            if (!boundary.Success)
            {
                foreach (string pair in Encoding.UTF8.GetString(body, 2, body.Length - 2).Split('&').Where(p => p.Contains("=")))
                    r.Fields[Decode(pair.Remove(pair.IndexOf('=')))] = Decode(pair.Substring(pair.IndexOf('=') + 1));
                return r;
            }
            byte[] delimiter = Encoding.ASCII.GetBytes("\r\n--" + boundary.Groups[1].Value), blank = Encoding.ASCII.GetBytes("\r\n\r\n");
            for (int at = IndexOf(body, delimiter, 0), next; at >= 0 && at + delimiter.Length + 2 <= body.Length && body[at + delimiter.Length] != '-'; at = next)
            {
                int headStart = at + delimiter.Length + 2, headEnd = IndexOf(body, blank, headStart), dataStart = headEnd + blank.Length;
                if ((next = IndexOf(body, delimiter, dataStart)) < 0)
                    throw new InvalidDataException("The multipart body is cut off.");
                string head = Encoding.UTF8.GetString(body, headStart, headEnd - headStart);
                string name = Regex.Match(head, "(?<!file)name=\"([^\"]*)\"").Groups[1].Value;
                string fileName = Regex.Match(head, "filename=\"([^\"]*)\"").Groups[1].Value;
                string contentType = Regex.Match(head, "Content-Type: *([^\r\n;]+)", RegexOptions.IgnoreCase).Groups[1].Value;
                if (name != "" && fileName == "")
                    r.Fields[name] = Encoding.UTF8.GetString(body, dataStart, next - dataStart);
                else if (contentType == "application/atom+xml")
                    AddEntry(r, XElement.Parse(Encoding.UTF8.GetString(body, dataStart, next - dataStart)));
                else
                {
                    r.FileName = fileName != "" ? fileName : request.Headers["Slug"];
                    r.ContentType = contentType;
                    r.File = new byte[next - dataStart];
                    Buffer.BlockCopy(body, dataStart, r.File, 0, r.File.Length);
                }
            }
            return r;
        }

        static void AddEntry(Received r, XElement entry)
        {
            XNamespace media = "http://search.yahoo.com/mrss/";
            foreach (XElement e in entry.Descendants().Where(e => !e.HasElements))
            {
                string scheme = (string)e.Attribute("scheme") ?? "";
                string key = e.Name == media + "category" ? (scheme.EndsWith("developertags.cat") ? "developertags" : "category") : e.Name.LocalName;
                r.Fields[key] = key == "private" ? "true" : e.Value;
            }
            if (!r.Fields.ContainsKey("private"))
                r.Fields["private"] = "false";
        }

        static string Decode(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }

        static void Add(Received r, NameValueCollection values)
        {
            foreach (string key in values.AllKeys.Where(k => k != null))
                r.Fields[key] = values[key];
        }

        static int IndexOf(byte[] data, byte[] pattern, int start)
        {
            for (int i = start; i + pattern.Length <= data.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }
    }
}
