/*
 * Builds one CheckEmbedded instance and prints its four device flags and both embedded checks to
 * the console.
 */
using System;

namespace Example
{
	public class Example
	{
		public static void Main()
		{
			// All six printed values come from this single instance.
			CheckEmbedded.CheckEmbedded check = new CheckEmbedded.CheckEmbedded();

			Console.WriteLine("IsAxone3: " + check.IsAxone3);
			Console.WriteLine("IsAxone4: " + check.IsAxone4);
			Console.WriteLine("IsMultipegaso: " + check.IsMultipegaso);
			Console.WriteLine("IsPegasoMobile: " + check.IsPegasoMobile);
			Console.WriteLine("isEmbedded(): " + check.isEmbedded());
			Console.WriteLine("isEmbeddedNotAxone4(): " + check.isEmbeddedNotAxone4());
		}
	}
}
