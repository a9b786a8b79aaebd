// Stand-in for the converter program (Syrobex_Exploryer) that Explorer opens. That program is
// not here: its two windows are plain windows that show what they were given.
using System;
using System.Windows.Forms;

namespace Syrobex_Exploryer
{
	public class Form1 : Form
	{
		public Form1()
		{
			Text = "Converter (stand-in)";
			Controls.Add(new Label { Dock = DockStyle.Fill, Text = "64-bit system: " + IsSystemArchitectureX64() });
		}

		public static bool IsSystemArchitectureX64()
		{
			return Environment.Is64BitOperatingSystem;
		}
	}

	public class Form2 : Form
	{
		public Form2(string itemName, string folderPath)
		{
			Text = "Edit (stand-in): " + itemName;
			Controls.Add(new Label { Dock = DockStyle.Fill, Text = itemName + Environment.NewLine + folderPath });
		}
	}
}
