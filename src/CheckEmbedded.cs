/*
 * Reads four flags from the local-machine registry once, in the constructor, and exposes them
 * through read-only properties and two combined checks. Each check starts its field at false and
 * sets it true only if its key and value can be read. Any exception leaves the flag false. Later
 * registry changes are seen only by a new instance.
 */
using System;
using Microsoft.Win32;

namespace CheckEmbedded
{
	public class CheckEmbedded
	{
		private bool isMultipegaso;
		private bool isPegasoMobile;
		private bool isAxone3;
		private bool isAxone4;

		public CheckEmbedded()
		{
			// Order does not matter, since each check writes only its own field.
			CheckAxone3();
			CheckAxone4();
			CheckMultipegaso();
			CheckPegasoMobile();
		}

		public bool IsAxone3
		{
			get { return isAxone3; }
		}
		
		public bool IsAxone4
		{
			get { return isAxone4; }
		}
		
		public bool IsMultipegaso
		{
			get { return isMultipegaso; }
		}
		
		public bool IsPegasoMobile
		{
			get { return isPegasoMobile; }
		}
		
		public bool isEmbedded()
		{
			return IsAxone3 || IsAxone4 || IsMultipegaso || IsPegasoMobile;
		}

		public bool isEmbeddedNotAxone4()
		{
			// Same as isEmbedded but ignores IsAxone4.
			return IsAxone3 || IsMultipegaso || IsPegasoMobile;
		}

		private void CheckAxone3()
		{
			isAxone3 = false;
			
			try {
				RegistryKey subkey;
				RegistryKey regkey = Registry.LocalMachine;
				string key = "Software\\TEXAIDC3\\Axone3";
				subkey = regkey.OpenSubKey(key);
				// A missing key makes subkey null, and a missing value makes GetValue return null;
				// either way the call chain throws and the catch leaves the flag false. The
				// value's content is never inspected, so any readable value sets the flag.
				string value = subkey.GetValue("Xp_Embedded").ToString().ToLower(System.Threading.Thread.CurrentThread.CurrentUICulture);

				isAxone3 = true;
			}
			catch {
				isAxone3 = false;
			}
		}
		
		private void CheckAxone4()
		{
			isAxone4 = false;
			
			try {
				RegistryKey subkey;
				RegistryKey regkey = Registry.LocalMachine;
				string key = "SOFTWARE\\texaidc4";
				subkey = regkey.OpenSubKey(key);
				string value = subkey.GetValue("Platform").ToString().ToLower(System.Threading.Thread.CurrentThread.CurrentUICulture);

				// Unlike the other checks, the lowercased value must equal "5". A readable "4"
				// leaves isAxone4 false without throwing.
				if (value == "5")
				{
					isAxone4 = true;
				}
			}
			catch {
				isAxone4 = false;
			}
		}
		
		private void CheckMultipegaso()
		{
			isMultipegaso = false;
			
			try {
				RegistryKey subkey;
				RegistryKey regkey = Registry.LocalMachine;
				string key = "Software\\TEXAIDC3\\Multipegaso";
				subkey = regkey.OpenSubKey(key);
				// Same presence-only test as CheckAxone3, on its own subkey.
				string value = subkey.GetValue("Xp_Embedded").ToString().ToLower(System.Threading.Thread.CurrentThread.CurrentUICulture);

				isMultipegaso = true;
			}
			catch {
				isMultipegaso = false;
			}
		}
		
		private void CheckPegasoMobile()
		{
			isPegasoMobile = false;
			
			try {
				RegistryKey subkey;
				RegistryKey regkey = Registry.LocalMachine;
				string key = "Software\\TEXAIDC3\\PegasoMobile";
				subkey = regkey.OpenSubKey(key);
				// Same presence-only test, on its own subkey.
				string value = subkey.GetValue("Xp_Embedded").ToString().ToLower(System.Threading.Thread.CurrentThread.CurrentUICulture);

				isPegasoMobile = true;
			}
			catch {
				isPegasoMobile = false;
			}
		}
	}
}
