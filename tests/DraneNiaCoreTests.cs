using System;
using System.IO;
using System.Linq;
using DraneNia.Core;
using DraneNia.Protection;
using DrareLio.Shell;
using ShellTools = DrareLio.Shell.Tools;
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

	[Fact]
	public void LicenceStateNamesFollowTheEngineValues()
	{
		Assert.Equal(new[] { "Registered", "Trial", "Unprotected", "Invalid", "Full", "Enhanced", "Expired" },
			Enum.GetNames(typeof(vRevealProtection.Type)));
		Assert.Equal(1, (int)vRevealProtection.Type.Trial);
	}

	[Fact]
	public void ShellItemListsFollowTheFileSystem()
	{
		string root = Path.Combine(Path.GetTempPath(), "shell" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(root, "a", "b"));
		Directory.CreateDirectory(Path.Combine(root, ".hidden"));
		File.WriteAllText(Path.Combine(root, "f.avi"), "");
		IntPtr r = IntPtr.Zero, a = IntPtr.Zero, ab = IntPtr.Zero, missing = IntPtr.Zero;
		try
		{
			ShellTools.GetPIDL(root, ref r);
			ShellTools.GetPIDL(root + "\\a", ref a);
			ShellTools.GetPIDL(Path.Combine(root, "a", "b"), ref ab);
			ShellTools.GetPIDL(Path.Combine(root, "none"), ref missing);

			Assert.Equal(new[] { Path.Combine(root, "a") }, ShellTools.GetSubFolders(r));
			Assert.Equal(IntPtr.Zero, missing);
			Assert.True(PIDL.IsParent(r, ab));
			Assert.False(PIDL.IsParent(ab, r));
			Assert.False(PIDL.IsParent(a, a));
			Assert.True(PIDL.ItemIDListSize(ab) > PIDL.ItemIDListSize(a));
			Assert.False(API.ILIsEqual(a, ab));
			Assert.True(PIDL.ILRemoveLastID(ref ab));
			Assert.True(API.ILIsEqual(a, ab));
		}
		finally
		{
			Directory.Delete(root, true);
		}
	}

	[Fact]
	public void MediaInfoReportsAFileThroughTheNativeLibrary()
	{
		string wav = Path.GetTempFileName();
		using (BinaryWriter w = new BinaryWriter(File.Create(wav)))
		{
			w.Write("RIFF".ToCharArray()); w.Write(36 + 1600); w.Write("WAVEfmt ".ToCharArray());
			w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
			w.Write("data".ToCharArray()); w.Write(1600); w.Write(new byte[1600]);
		}
		MediaInfoLib.MediaInfo mi = new MediaInfoLib.MediaInfo();
		try
		{
			Assert.Equal(1, mi.Open(wav));
			Assert.Matches(@"Format\s+: Wave", mi.Inform());
			mi.Close();
			Assert.Equal(0, mi.Open(wav + ".none"));
		}
		finally
		{
			File.Delete(wav);
		}
	}
}
