/*
 * Reads the client settings from the "SaasClient2" section of a common profile chosen by the
 * application id, and exposes them as properties that only this assembly can set. Load is the only
 * way to get an instance. SessionTimeoutForCurrentAppDomain then picks, from the pipe-separated
 * SessionTimeout text, the value paired with this AppDomain's base directory and caches it per
 * instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TORMETO.BaseFramework;
namespace TORMETO.EITool
{
	[DebuggerDisplay ("ServletName = {ServletName}, Encrypt = {Encrypt}, AllowGzip = {AllowGzip}, MaxResultRowCount = {MaxResultRowCount}, MaxResultSize = {MaxResultSize}, RetryInterval = {RetryInterval}, MaxTimeoutRetryCount = {MaxTimeoutRetryCount}, MaxRegularRetryCount = {MaxRegularRetryCount}, MaxPrepareRowCount = {MaxPrepareRowCount}, MaxPrepareSize = {MaxPrepareSize}")]
	public class InvoiceIssuerConfig
	{
		
		/// <summary>
		/// Private so that Load is the only place instances are built.
		/// </summary>
		private InvoiceIssuerConfig ()
		{
		}

		public string ServletName { get; internal set; }

		public bool Encrypt { get; internal set; }

		public bool AllowGzip { get; internal set; }

		public int MaxResultRowCount { get; internal set; }

		public int MaxResultSize { get; internal set; }

		public int RetryInterval { get; internal set; }

		public int MaxTimeoutRetryCount { get; internal set; }

		public int MaxRegularRetryCount { get; internal set; }

		public int MaxPrepareRowCount { get; internal set; }

		public int MaxPrepareSize { get; internal set; }

		public string SessionTimeout { get; internal set; }

		public int DnsRefreshTimeout { get; private set; }

		public int ServicePointMaxIdleTime { get; private set; }

		public static InvoiceIssuerConfig Load ()
		{
			string appId = string.Empty;
			// If the server config reader cannot be opened or read, the exception is swallowed and
			// the profile is opened with the empty appId instead.
			try
			{
				using (ApplicationConfigReader reader = ApplicationConfigReader.FromServer (false))
				{
					appId = reader.AppId;
				}
			}
			catch (Exception)
			{
			}

			using (ProfileSettings profile = ProfileSettings.CreateCustomCommonProfile (appId))
			{
				InvoiceIssuerConfig config = new InvoiceIssuerConfig ();
				ProfileSection section = profile.Sections ["SaasClient2"];

				// Each property is read from one entry of the same section, so adding a setting
				// means adding an entry name here.
				config.ServletName = section.Entries ["ServletName"].GetString ("TormetoServlet6");
				config.Encrypt = section.Entries ["Encrypt"].GetBool (true);
				config.AllowGzip = section.Entries ["AllowGzip"].GetBool (true);
				config.MaxResultRowCount = section.Entries ["MaxResultRowCount"].GetInt (10000);
				config.MaxResultSize = section.Entries ["MaxResultSize"].GetInt (10);
				config.RetryInterval = section.Entries ["RetryInterval"].GetInt (500);
				config.MaxTimeoutRetryCount = section.Entries ["MaxTimeoutRetryCount"].GetInt (-1);
				config.MaxRegularRetryCount = section.Entries ["MaxRegularRetryCount"].GetInt (5);
				config.MaxPrepareRowCount = section.Entries ["MaxPrepareRowCount"].GetInt (2000);
				config.MaxPrepareSize = section.Entries ["MaxPrepareSize"].GetInt (2);
				config.SessionTimeout = section.Entries ["SessionTimeout"].GetString ();
				config.DnsRefreshTimeout = section.Entries ["DnsRefreshTimeout"].GetInt (120000);
				config.ServicePointMaxIdleTime = section.Entries ["ServicePointMaxIdleTime"].GetInt (100000);

				return config;
			}
		}

		private static string NormalizePath (string path)
		{
			try
			{
				path = Path.GetFullPath (new Uri (path).LocalPath).TrimEnd (Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
				return path;
			}
			catch (Exception)
			{
				return path;
			}
		}

		/// <summary>
		/// Cache for the property below: -1 means not yet computed, and 0 is a computed result with
		/// no match.
		/// </summary>
		private int m_CurrentAppDomainSessionTimeout = -1;

		public int SessionTimeoutForCurrentAppDomain
		{
			get
			{
				if (m_CurrentAppDomainSessionTimeout >= 0)
				{
					return m_CurrentAppDomainSessionTimeout;
				}

				string normalizedBaseDirectory = NormalizePath (AppDomain.CurrentDomain.BaseDirectory);
				string [] sessionTimeouts = (SessionTimeout ?? string.Empty).Split ('|');
				string dir;
				int numValue = 0;

				// Set to 0 before the search so that a missing or unmatched entry is cached too
				// and the text is not parsed again.
				m_CurrentAppDomainSessionTimeout = 0;

				// Entries are read as directory/value pairs, and an odd trailing entry has no
				// value and is dropped by the halved count. Example: "C:\App|900|D:\Other|30" with
				// base directory "C:\App\" matches the first pair, and 900 is capped to 600.
				for (int i = 0; i < sessionTimeouts.Length / 2; i++)
				{
					dir = NormalizePath (sessionTimeouts.ElementAtOrDefault (i * 2) ?? string.Empty);
					// The directory match ignores case; a pair with an empty directory, a
					// non-numeric value or a value of zero or less is skipped.
					if (!string.IsNullOrEmpty (dir) && int.TryParse (sessionTimeouts [i * 2 + 1], out numValue) && numValue > 0 && string.Compare (normalizedBaseDirectory, dir, true) == 0)
					{
						m_CurrentAppDomainSessionTimeout = Math.Min (numValue, 600);
						break;
					}
				}

				return m_CurrentAppDomainSessionTimeout;
			}
		}

	}
}
