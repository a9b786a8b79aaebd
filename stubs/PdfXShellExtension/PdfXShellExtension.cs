// Stand-in for the PDF/X shell extension that Explorer asks about a file's PDF/X state.
// That extension is another program and is not here, so it always answers that no
// extension is active: not installed, conformance unknown.
public class PdfXShellExtension
{
	public enum PdfXRescue
	{
		None
	}

	public enum PdfXConformance
	{
		kPDFXUnknown,
		kPDFX1a2001,
		kPDFX1a2003,
		kPDFX32002
	}

	public static bool GetPdfXState(string path, bool isFolder, out bool isPDFXControlInstalled, out PdfXRescue rescue, out PdfXConformance conformance)
	{
		isPDFXControlInstalled = false;
		rescue = PdfXRescue.None;
		conformance = PdfXConformance.kPDFXUnknown;
		return false;
	}
}
