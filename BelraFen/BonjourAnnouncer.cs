/*
 * Announces one network service over Bonjour. Start asks the askFor delegate for the service name,
 * type and port, and registers them on a DNSSDService that the first constructor creates and all
 * instances share. Stop or the finalizer ends that registration.
 */
using System;
using Bonjour;


namespace BelraFen
{
	public interface IBonjourAnnouncerDelegate
	{
		string bonjourServiceName( BonjourAnnouncer announcer );
		string bonjourServiceType( BonjourAnnouncer announcer );
		ushort bonjourServicePort( BonjourAnnouncer announcer );
	}

	public class BonjourAnnouncer
	{
		public IBonjourAnnouncerDelegate	askFor;
		private static DNSSDService			m_service;
		private DNSSDService				m_register;
		private string						serviceName;
		private string						serviceType;
		private ushort						servicePort;
		private bool						isRunning;


		//constructor
		public BonjourAnnouncer ()
		{
			if ( m_service == null )
				m_service = new DNSSDService();
		}

		public bool Start()
		{
			// Skips all work when already running or when no delegate is set, and just reports the
			// current state; a failed registration is logged and returns false.
			if ( !isRunning && askFor != null )
			{
				serviceName = askFor.bonjourServiceName( this );
				serviceType = askFor.bonjourServiceType( this );
				servicePort = askFor.bonjourServicePort( this );
				try
				{
					m_register = m_service.Register( 0,
													0,
													serviceName,
													serviceType,
													null,
													null,
													servicePort,
													null,
													null );
					isRunning = true;
				}
				catch (Exception e)
				{
					SimpleLogger.LogMessage(e.ToString());
				}
			}
			return isRunning;
		}

		public void Stop()
		{
			if ( isRunning && m_register != null )
			{
				// This flag is cleared before stopping, so even if Stop throws, the announcer is
				// still marked as stopped.
				isRunning = false;
				try
				{
					m_register.Stop();
					m_register = null;
				}
				catch {}
			}
		}

		~BonjourAnnouncer()
		{
			Stop();
		}
	}
}
