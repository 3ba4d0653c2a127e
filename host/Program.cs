using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using AgrocoopServiceNetTcp;

namespace AgrocoopHost
{
    /// <summary>
    /// Hace lo que hacía IIS por el servicio: lo abre en la dirección net.tcp del ajuste Direccion y espera.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var host = Abre(ConfigurationManager.AppSettings["Direccion"]);
            Console.WriteLine("AgrocoopService escucha en {0}", host.BaseAddresses.Count > 0 ? host.BaseAddresses[0] : host.Description.Endpoints[0].Address.Uri);
            Thread.Sleep(Timeout.Infinite);
        }

        public static ServiceHost Abre(string direccion)
        {
            var host = new ServiceHost(typeof(AgrocoopService));
            host.AddServiceEndpoint(typeof(IAgrocoopService), Binding(), direccion);
            host.Description.Behaviors.Add(new ServiceThrottlingBehavior { MaxConcurrentSessions = 1000, MaxConcurrentInstances = 1000, MaxConcurrentCalls = 100 });
            host.Open();
            return host;
        }

        /// <summary>
        /// net.tcp sin seguridad, con mensajes y tiempos que dan para DataSets grandes.
        /// </summary>
        public static NetTcpBinding Binding()
        {
            var binding = new NetTcpBinding(SecurityMode.None)
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                MaxBufferPoolSize = int.MaxValue,
                SendTimeout = TimeSpan.FromMinutes(10),
                ReceiveTimeout = TimeSpan.FromHours(10)
            };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxDepth = 256;
            return binding;
        }
    }
}
