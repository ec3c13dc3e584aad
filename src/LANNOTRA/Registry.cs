/*
 * Ensures a DWORD for a fixed executable name under the HKLM FEATURE_BROWSER_EMULATION key. It
 * uses the Wow6432Node path when WMI reports a 64-bit processor address width. It writes a value
 * picked by the Windows version, but only when none exists yet. Registry errors are caught and
 * printed to the console, while WMI errors from If64bit escape to the caller.
 */
using Microsoft.Win32;
using System;
using System.Management;
using System.Security.AccessControl;

namespace LANNOTRA
{
	public
	static class Registry
	{
		public static void FixReigstry(string name)
		{
			string path = "";
			if (If64bit())
			{
				path = "SOFTWARE\\Wow6432Node\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION";
			}
			else
			{
				path = "SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION";
			}

			string userAccount = Environment.UserDomainName + "\\" + Environment.UserName;

			RegistrySecurity rSecurity = new RegistrySecurity();
			rSecurity.AddAccessRule(new RegistryAccessRule(userAccount, RegistryRights.SetValue | RegistryRights.CreateSubKey | RegistryRights.ReadPermissions | RegistryRights.ChangePermissions, InheritanceFlags.None, PropagationFlags.None, AccessControlType.Allow));

			string app = "DCON_Utility_Pro_PC.exe"; // for IE versions

			RegistryKey rk = null;
			try
			{
				// The key is first opened read-only just to test for an existing value; creating a
				// missing key needs write access to HKLM.
				rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path, false);

				if (rk == null)
				{
					rk = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(path);
				}

				if (rk != null)
				{
					object obj;

					string value = app;
					string fname = System.IO.Path.GetFileName(value);

					obj = rk.GetValue(fname);

					// An existing value is never overwritten; a missing one is written through a
					// key reopened with write access.
					if (obj == null)
					{
						rk.Close();
						rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);
						obj = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);
						((RegistryKey)obj).Close();

						Version v = Environment.OSVersion.Version;

						// Version 6.1 gets 9000, 6.2 gets 10000 and 5.1 gets 8000; any other
						// version writes nothing.
						if (v.Major == 6 && v.Minor == 1)
						{
							rk.SetValue(fname, 9000, RegistryValueKind.DWord);
						}
						else if (v.Major == 6 && v.Minor == 2)
						{
							rk.SetValue(fname, 10000, RegistryValueKind.DWord);
						}
						else if (v.Major == 5 && v.Minor == 1)
						{
							rk.SetValue(fname, 8000, RegistryValueKind.DWord);
						}
					}
				}
			}
			catch (Exception exc)
			{
				Console.WriteLine(exc); // Getting access to the Registry is not allowed
			}
			finally
			{
				// Closes whichever key rk holds last, which is the reopened writable one when a
				// value was written.
				if (rk != null) rk.Close();
			}

		}

		/// <summary>
		/// Returns true as soon as any processor in the local root\cimv2 namespace reports
		/// AddressWidth 64; Connect or query failures propagate, since FixReigstry calls this
		/// before its try block.
		/// </summary>
		private static bool If64bit()
		{
			ConnectionOptions theConnection = new ConnectionOptions();

			theConnection.Username = "";
			theConnection.Password = "";
			theConnection.Authentication = AuthenticationLevel.Default;

			ManagementScope theScope = new ManagementScope();
			theScope.Path = new ManagementPath(@"\\.\root\cimv2");
			theScope.Connect();

			ObjectQuery theQuery = new ObjectQuery("SELECT * FROM Win32_Processor");
			bool ret = false;
			using (ManagementObjectSearcher theSearch = new ManagementObjectSearcher(theScope, theQuery))
			using (ManagementObjectCollection theResults = theSearch.Get())
			foreach (ManagementObject mo in theResults)
			{
				using (mo)
				if ((mo.GetPropertyValue("AddressWidth").ToString().Trim() == "64"))
				{
					ret = true;
					break;
				}
			}

			return ret;

		}
	}
}
