/*
 * Holds an enabled flag, a title and a start/end time pair, and stores them in one child element
 * that it creates under the given XML parent. Writing happens only for the three listed file
 * types, and the two times are written only for the serializable data set, each as a Base64 string
 * of UTF-16 bytes. The version 5 and version 6 readers restore only the flag and the title, and
 * the version 4 reader does nothing, so the shown code never reads the times back.
 */
using System;
using System.Text;
using System.Xml;

class DateRangeSettings:XmlSettingsBase
		{
		private bool enabled;
    private string title;
    private DateTime startTime;
    private DateTime endTime;

    public DateRangeSettings()
		    {
				}

		public bool Enabled
		    {
				get { return enabled; }
				set { enabled = value; }
		    }

    public string Title
    {
        get { return title; }
        set { title = value; }
    }

    public DateTime EndTime
    {
        get { return endTime; }
        set { endTime = value; }
    }

    public DateTime StartTime
    {
        get { return startTime; }
        set { startTime = value; }
    }


		/// <summary>
		/// Only the flag and the title are reset; StartTime and EndTime keep whatever values they
		/// already had.
		/// </summary>
		public override void ResetState()
		    {
				Enabled = false;
				Title = string.Empty;
		    }

		public override void OnInitialized()
		    {
		    }

    /// <summary>
    /// A time equal to DateTime.MinValue is treated as unset and replaced by a fixed table string;
    /// any other time is formatted with a table format string. A second table string is then
    /// appended, and the bytes are Base64-encoded.
    /// </summary>
    private string TimeToString(DateTime time)
    {
        string timeString = time == DateTime.MinValue ? StringTable.een(37616) : time.ToString(StringTable.een(37610)); ;
        System.IO.MemoryStream memStream = new System.IO.MemoryStream();
        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memStream, Encoding.Unicode);

        // BinaryWriter.Write(char[]) writes only the encoded characters, with no length prefix.
        // With Encoding.Unicode that is two bytes per character, so the two strings end up back to
        // back in the stream.
        writer.Write(timeString.ToCharArray()); writer.Write(StringTable.een(37601).ToCharArray());

        byte[] data = memStream.ToArray();
        return Convert.ToBase64String(data, Base64FormattingOptions.None);
    }

    public override void CreateXml(XmlElement parent, XmlSettingsBase.EntryFileType FileType, JalroRio.EvaDataSet.ApplicationsRow EntryPointRow)
		    {
				// Any other file type returns here, before an element is created.
				switch(FileType)
				    {
						case EntryFileType.SavedAsroot:
						case EntryFileType.CheckoutInfo:
						case EntryFileType.SerializableDataSet:
								break;
				    default:
								return;
				    }

				XmlElement elementRoot = parent.OwnerDocument.CreateElement(StringTable.een(37607));
				parent.AppendChild(elementRoot);
				SetBoolAttribute(elementRoot, StringTable.een(37522), Enabled);
				SetCleanAttribute(elementRoot, StringTable.een(37508), Title);
                // The times are emitted only in this case; the other two file types carry just the
                // flag and the title.
                if (FileType == EntryFileType.SerializableDataSet)
                {
                    elementRoot.SetAttribute(StringTable.een(37558), TimeToString(StartTime));
                    elementRoot.SetAttribute(StringTable.een(37543), TimeToString(EndTime));
                }
		    }

    /// <summary>
    /// Version 4 data leaves every property unchanged.
    /// </summary>
    protected override void ReadVersion4(XmlElement e, XmlSettingsBase.EntryFileType FileType)
		    {
		    }

		protected override void ReadVersion5(XmlElement e, XmlSettingsBase.EntryFileType FileType)
		    {
				switch(FileType)
				    {
						case EntryFileType.SavedAsroot:
						case EntryFileType.CheckoutInfo:
						case EntryFileType.SerializableDataSet:
							break;
						default:
								return;
				    }

				// The indexer returns the first child element with this name, or null. When the
				// element is missing, Enabled and Title keep their current values.
				XmlElement elementRoot = e[StringTable.een(37607)];

				if (elementRoot!=null)
				    {
        				Enabled = IsBoolAttributeTrue(elementRoot, StringTable.een(37522));
        				Title = GetAttributeOrEmpty(elementRoot, StringTable.een(37508));
				    }
		    }

		protected override void ReadVersion6(XmlElement e, XmlSettingsBase.EntryFileType FileType)
		    {
				switch(FileType)
				    {
						case EntryFileType.SavedAsroot:
						case EntryFileType.CheckoutInfo:
						case EntryFileType.SerializableDataSet:
							break;
						default:
								return;
				    }

				XmlElement elementRoot = e[StringTable.een(37607)];

				if (elementRoot!=null)
				    {
        				// Uses the same element and attribute names as version 5, but reads them
        				// through different helpers.
        				Enabled = GetBoolAttributeOrFalse(elementRoot, StringTable.een(37522));
        				Title = GetCleanAttributeOrEmpty(elementRoot, StringTable.een(37508));
				    }
		    }
		}
