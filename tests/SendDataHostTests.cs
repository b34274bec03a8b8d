/*
 * Checks that SendDataHost, once run with a host object, serves SetParams with a WSDL on a free
 * loopback port and passes received parameters on to that object. It also checks that calls fail
 * after Stop, and that calling Stop again is harmless. The Run helper picks the port and returns
 * the service URL, and each test pairs Run with Stop.
 */
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Melvonor.WebService;
using ValdaToHost;
using Xunit;

public class SendDataHostTests
{
    private static string Run(SendDataHost sendDataHost, out MelvonorWSObjectStandIn obj)
    {
        // Port 0 makes the OS choose a free port, and stopping the listener releases it for the
        // host.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
        listener.Stop();
        obj = new MelvonorWSObjectStandIn("127.0.0.1", port);
        sendDataHost.Run(obj);
        // The tests expect the host to listen at this path.
        return "http://127.0.0.1:" + port + "/SendData";
    }

    private static ISendData Client(string url)
    {
        return new ChannelFactory<ISendData>(new BasicHttpBinding(), url).CreateChannel();
    }

    [Fact]
    public void RunPublishesTheWsdlAndHandsSetParamsToTheHostObject()
    {
        SendDataHost sendDataHost = new SendDataHost();
        string url = Run(sendDataHost, out MelvonorWSObjectStandIn obj);
        try
        {
            Assert.Contains("SetParams", new WebClient().DownloadString(url + "?wsdl"));
            Client(url).SetParams(new object[] { 42, "hello", 1.5 });
            obj.GetParams(out object received);
            Assert.Equal(new object[] { 42, "hello", 1.5 }, (object[])received);
        }
        finally
        {
            // Stopping in finally frees the port even when an assertion fails.
            sendDataHost.Stop();
        }
    }

    [Fact]
    public void StopClosesTheServiceAndDoesNothingOnceClosed()
    {
        SendDataHost sendDataHost = new SendDataHost();
        string url = Run(sendDataHost, out _);
        sendDataHost.Stop();
        // ThrowsAny also accepts subclasses of CommunicationException.
        Assert.ThrowsAny<CommunicationException>(() => Client(url).SetParams(new object[] { 1 }));
        // A second Stop on a closed host must not throw.
        sendDataHost.Stop();
    }
}
