// Stand-in for OpenNETCF.Desktop.Communication, the ActiveSync (RAPI) library that talks to a
// Windows Mobile phone. There is no phone here: the phone is the folder named by the environment
// variable RAPI_DEVICE. It is plugged in while that folder exists, and its name is the folder's.
using System;
using System.IO;

namespace OpenNETCF.Desktop.Communication
{
	public class RAPI
	{
		public static string DeviceFolder
		{
			get { return Environment.GetEnvironmentVariable("RAPI_DEVICE") ?? ""; }
		}

		public bool DevicePresent
		{
			get { return DeviceFolder != "" && Directory.Exists(DeviceFolder); }
		}

		// A folder needs no connection: both calls have nothing to do.
		public void Connect()
		{
		}

		public void Disconnect()
		{
		}
	}

	/// <summary>
	/// The phone's registry: only HKEY_LOCAL_MACHINE\Ident\Name, the device's name, is known.
	/// </summary>
	public class CERegistryKey
	{
		private readonly string m_strName;

		internal CERegistryKey(string strName)
		{
			m_strName = strName;
		}

		public CERegistryKey OpenSubKey(string strSubKey)
		{
			return new CERegistryKey(m_strName == "" ? strSubKey : m_strName + "\\" + strSubKey);
		}

		public object GetValue(string strValue)
		{
			if (m_strName == "Ident" && strValue == "Name")
				return Path.GetFileName(RAPI.DeviceFolder.TrimEnd('/', '\\'));
			return null;
		}
	}

	public static class CERegistry
	{
		public static readonly CERegistryKey LocalMachine = new CERegistryKey("");
	}
}
