using System;
using System.Linq;
using DraneNia.Core;
using DraneNia.Protection;
using Xunit;

public class DraneNiaCoreTests
{
	[Fact]
	public void FingerprintsHaveTheLongAndShortFormats()
	{
		byte[] fp = Enumerable.Range(0, 32).Select(i => (byte)i).ToArray();

		Assert.Equal("000102030405060708090A0B0C0D0E0F101112131415161718191A1B1C1D1E1F", FingerPrintTool.BuildLongFP(fp));
		Assert.Equal("3677-31F1-7BF5-C2A9", FingerPrintTool.BuildShortFP(fp));
		Assert.Equal("", FingerPrintTool.BuildShortFP(new byte[31]));
		// Without the engine and WMI every source falls back to fixed bytes; the id keeps its shape.
		Assert.Matches("^[0-9A-F]{4}-[0-9A-F]{4}$", vRevealProtection.GetHardwareId());
	}
}
