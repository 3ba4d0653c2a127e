// Stand-in for Microsoft.Web.Administration, IIS's management API, which no registry serves and which
// needs IIS. It holds only what VersionDownloader calls: the sites and application pools that it has been
// told of (added to Sites or ApplicationPools, shared by every ServerManager of the process), each with a
// state that Stop and Start change.
using System;
using System.Collections.Generic;

namespace Microsoft.Web.Administration
{
    public enum ObjectState
    {
        Started,
        Stopped
    }

    public class ServerManager : IDisposable
    {
        private static readonly List<Site> sites = new List<Site>();
        private static readonly List<ApplicationPool> applicationPools = new List<ApplicationPool>();

        public List<Site> Sites
        {
            get { return sites; }
        }

        public List<ApplicationPool> ApplicationPools
        {
            get { return applicationPools; }
        }

        /// <summary>
        /// IIS writes its configuration here; in this stand-in a change of state holds from Start or Stop on.
        /// </summary>
        public void CommitChanges()
        {
        }

        public void Dispose()
        {
        }
    }

    public abstract class ElementoIis
    {
        public string Name { get; set; }

        public ObjectState State { get; set; }

        public void Start()
        {
            State = ObjectState.Started;
        }

        public void Stop()
        {
            State = ObjectState.Stopped;
        }
    }

    public class Site : ElementoIis
    {
    }

    public class ApplicationPool : ElementoIis
    {
    }
}
