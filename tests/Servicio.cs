using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using AgrocoopHost;
using AgrocoopServiceNetTcp;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// El servicio abierto como lo abre el programa, en la dirección del ajuste Direccion, y los clientes
    /// que le hablan por net.tcp: cada canal es una sesión. Las bases de datos de empresa que crea se
    /// borran al acabar.
    /// </summary>
    public class Servicio : IDisposable
    {
        private readonly ServiceHost host;
        private readonly ChannelFactory<IAgrocoopService> canales;
        private readonly List<string> empresas = new List<string>();

        public static readonly string Servidor = ConfigurationManager.AppSettings["Servidor"];

        public Servicio()
        {
            var direccion = ConfigurationManager.AppSettings["Direccion"];
            host = Program.Abre(direccion);
            var binding = Program.Binding();
            binding.SendTimeout = TimeSpan.FromMinutes(1);
            canales = new ChannelFactory<IAgrocoopService>(binding, direccion);
        }

        public IAgrocoopService Cliente()
        {
            var cliente = canales.CreateChannel();
            cliente.SetServer(Servidor);
            return cliente;
        }

        /// <summary>
        /// Un cliente con una empresa nueva elegida, con sus tablas.
        /// </summary>
        public IAgrocoopService Empresa()
        {
            var cliente = Cliente();
            var nombre = "agrocoop_test_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Assert.True(cliente.CrearBaseDatos(nombre).Estado);
            empresas.Add(nombre);
            cliente.SetDatabase(nombre);
            Assert.True(cliente.ActualizarEmpresa().Estado);
            return cliente;
        }

        public void Dispose()
        {
            var cliente = Cliente();
            foreach (var empresa in empresas)
            {
                cliente.BorrarBaseDatos(empresa);
            }
            host.Close();
        }
    }

    [CollectionDefinition("Servicio")]
    public class ColeccionServicio : ICollectionFixture<Servicio>
    {
    }
}
