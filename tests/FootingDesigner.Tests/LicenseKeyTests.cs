/*
 * Checks LicenseKey's serial and key checks on a key built from a fixed product code and shift. A
 * serial the key makes itself passes. A serial with its last character changed, an empty string,
 * another product code, or a key never issued for the serial is refused.
 */
using SYRALIO;
using Xunit;

namespace FootingDesigner.Tests
{
	/// <summary>
	/// The licence rules the start rests on. No test makes a valid key.
	/// </summary>
	public class LicenseKeyTests
	{
		private const string ProductsCode = "FDS001";

		/// <summary>
		/// SerialCode is filled from the key's own GetSerialCode, so the tests start from a serial
		/// it accepts.
		/// </summary>
		private static LicenseKey NewKey()
		{
			LicenseKey key = new() { ProductsCode = ProductsCode, Shift = 5 };
			key.SerialCode = key.GetSerialCode();
			return key;
		}

		[Fact]
		public void SerialCodeIsAcceptedAndADamagedOneRefused()
		{
			LicenseKey key = NewKey();
			string serial = key.SerialCode;
			Assert.True( key.CheckSerialCode( serial ) );

			// The replacement differs from the old last character: "1" if it was "0", otherwise
			// "0".
			string last = serial.Substring( serial.Length - 1 ) == "0" ? "1" : "0";
			Assert.False( key.CheckSerialCode( serial.Substring( 0, serial.Length - 1 ) + last ) );
			Assert.False( key.CheckSerialCode( string.Empty ) );
			Assert.False( new LicenseKey { ProductsCode = "ABC999" }.CheckSerialCode( serial ) );
		}

		[Fact]
		public void KeyNotIssuedForTheSerialCodeIsRefused()
		{
			LicenseKey key = NewKey();
			Assert.False( key.CheckKey( string.Empty ) );
			Assert.False( key.CheckKey( "0" + new string( 'A', 20 ) + "0" ) );
			Assert.False( key.CheckKey( key.SerialCode ) );
		}
	}
}
