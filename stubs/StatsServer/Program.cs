// Stand-in for the games portal's stats API, not the portal: a console program that listens on
// 127.0.0.1 at the port given as its argument and takes each request as a proxy receives it (the
// game's http_proxy points here). It prints the game, the stat, its value, the user and the hash of
// each achievement the game sends, and answers 200.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

public static class Program
{
    public static void Main(string[] args)
    {
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("Stats stand-in listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            using TcpClient client = listener.AcceptTcpClient();
            using NetworkStream stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            string request = reader.ReadLine() ?? "";
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            string[] parts = request.Split(' ');
            if (parts.Length > 1 && Uri.TryCreate(parts[1], UriKind.Absolute, out Uri url))
            {
                var query = HttpUtility.ParseQueryString(url.Query);
                string[] p = (query["p"] ?? "").Split('|');
                Console.WriteLine("game " + query["g"] + " stat " + p[0] + " value " + (p.Length > 1 ? p[1] : "")
                    + " user " + (p.Length > 2 ? p[2] : "") + " hash " + query["h"]);
            }
            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nOK");
            stream.Write(answer, 0, answer.Length);
        }
    }
}
