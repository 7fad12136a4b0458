/*
 * Builds a 32-byte machine identifier from four hardware readings queried through WMI: the disk
 * SMART serial, the CPU processor ID, a network adapter MAC address and the SMBIOS BIOS version.
 * Each reading is reduced to 8 bytes taken from an MD5 hash of its ASCII text. A reading that
 * throws is replaced by the fixed EMPTY_BYTES block, so a fingerprint is still produced.
 * CheckFingerPrint recomputes the fingerprint, passing the stored MAC slot so the same adapter is
 * found again, and accepts when at least two of the four 8-byte slots match.
 */
using System;
using System.Text;
using System.Management;
using System.Security;
using System.Security.Cryptography;

namespace DraneNia.Core
{
	public class Fingerprint
	{
		/// <summary>
		/// Fallback for any reading that throws; it holds exactly 8 bytes, so the 8-byte BlockCopy
		/// into its slot still succeeds.
		/// </summary>
		static byte[] EMPTY_BYTES = {3,1,4,1,5,9,2,6};

		/// <summary>
		/// Turns on the adapter listing printed by GetMacAddress; CheckFingerPrint clears it before
		/// recomputing.
		/// </summary>
		bool consoleOut;

		public byte[] GetFingetprint()
		{
			return GetFingerPrint(0);
		}

		/// <summary>
		/// A macToFind of zero picks the first IP-enabled adapter; a nonzero value is a stored MAC
		/// hash to search for.
		/// </summary>
		byte[] GetFingerPrint(long macToFind)
		{
			byte[] biosVersion = null;
			byte[] macAddress = null;
			byte[] diskDriveSerial = null;
			byte[] cpuID = null;

			// get BIOS version
			try { biosVersion = GetSmBiosBiosVersion(); }
			catch(Exception) { biosVersion = EMPTY_BYTES; }

			// get MAC address
			try { macAddress = GetMacAddress(macToFind); }
			catch(Exception) { macAddress = EMPTY_BYTES; }

			// get Hard disk serial
			try { diskDriveSerial = GetSmartSerial(); }
			catch(Exception) { diskDriveSerial = EMPTY_BYTES; }

			// get CPUID
			try { cpuID = GetCpuId(); }
			catch(Exception) { cpuID = EMPTY_BYTES; }

			// 32 byte fingerprint
			// first 8 bytes hard disk serial
			// second 8 bytes the cpu id
			// third 8 bytes the mac address of the device
			// last 8 bytes the smbios reported BIOS string
			byte[] fingerprint = new byte[32];
			// Each source is exactly 8 bytes (GetBytes of a long, or EMPTY_BYTES), so each copy
			// fills exactly one slot.
			Buffer.BlockCopy(diskDriveSerial, 0, fingerprint, 0, 8);
			Buffer.BlockCopy(cpuID, 0, fingerprint, 8, 8);
			Buffer.BlockCopy(macAddress, 0, fingerprint, 16, 8);
			Buffer.BlockCopy(biosVersion, 0, fingerprint, 24, 8);
			return fingerprint;
		}

		byte[] GetSmartSerial()
		{
			string hdserial = Common.getSMARTSerialNumber();
			// GetBytes uses machine byte order, the same order ToInt64 reads back in
			// CheckFingerPrint.
			byte[] bytes = BitConverter.GetBytes(GetHashCode(hdserial));
			return bytes;
		}

