using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Xunit;

public class PortalTests
{
    [Fact]
    public void AfterDatosAnAchievementReachesThePortal()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Task<string> received = Task.Run(() =>
        {
            using var client = listener.AcceptTcpClient();
            var stream = client.GetStream();
            string line = new StreamReader(stream).ReadLine();
            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
            stream.Write(answer, 0, answer.Length);
            return System.Uri.UnescapeDataString(line);
        });
        try
        {
            using var run = new GameRun();
            MiniJuegos.Stat("unlock_el_muro", 1);
            Assert.DoesNotContain("console.log", run.Log);
            run.Do("send Main Datos 7|abc");
            MiniJuegos.Stat("unlock_el_muro", 1);
            run.Do("wait 0.1");
            Assert.True(received.Wait(10000));
            string hash = System.Convert.ToHexString(SHA1.HashData(Encoding.ASCII.GetBytes("unlock_el_muroYOUR_HASH_SALT17abc"))).ToLowerInvariant();
            Assert.Contains("a=stat&p=unlock_el_muro|1|7|abc&h=" + hash, received.Result);
        }
        finally
        {
            MiniJuegos.user_id = MiniJuegos.user_token = string.Empty;
            listener.Stop();
        }
    }
}
