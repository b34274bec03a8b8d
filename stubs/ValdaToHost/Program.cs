// Stand-in for the native ValdaTo COM server, the host of Melvonor.WebService. Mono cannot create
// or call a COM server, so its MelvonorWSObject is made here with no COM server behind it; Main
// does the server's part: it creates SendDataHost, calls Run(this) and, on Enter, Stop().
using System;
using System.Runtime.InteropServices;
using Melvonor.WebService;

namespace ValdaToHost
{
    public class MelvonorWSObjectStandIn : ValdaTo.MelvonorWSObjectClass
    {
        private readonly string ipAddress;
        private readonly string port;
        private object[] parameters;

        static MelvonorWSObjectStandIn()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(aggregator => Marshal.GetIUnknownForObject(new object()));
        }

        public MelvonorWSObjectStandIn(string ipAddress, string port)
        {
            this.ipAddress = ipAddress;
            this.port = port;
        }

        public override string bstrIPAddress => ipAddress;

        public override string bstrPort => port;

        public override void SetParams(object[] pvParams)
        {
            parameters = pvParams;
            foreach (object parameter in pvParams)
            {
                Console.WriteLine("SetParams received " + (parameter == null ? "null" : parameter.GetType().Name + ": " + parameter));
            }
        }

        public override void GetParams(out object pvParams)
        {
            pvParams = parameters;
        }

        public static void Main(string[] args)
        {
            MelvonorWSObjectStandIn obj = new MelvonorWSObjectStandIn(args[0], args[1]);
            SendDataHost sendDataHost = new SendDataHost();
            sendDataHost.Run(obj);
            Console.WriteLine("SendData service at http://" + obj.bstrIPAddress + ":" + obj.bstrPort + "/SendData; press Enter to stop.");
            Console.ReadLine();
            sendDataHost.Stop();
        }
    }
}
