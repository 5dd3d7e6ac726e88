/*
 * Finds the application id sent with the publication API queries by decrypting a file beside the
 * application and reading one profile entry from it, then keeps the id for the rest of the
 * process.
 */
using TORMETO.BaseFramework;

using System;
using System.IO;
namespace TORMETO.EITool
{
		internal static class InvoiceIssuerConfigTool
	{
		private static string s_InvoiceIssuerApiAppId;

		public static string GetAppId ()
		{
			// A null result is not kept, because ?? runs the lookup again on each call while the
			// field is still null.
			return s_InvoiceIssuerApiAppId ?? (s_InvoiceIssuerApiAppId = GetAppIdCore (GetConfigFilePath ()));
		}

		private static string GetConfigFilePath ()
		{
			string configFileName = "TORMETO.InvoiceIssuerApi.secure";
			return Path.Combine (AppDomain.CurrentDomain.BaseDirectory, configFileName);
		}

		private static string GetAppIdCore (string configFilePath)
		{
			if (File.Exists (configFilePath))
			{
				string decryptedFile = Path.GetTempFileName ();
				try
				{
					byte [] iv = null;
					using (ApplicationConfigReader appConfigReader = ApplicationConfigReader.FromServer (false))
					{
						// The IV is the byte form of the SHA-512 hash of the built-in database
						// password read from the server config.
						iv = StringTool.StringToByteArray (StringTool.ConvertToSHA512Hash (appConfigReader.BuiltInDatabasePassword));
					}


					Tool.DecryptFile (configFilePath, decryptedFile, iv);

					using (ProfileSettings profileSettings = new ProfileSettings (decryptedFile))
					{
						ProfileSection section = profileSettings.Sections ["BusinessPersonApi"];
						return section.Entries ["AppId"].GetString ();
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					// Runs after the return as well, so the decrypted copy is deleted on success
					// and on failure; any failure above ends in null.
					File.Delete (decryptedFile);
				}
			}

			return null;
		}
	}
}
