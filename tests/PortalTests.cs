/*
 * Checks that an achievement stat is sent to the portal only after the game has received Datos
 * with a user id and token, and that it then goes over TLS through the configured proxy. The test
 * plays the proxy on a loopback port and, after the CONNECT, the portal's server, using a
 * certificate signed by a temporary authority added to the user's root store. The listener task
 * returns the unescaped request line, which is checked for the stat, the user data and a SHA-1
 * hash, and the finally block undoes the shared state.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Xunit;

public class PortalTests
{
    // The test stands in for the proxy and, through the tunnel the game asks it for, for the portal,
    // with a certificate of an authority that it trusts only for the test's length.
    [Fact]
    public void AfterDatosAnAchievementReachesThePortalOverTls()
    {
        using RSA authorityKey = RSA.Create(2048);
        var authorityRequest = new CertificateRequest("CN=Test authority", authorityKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        // Marks the authority as a CA with no path length limit, so certificates it signs can
        // chain to it.
        authorityRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
        using X509Certificate2 authority = authorityRequest.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
        using var roots = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        roots.Open(OpenFlags.ReadWrite);
        using X509Certificate2 trusted = X509CertificateLoader.LoadCertificate(authority.RawData);
        roots.Add(trusted);
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // Port 0 lets the system pick a free port, and HttpClient's default proxy then points at
        // it.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Task<string> received = Task.Run(() =>
        {
            using var client = listener.AcceptTcpClient();
            var stream = client.GetStream();
            var reader = new StreamReader(stream);
            // The token crosses only inside the tunnel.
            Assert.Equal("CONNECT www.minigames.example:443 HTTP/1.1", reader.ReadLine());
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
            using RSA key = RSA.Create(2048);
            var request = new CertificateRequest("CN=www.minigames.example", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName("www.minigames.example");
            request.CertificateExtensions.Add(names.Build());
            using var tls = new SslStream(stream);
            // Serial 1 and the authority's own validity period; CopyWithPrivateKey gives the
            // server certificate the key that the handshake needs.
            tls.AuthenticateAsServer(request.Create(authority, authority.NotBefore, authority.NotAfter, new byte[] { 1 }).CopyWithPrivateKey(key));
            string get = new StreamReader(tls).ReadLine();
            tls.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
            return Uri.UnescapeDataString(get);
        });
        try
        {
            using var run = new GameRun();
            MiniJuegos.Stat("unlock_el_muro", 1);
            // Before Datos, a stat writes no console.log line.
            Assert.DoesNotContain("console.log", run.Log);
            run.Do("send Main Datos 7|abc");
            MiniJuegos.Stat("unlock_el_muro", 1);
            run.Do("wait 0.1");
            Assert.True(received.Wait(10000));
            // The hash input is the stat name, the salt text, the value 1, user id 7 and token
            // abc, written as lowercase hex.
            string hash = Convert.ToHexString(SHA1.HashData(Encoding.ASCII.GetBytes("unlock_el_muroYOUR_HASH_SALT17abc"))).ToLowerInvariant();
            Assert.Contains("a=stat&p=unlock_el_muro|1|7|abc&h=" + hash, received.Result);
        }
        finally
        {
            // Clearing the static user id and token keeps the values set by Datos out of later
            // tests.
            MiniJuegos.user_id = MiniJuegos.user_token = string.Empty;
            listener.Stop();
            roots.Remove(trusted);
        }
    }
}
