using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using AgrocoopHost;
using AgrocoopServiceNetTcp;
using CDMelnolixEntities;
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
        private readonly List<IAgrocoopService> clientes = new List<IAgrocoopService>();

        public static readonly string Servidor = ConfigurationManager.AppSettings["Servidor"];

        public Servicio()
        {
            var direccion = ConfigurationManager.AppSettings["Direccion"];
            host = Program.Abre(direccion);
            var binding = Program.Binding();
            binding.SendTimeout = TimeSpan.FromMinutes(1);
            canales = new ChannelFactory<IAgrocoopService>(binding, direccion);
        }

        /// <summary>
        /// Un usuario nuevo, con su contraseña, que puede usar la aplicación en las empresas dadas.
        /// </summary>
        public string Usuario(string password, string aplicacion, params string[] empresas)
        {
            var cliente = Cliente();
            Assert.True(cliente.ActualizarBDMelnolix().Estado);
            var usuario = "u" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Assert.True(cliente.GuardaUsuario(new Usuario { Id_usuario = usuario, Nombre = "Usuario de prueba", Password = password }).Estado);
            Assert.True(cliente.GuardaUsuarioEmpresas(new App_Usuario
            {
                Id_usuario = usuario,
                Aplicacion = aplicacion,
                App_Empresa = empresas.Select(e => new App_Empresa { Empresa = e }).ToList()
            }).Estado);
            return usuario;
        }

        public IAgrocoopService Cliente()
        {
            var cliente = canales.CreateChannel();
            clientes.Add(cliente);
            cliente.SetServer(Servidor);
            return cliente;
        }

        /// <summary>
        /// Un cliente con una empresa nueva elegida, con sus tablas.
        /// </summary>
        public IAgrocoopService Empresa()
        {
            string nombre;
            return Empresa(out nombre);
        }

        public IAgrocoopService Empresa(out string nombre)
        {
            var cliente = Cliente();
            nombre = NombreEmpresa();
            Assert.True(cliente.CrearBaseDatos(nombre).Estado);
            cliente.SetDatabase(nombre);
            Assert.True(cliente.ActualizarEmpresa().Estado);
            return cliente;
        }

        /// <summary>
        /// Un nombre de base de datos nuevo, que se borrará al acabar.
        /// </summary>
        public string NombreEmpresa()
        {
            var nombre = "agrocoop_test_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            empresas.Add(nombre);
            return nombre;
        }

        public void Dispose()
        {
            var cliente = Cliente();
            foreach (var empresa in empresas)
            {
                cliente.BorrarBaseDatos(empresa);
            }
            clientes.ForEach(c => ((ICommunicationObject)c).Close());
            host.Close(TimeSpan.FromSeconds(10));
        }
    }

    [CollectionDefinition("Servicio")]
    public class ColeccionServicio : ICollectionFixture<Servicio>
    {
    }
}
