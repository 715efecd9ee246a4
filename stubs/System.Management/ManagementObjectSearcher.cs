// Stand-in for System.Management (Windows WMI), which throws NotImplementedException under Mono.
// Only what LicenseKey.GetMacAddress calls: a searcher for Win32_NetworkAdapterConfiguration,
// answered from this machine's real network adapters (up, not loopback, MAC as "AA:BB:...").
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{

	/// <summary>
	/// WMI 問合せの代替。Win32_NetworkAdapterConfiguration だけに答えます。
	/// </summary>
	public class ManagementObjectSearcher
	{

		private readonly string m_Query;

		public ManagementObjectSearcher( string query )
		{

			m_Query = query ?? string.Empty;

		}

		public ManagementObjectCollection Get()
		{

			List<ManagementObject> list = new();
			if ( m_Query.IndexOf( "Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase ) < 0 ) return new ManagementObjectCollection( list );
			foreach ( NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces() )
			{

				if ( ni.NetworkInterfaceType == NetworkInterfaceType.Loopback || ni.OperationalStatus != OperationalStatus.Up ) continue;
				byte[] mac = ni.GetPhysicalAddress().GetAddressBytes();
				if ( mac.Length == 0 || mac.All( b => b == 0 ) ) continue;
				ManagementObject mo = new();
				mo["MACAddress"] = string.Join( ":", mac.Select( b => b.ToString( "X2" ) ) );
				mo["Description"] = ni.Description;
				list.Add( mo );

			}
			return new ManagementObjectCollection( list );

		}

	}

	/// <summary>
	/// 問合せ結果の集まり。
	/// </summary>
	public class ManagementObjectCollection : IEnumerable<ManagementObject>
	{

		private readonly List<ManagementObject> m_Items;

		internal ManagementObjectCollection( List<ManagementObject> items ) { m_Items = items; }

		public int Count => m_Items.Count;

		public IEnumerator<ManagementObject> GetEnumerator() => m_Items.GetEnumerator();

		Collections.IEnumerator Collections.IEnumerable.GetEnumerator() => m_Items.GetEnumerator();

	}

	/// <summary>
	/// WMI オブジェクト 1 件: 名前で値を引きます。
	/// </summary>
	public class ManagementObject
	{

		private readonly Dictionary<string, object> m_Properties = new( StringComparer.OrdinalIgnoreCase );

		public object this[string propertyName]
		{

			get => m_Properties.TryGetValue( propertyName, out object value ) ? value : null;
			internal set => m_Properties[propertyName] = value;

		}

	}

}
