// Stand-in for the WMI members that Explorer calls (Mono does not implement System.Management).
// It answers a WQL query on Win32_LogicalDisk from the machine's drives (System.IO.DriveInfo),
// under WMI's own property names; a query or a property it does not know raises
// ManagementException, as WMI does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
	public class ManagementException : SystemException
	{
		public ManagementException(string message) : base(message) { }
	}

	public class ManagementBaseObject
	{
		private readonly Dictionary<string, object> properties;

		internal ManagementBaseObject(Dictionary<string, object> properties)
		{
			this.properties = properties;
		}

		public object this[string propertyName]
		{
			get
			{
				object value;
				if (propertyName == null || !properties.TryGetValue(propertyName, out value))
					throw new ManagementException("Not found");
				return value;
			}
		}
	}

	public class ManagementObject : ManagementBaseObject
	{
		internal ManagementObject(Dictionary<string, object> properties) : base(properties) { }
	}

	public class ManagementObjectCollection : IEnumerable
	{
		private readonly List<ManagementObject> items;

		internal ManagementObjectCollection(List<ManagementObject> items)
		{
			this.items = items;
		}

		public ManagementObjectEnumerator GetEnumerator()
		{
			return new ManagementObjectEnumerator(items);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public class ManagementObjectEnumerator : IEnumerator, IDisposable
		{
			private readonly List<ManagementObject> items;
			private int index = -1;

			internal ManagementObjectEnumerator(List<ManagementObject> items)
			{
				this.items = items;
			}

			public ManagementBaseObject Current { get { return items[index]; } }

			object IEnumerator.Current { get { return Current; } }

			public bool MoveNext()
			{
				return ++index < items.Count;
			}

			public void Reset()
			{
				index = -1;
			}

			public void Dispose() { }
		}
	}

	public class ManagementObjectSearcher
	{
		private static readonly Regex Wql = new Regex(@"^\s*select\s+(?<props>\*|\w+(\s*,\s*\w+)*)\s+from\s+(?<cls>\w+)\s*$", RegexOptions.IgnoreCase);
		private static readonly string[] DiskProperties = { "Name", "DriveType" };
		private readonly string queryString;

		public ManagementObjectSearcher(string queryString)
		{
			this.queryString = queryString;
		}

		public ManagementObjectCollection Get()
		{
			Match m = queryString == null ? Match.Empty : Wql.Match(queryString);
			if (!m.Success)
				throw new ManagementException("Invalid query");
			if (!string.Equals(m.Groups["cls"].Value, "Win32_LogicalDisk", StringComparison.OrdinalIgnoreCase))
				throw new ManagementException("Invalid class");
			List<string> selected = new List<string>();
			foreach (string p in m.Groups["props"].Value.Split(','))
			{
				string name = p.Trim();
				if (name == "*")
				{
					selected.AddRange(DiskProperties);
					continue;
				}
				string known = Array.Find(DiskProperties, d => string.Equals(d, name, StringComparison.OrdinalIgnoreCase));
				if (known == null)
					throw new ManagementException("Invalid query");
				selected.Add(known);
			}
			List<ManagementObject> items = new List<ManagementObject>();
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
				foreach (string name in selected)
				{
					// System.IO.DriveType numbers its members as WMI numbers DriveType.
					values[name] = name == "Name" ? (object)drive.Name.TrimEnd('\\') : (uint)drive.DriveType;
				}
				items.Add(new ManagementObject(values));
			}
			return new ManagementObjectCollection(items);
		}
	}
}
