// Stand-in for the games portal's stats API, not the portal: a console program that listens on
// 127.0.0.1 at the port given as its first argument and takes each request as a proxy receives it
// (the game's https_proxy points here). It answers the game's CONNECT itself, speaks TLS as the host
// asked for with a certificate of its own authority, which it writes as PEM to the file given as its
// second argument (the game trusts it through SSL_CERT_FILE), prints the game, the stat, its value,
// the user and the hash of each achievement the game sends, and answers 200.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;

public static class Program
{
    public static void Main(string[] args)
    {
        using RSA authorityKey = RSA.Create(2048);
        var authorityRequest = new CertificateRequest("CN=Stats stand-in", authorityKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        authorityRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
        using X509Certificate2 authority = authorityRequest.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
        File.WriteAllText(args[1], authority.ExportCertificatePem());
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("Stats stand-in listening on 127.0.0.1:" + args[0] + ", its authority in " + args[1]);
        while (true)
        {
            using TcpClient client = listener.AcceptTcpClient();
            using NetworkStream stream = client.GetStream();
            try
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string[] connect = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                if (connect[0] != "CONNECT" || connect.Length < 2) continue;
                string host = connect[1].Split(':')[0];
                byte[] established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                stream.Write(established, 0, established.Length);
                using var tls = new SslStream(stream);
                using X509Certificate2 certificate = Certificate(host, authority);
                tls.AuthenticateAsServer(certificate);
                reader = new StreamReader(tls, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                if (request.Length > 1)
                {
                    var query = HttpUtility.ParseQueryString(new Uri(new Uri("https://" + host), request[1]).Query);
                    string[] p = (query["p"] ?? "").Split('|');
                    Console.WriteLine("game " + query["g"] + " stat " + p[0] + " value " + (p.Length > 1 ? p[1] : "")
                        + " user " + (p.Length > 2 ? p[2] : "") + " hash " + query["h"]);
                }
                byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nOK");
                tls.Write(answer, 0, answer.Length);
            }
            catch (Exception e) when (e is IOException || e is AuthenticationException)
            {
                Console.WriteLine("request dropped: " + e.Message);
            }
        }
    }

    // A certificate for the host, signed by the stand-in's authority.
    static X509Certificate2 Certificate(string host, X509Certificate2 authority)
    {
        using RSA key = RSA.Create(2048);
        var request = new CertificateRequest("CN=" + host, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var names = new SubjectAlternativeNameBuilder();
        names.AddDnsName(host);
        request.CertificateExtensions.Add(names.Build());
        using X509Certificate2 certificate = request.Create(authority, authority.NotBefore, authority.NotAfter, RandomNumberGenerator.GetBytes(8));
        return certificate.CopyWithPrivateKey(key);
    }
}
