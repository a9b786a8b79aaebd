// Stand-in for the PDF/X shell extension that Explorer asks about a file's PDF/X state.
// That extension is another program and is not here, so it always answers that no
// extension is active: not installed, conformance unknown.
public class a
{
	public enum i
	{
		None
	}

	public enum j
	{
		kPDFXUnknown,
		kPDFX1a2001,
		kPDFX1a2003,
		kPDFX32002
	}

	public static bool gw(string path, bool isFolder, out bool isPDFXControlInstalled, out i rescue, out j conformance)
	{
		isPDFXControlInstalled = false;
		rescue = i.None;
		conformance = j.kPDFXUnknown;
		return false;
	}
}
