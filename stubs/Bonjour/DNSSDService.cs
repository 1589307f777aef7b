// Stand-in for the outside DNS-SD COM library "Bonjour" (DNSSDService.Register/Stop as
// BonjourAnnouncer.cs calls them): it records each registration while it is active and sends
// nothing on the network.
using System.Collections.Generic;

namespace Bonjour
{
    public class DNSSDService
    {
        /// <summary>Registrations made and not stopped yet.</summary>
        public static readonly List<DNSSDService> registered = new List<DNSSDService>();

        public string serviceName;
        public string regType;
        public ushort port;

        public DNSSDService Register(int flags, int ifIndex, string serviceName, string regType, string domain, string host, ushort port, object txtRecord, object eventManager)
        {
            var registration = new DNSSDService { serviceName = serviceName, regType = regType, port = port };
            lock (registered)
                registered.Add(registration);
            return registration;
        }

        public void Stop()
        {
            lock (registered)
                registered.Remove(this);
        }
    }
}
