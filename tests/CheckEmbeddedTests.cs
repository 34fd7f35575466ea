/*
 * Tests CheckEmbedded against a registry stored in a fresh temporary directory named by
 * MONO_REGISTRY_PATH. Each test writes HKLM keys, constructs the checker and asserts its flags,
 * and Dispose clears SOFTWARE afterwards.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace CheckEmbedded
{
	public class CheckEmbeddedTests : IDisposable
	{
		static CheckEmbeddedTests()
		{
			string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(path);
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", path);
		}

		public void Dispose()
		{
			// Passing false avoids an exception when the tree is already gone, as after the loop's
			// own final Dispose call.
			Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE", false);
		}

		[Fact]
		public void XpEmbeddedMarksOnlyItsDevice()
		{
			foreach (string device in new string[] { "Axone3", "Multipegaso", "PegasoMobile" })
			{
				Registry.LocalMachine.CreateSubKey("Software\\TEXAIDC3\\" + device).SetValue("Xp_Embedded", "1");
				CheckEmbedded check = new CheckEmbedded();
				// Clearing keys here gives the next loop device an empty registry; the checker was
				// already built, so its flags stay intact.
				Dispose();

				Assert.Equal(device == "Axone3", check.IsAxone3);
				Assert.False(check.IsAxone4);
				Assert.Equal(device == "Multipegaso", check.IsMultipegaso);
				Assert.Equal(device == "PegasoMobile", check.IsPegasoMobile);
				Assert.True(check.isEmbedded());
				Assert.True(check.isEmbeddedNotAxone4());
			}
		}

		[Fact]
		public void Platform5IsAxone4()
		{
			Registry.LocalMachine.CreateSubKey("SOFTWARE\\texaidc4").SetValue("Platform", "5");
			CheckEmbedded check = new CheckEmbedded();

			Assert.True(check.IsAxone4);
			Assert.True(check.isEmbedded());
			Assert.False(check.isEmbeddedNotAxone4());
		}

		[Fact]
		public void NotADevice()
		{
			Assert.False(new CheckEmbedded().isEmbedded());

			// Platform 4 and an Axone3 key without an Xp_Embedded value must set neither flag.
			Registry.LocalMachine.CreateSubKey("SOFTWARE\\texaidc4").SetValue("Platform", "4");
			Registry.LocalMachine.CreateSubKey("Software\\TEXAIDC3\\Axone3");
			CheckEmbedded check = new CheckEmbedded();

			Assert.False(check.IsAxone4);
			Assert.False(check.IsAxone3);
		}
	}
}
