using System.Windows.Forms;

/// <summary>
/// Erweitert die ListView-Klasse: beim Scrollen erhält die ListView den Fokus
/// </summary>
internal class ScrollFocusListView : ListView
{

	//--// constructor
	//
	public ScrollFocusListView()
	{
		InitializeComponent();
	}


	//--// Dispose
	//
	protected override void Dispose(bool disposing)
	{
		// Nothing of its own to release; disposal is left to the ListView.
		base.Dispose(disposing);
	}


	#region Windows Form Designer generated code

	private void InitializeComponent()
	{
		//
		// ScrollFocusListView
		//
	}
	#endregion



	//--// private windows-messages
	
	protected override void WndProc(ref Message msg)
	{
		// Scrolling by the scroll bar does not move the focus by itself, so the list takes it here
		// before the message is handled.
		switch (msg.Msg)
		{
			case WM_VSCROLL:
			case WM_HSCROLL:
				Focus();
				break;
		}
	
		// The message is always passed on, so scrolling still works after the focus change.
		base.WndProc (ref msg);
	}

	/// <summary>
	/// Win32 message numbers: 276 is 0x0114 (WM_HSCROLL) and 277 is 0x0115 (WM_VSCROLL).
	/// </summary>
	private const int WM_HSCROLL = 276;       // horizontal scroll
	private const int WM_VSCROLL = 277;       // vertical scroll
}
