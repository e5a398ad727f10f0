// Stand-in for the CAD system that the sxnet library drives over TCP. It is not the CAD: it keeps
// no model and computes no geometry. It takes each request that SxCom.exec sends, prints it, and
// answers with the XML reply kept for the request's command code (replies/CODE.xml, or a reply set
// by a test), so that the library's own code can run here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace CadHost
{
    public class CadHost : IDisposable
    {
        /// <summary>In a reply, each occurrence of this marker becomes the next entity number.</summary>
        public const string IdMarker = "@ID@";
        /// <summary>A reply line holding this marker is given once for each entity number of the request (".ID n", ".ENTID n", ".PID n", ".PLNO n", "@WINID ID n", "@GRPID ID n"), with n in its place.</summary>
        public const string EachIdMarker = "@EACHID@";

        readonly string replyFolder;
        readonly Dictionary<string, string> replies = new Dictionary<string, string>();
        readonly List<string> requests = new List<string>();
        TcpListener listener;
        Thread thread;
        int nextId = 1;

        public bool Echo { get; set; }
        public int Port { get; private set; }

        public CadHost(string replyFolder = null)
        {
            this.replyFolder = replyFolder ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "replies");
        }

        /// <summary>Listens on 127.0.0.1:port; port 0 takes a free port.</summary>
        public void Start(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            if (listener != null) listener.Stop();
            listener = null;
        }

        public void Dispose() { Stop(); }

        /// <summary>The requests received so far, oldest first.</summary>
        public string[] Requests
        {
            get { lock (requests) return requests.ToArray(); }
        }

        public void ClearRequests()
        {
            lock (requests) requests.Clear();
        }

        /// <summary>Sets the reply elements for one command code, in place of its reply file.</summary>
        public void SetReply(string code, string elements)
        {
            lock (replies) replies[code] = elements;
        }

        public void ClearReplies()
        {
            lock (replies) replies.Clear();
        }

        /// <summary>
        /// The request's first ;JVxxxx code, or, for a macro without one, its first command word.
        /// </summary>
        public static string CommandCode(string request)
        {
            Match jv = Regex.Match(request, @";(JV[A-Z0-9]+)");
            if (jv.Success) return jv.Groups[1].Value;
            foreach (string line in request.Split('\n')) {
                if (line.StartsWith("license=") || line.StartsWith("mode=")
                    || line.StartsWith("ret_ent=") || line.StartsWith("%execver=")) continue;
                // GXDMY is the library's dummy command, put before a macro's own command
                MatchCollection words = Regex.Matches(line, @"(?:^|;)@?([A-Za-z0-9_]+)");
                foreach (Match word in words) {
                    if (word.Groups[1].Value != "GXDMY" && word.Groups[1].Value != "JVEND") return word.Groups[1].Value;
                }
                if (words.Count > 0) return words[0].Groups[1].Value;
            }
            return "";
        }

        void Serve()
        {
            while (true) {
                TcpClient client;
                try {
                    client = listener.AcceptTcpClient();
                } catch (Exception) {
                    return;
                }
                try {
                    Answer(client);
                } catch (IOException) {
                } catch (SocketException) {
                } finally {
                    client.Close();
                }
            }
        }

        void Answer(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            MemoryStream received = new MemoryStream();
            byte[] buf = new byte[8192];
            string request = "";
            while (true) {
                int n = stream.Read(buf, 0, buf.Length);
                if (n <= 0) break;
                received.Write(buf, 0, n);
                request = Encoding.Unicode.GetString(received.GetBuffer(), 0, (int)received.Length & ~1);
                if (request.EndsWith("SxMsg_End") || request.IndexOf('\0') >= 0) break;
            }
            // setTCP's probe connects and sends nothing.
            if (request.Length == 0) return;
            lock (requests) requests.Add(request);
            if (Echo) Console.WriteLine(request);

            string reply = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<icadsx_msg version=\"1.0\">\n"
                + WithIds(ForEachId(Reply(request), request)) + "</icadsx_msg>\n";
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        /// <summary>
        /// The reply set for the request's code, else its file: CODE.KINDn.xml where the code is
        /// followed by ".KIND n", or CODE.WORD.xml where it is followed by ";WORD", and that file
        /// exists, else CODE.xml.
        /// </summary>
        string Reply(string request)
        {
            string code = CommandCode(request);
            lock (replies) {
                string set;
                if (replies.TryGetValue(code, out set)) return set;
            }
            Match kind = Regex.Match(request, Regex.Escape(code) + @"\s+\.KIND (\d+)");
            string file = Path.Combine(replyFolder, code + ".KIND" + kind.Groups[1].Value + ".xml");
            Match word = Regex.Match(request, Regex.Escape(code) + @";(\w+)");
            if ((!kind.Success || !File.Exists(file)) && word.Success) file = Path.Combine(replyFolder, code + "." + word.Groups[1].Value + ".xml");
            if (!File.Exists(file)) file = Path.Combine(replyFolder, code + ".xml");
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        static string ForEachId(string elements, string request)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string line in elements.Split('\n')) {
                if (line.IndexOf(EachIdMarker, StringComparison.Ordinal) < 0) {
                    sb.Append(line).Append('\n');
                    continue;
                }
                foreach (Match id in Regex.Matches(request, @"(?:\.(?:ENT|P)?ID|\.PLNO|@WINID ID|@GRPID ID) (\d+)")) {
                    sb.Append(line.Replace(EachIdMarker, id.Groups[1].Value)).Append('\n');
                }
            }
            return sb.ToString();
        }

        string WithIds(string elements)
        {
            StringBuilder sb = new StringBuilder();
            int at = 0, found;
            while ((found = elements.IndexOf(IdMarker, at, StringComparison.Ordinal)) >= 0) {
                sb.Append(elements, at, found - at);
                sb.Append(Interlocked.Increment(ref nextId));
                at = found + IdMarker.Length;
            }
            sb.Append(elements, at, elements.Length - at);
            return sb.ToString();
        }

        /// <summary>CadHost.exe PORT [REPLY_FOLDER]</summary>
        static int Main(string[] args)
        {
            if (args.Length < 1) {
                Console.Error.WriteLine("usage: CadHost.exe PORT [REPLY_FOLDER]");
                return 2;
            }
            CadHost host = new CadHost(args.Length > 1 ? args[1] : null) { Echo = true };
            host.Start(int.Parse(args[0]));
            Console.WriteLine("CAD stand-in listening on 127.0.0.1:" + host.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