		byte[] GetSmBiosBiosVersion()
		{
			ManagementObjectCollection moc = null;
			ManagementObjectSearcher query = new ManagementObjectSearcher( "Select * From Win32_BIOS" );
			moc = query.Get();

			string version = "";
			// With several BIOS instances the last version wins; with none, the empty string is
			// hashed.
			foreach( ManagementObject mo in moc )
			{
				version = mo["SMBIOSBIOSVersion"].ToString();
			}
			version = version != null ? version : "none";


			byte[] bytes = BitConverter.GetBytes(GetHashCode(version));
			return bytes;
		}
		byte[] GetMacAddress(long macToFindHash)
		{
			ManagementClass System_ManagementClass1 = new ManagementClass("Win32_NetworkAdapterConfiguration"); 
			ManagementObjectCollection System_ManagementObjectCollection1 = System_ManagementClass1.GetInstances();

			string macAddress = string.Empty;

			if(consoleOut) Console.WriteLine( ">> Network:" );

			foreach( ManagementObject System_ManagementObject in System_ManagementObjectCollection1 )
			{
				try
				{
					// A null Caption or IpEnabled throws here; the catch below skips that adapter.
					string name = System_ManagementObject["Caption"].ToString();
					string mac = "";
					if(System_ManagementObject["MacAddress"] != null)
						mac = System_ManagementObject["MacAddress"].ToString();
					else continue; // we do not want this entity
					string enabled = System_ManagementObject["IpEnabled"].ToString();

					if(consoleOut) Console.WriteLine( ">>>net device: "+name+"  mac: "+mac+"    isEnabled: "+enabled );

					// In matching mode the first adapter whose MAC hash equals the stored value is
					// returned at once; if none matches, macAddress stays empty and the empty
					// string's hash is returned.
					if(macToFindHash != 0) // we are checking fingerprint
					{
						if( GetHashCode(mac) != macToFindHash)
							continue; // not our mac not skip
						macAddress = mac;
						byte[] bytes = BitConverter.GetBytes(GetHashCode(macAddress));
						return bytes;
					}


					// Without a target, the first adapter reporting IpEnabled "True" is kept and
					// later ones are ignored.
					if( macAddress == string.Empty && enabled == "True" )
					{
						macAddress = mac;
					}

				}
				catch ( System.Exception )
				{
				}
			} // foreach


			byte[] macBytes = BitConverter.GetBytes(GetHashCode(macAddress));
			return macBytes;
		}

		byte[] GetCpuId()
		{
			string cpuInfo = string.Empty;

			ManagementClass System_ManagementClass1 = new ManagementClass("win32_processor");
			ManagementObjectCollection System_ManagementObjectCollection1 = System_ManagementClass1.GetInstances();

			foreach( ManagementObject System_ManagementObject in System_ManagementObjectCollection1 )
			{
				// Only the first processor's ID is used.
				if( cpuInfo == "" )
				{
					cpuInfo = System_ManagementObject.Properties[ "processorID" ].Value.ToString();
					break;
				}
			}

			byte[] bytes = BitConverter.GetBytes(GetHashCode(cpuInfo));
			return bytes;
		}

		public bool CheckFingerPrint(byte[] fingerprint)
		{
			consoleOut = false;

			byte[] macHashBytes = new byte[8];
			// Reading slot 16–23 as a long recovers the value GetHashCode produced for the stored
			// MAC. An input shorter than 32 bytes throws.
			Buffer.BlockCopy(fingerprint, 16,macHashBytes,0, 8);
			long macToFindFromFingerprint = BitConverter.ToInt64(macHashBytes,0);


			byte[] newFingerPrint = GetFingerPrint(macToFindFromFingerprint);
			// Example: if only the disk changed, three slots match and the check passes; if disk
			// and CPU changed, two match and it still passes; with one match it fails.
			int breakPoints = 0;

			int p1 = 1;
			for(int i=0; i< 8; i++)
			{
				if(fingerprint[i] != newFingerPrint[i]) { p1=0; break; }
			}
			breakPoints+=p1;

			int p2 = 1;
			for(int i=8; i< 16; i++)
			{
				if(fingerprint[i] != newFingerPrint[i]) { p2=0; break; }
			}
			breakPoints+=p2;

			int p3 = 1;
			for(int i=16; i< 24; i++)
			{
				if(fingerprint[i] != newFingerPrint[i]) { p3=0; break; }
			}
			breakPoints+=p3;

			int p4 = 1;
			for(int i=24; i< 32; i++)
			{
				if(fingerprint[i] != newFingerPrint[i]) { p4 = 0; break; }
			}
			breakPoints+=p4;


			// Prints all 32 byte pairs whatever consoleOut holds.
			for(int i=0; i< 32; i++)
			{
				Console.WriteLine(""+i+"  orig: "+fingerprint[i]+" \t"+newFingerPrint[i]+"  :new");
			}

			Console.WriteLine("Fingerprint check points: "+breakPoints);
			if(breakPoints >= 2) // at least 2 pass
				return true;
			else
				return false;
		}

		long GetHashCode(string str)
		{
			ASCIIEncoding Encoding = new ASCIIEncoding();
			Byte[] sourceBytes       = Encoding.GetBytes( str );
			MD5 Hasher           = new MD5CryptoServiceProvider();
			byte[] destinationBytes  = Hasher.ComputeHash( sourceBytes );
			// Keeps the first 8 of MD5's 16 bytes; ASCIIEncoding turns non-ASCII characters into
			// '?' before hashing.
			long destinationLong   = BitConverter.ToInt64( destinationBytes,0);
			return destinationLong;
		}
	}
}
