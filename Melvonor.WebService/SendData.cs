/*
 * Hosts a WCF service over basic HTTP at the IP address and port taken from a ValdaTo object, and
 * passes each incoming SetParams call on to that same object. Run builds the host, stores the
 * object in a static field of SendData, then opens the host. The host and the object are both
 * static, so every request and the Stop call share them.
 */
using ValdaTo;
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Melvonor.WebService
{
    public class SendDataHost
    {
        /// <summary>
        /// Shared by Run and Stop, so Stop only works after Run has assigned it.
        /// </summary>
        internal static ServiceHost host = null;

        public SendDataHost()
        {
        }

        private void InitSettings(ref ValdaTo.MelvonorWSObjectClass wsObj)
        {
            String urlString = "http://" + wsObj.bstrIPAddress + ":" + wsObj.bstrPort + "/SendData";
            String nameSpace = "http://Melvonor.WebService.SendData";

            // Cria o ServiceHost para o serviço SendData.
            Type service = typeof(SendData);
            Uri[] urlBase = { new Uri(urlString) };

            host = new ServiceHost(service, urlBase);

            // Habilitar o MetadataExchange
            ServiceMetadataBehavior smb = new ServiceMetadataBehavior();
            smb.HttpGetEnabled = true;
            // With a null URL, WSDL is served from the base address itself.
            smb.HttpGetUrl = null;
            host.Description.Behaviors.Add(smb);
            // Criando o endpoint do serviço.
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.Namespace = nameSpace;
            binding.Name = "BasicHttpBinding_ISendData";
            // An empty address puts this endpoint on the base URL, and the metadata endpoint sits
            // at base/mex.
            host.AddServiceEndpoint(typeof(ISendData), binding, "");

            // Criando o endpoint do serviço MetadataExchange.
            Binding mexBinding = MetadataExchangeBindings.CreateMexHttpBinding();
            mexBinding.Namespace = nameSpace;
            host.AddServiceEndpoint(typeof(IMetadataExchange), mexBinding, "mex");
        }

        public void Run(ValdaTo.MelvonorWSObjectClass obj)
        {
            InitSettings(ref obj);
            // The object is stored before Open, so no request arrives while it is still unset.
            SendData.SetData(ref obj);
            host.Open();
        }

        public void Stop()
        {
            // A faulted host cannot be closed gracefully, so it is aborted instead.
            if (host.State == CommunicationState.Faulted)
            {
                host.Abort();
            }
            else if (host.State != CommunicationState.Closed)
            {
                host.Close();
            }
        }
    }

    [ServiceContract(Namespace = "http://Melvonor.WebService.SendData")]
    public interface ISendData
    {
        [OperationContract]
        void SetParams(Object[] p);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, Namespace = "http://Melvonor.WebService.SendData")]
    public class SendData : ISendData
    {
        internal static ValdaTo.MelvonorWSObjectClass wsObject;

        public static void SetData(ref ValdaTo.MelvonorWSObjectClass obj)
        {
            if (obj != null)
            {
                // A null argument keeps any object stored earlier.
                wsObject = obj;
            }
        }

        public void SetParams(Object[] p)
        {
            // Forwards the array unchanged to the object stored by Run.
            wsObject.SetParams(p);
        }
    }
}
