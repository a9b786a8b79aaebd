/*
 * Holds an application name and a path split into a root prefix and a relative part, and writes
 * them as attributes directly on the parent element. FullPath joins the two parts with a separator
 * string; setting FullPath splits the value against the names from SandboxPresets.GetPresets, or
 * falls back to an empty prefix with the whole value as the relative part. OnInitialized throws a
 * SessionException when the joined path or the app name is empty, so ResetState or a read has to
 * fill both first. Readers for versions 4 to 6 set FullPath only for checkout info and the
 * serializable data set, matching what CreateXml writes.
 */
using System;
using System.Xml;
using JalroRio;
using static JalroRio.EvaLang.LangKeys;

class PathSettings:XmlSettingsBase
    {
        private string rootPrefix;
        private string relativePath;
        private string appName;
        public PathSettings()
        { }

        public string RootPrefix
        {
            get { return rootPrefix; }
            set { rootPrefix = value; }
        }
        public string RelativePath
        {
            get
            {
                return relativePath;
            }
            set { relativePath = value; }
        }
        /// <summary>
        /// The separator is inserted only when the prefix part is non-empty and the relative part
        /// does not already start with it. Example: prefix "A" and relative "b" give "A", then the
        /// separator, then "b"; a null prefix with "b" gives "b"; both null give "".
        /// </summary>
        public string FullPath
        {
            get
            {
                string _path = "";
                if (rootPrefix != null)
                    _path = rootPrefix;
                if (relativePath != null)
                {
                    if (!relativePath.StartsWith(StringTable.een(37462)) && _path != "")
                        _path += StringTable.een(37462);
                    _path += relativePath;
                }
                return _path;
            }
            set
            {
                // Both parts are cleared first, so the null check below can tell whether any
                // preset matched.
                RootPrefix = null;
                RelativePath = null;
                foreach (CreateRequest preset in SandboxPresets.GetPresets())
                {
                    // The first preset whose Name starts the value wins; string.StartsWith(string)
                    // compares culture-sensitively. Example: a preset "P" with the value "Pabc"
                    // gives the prefix "P" and the relative part "abc".
                    if (value.StartsWith(preset.Name))
                    {
                        // Only when the whole value equals this table string is the separator
                        // appended before splitting, so the relative part then ends with the
                        // separator.
                        if (string.Compare(Convert.ToString(value), StringTable.een(37460)) == 0)
                            value += StringTable.een(37462);
                        rootPrefix = preset.Name;
                        relativePath = value.Substring(preset.Name.Length);
                        break;
                    }
                }
                // No preset matched, so the prefix becomes "" and the whole value becomes the
                // relative part. The getter then returns the value unchanged, because no separator
                // is added after an empty prefix.
                if ((rootPrefix == null) && (relativePath == null))
                {
                    rootPrefix = "";
                    relativePath = value;
                    return;
                }
                return;
            }
        }
        public string AppName
        {
            get
            {
                return appName;
            }
            set
            {
                appName = value;
                // Non-empty names are trimmed, and null or empty names are stored as given. A name
                // of only spaces becomes "", which OnInitialized rejects.
                if (!string.IsNullOrEmpty(appName))
                {
                    appName = appName.Trim();
                }
            }
        }


        public override void ResetState()
        {
            // The property setters are used, so AppName is trimmed here as well.
            AppName = StringTable.een(37450);
            RootPrefix = StringTable.een(37453);
            RelativePath = StringTable.een(37499);
        }

        public override void OnInitialized()
        {
            // The path is checked before the app name, so a missing path is reported first.
            bool noFullPath = string.IsNullOrEmpty(FullPath);

            if (noFullPath)
            {
                throw new ApplicationController.SessionException(Program.Localizer.Translate(EvaSession.msg_error_Build_SandboxPathMissing));
            }
            if (string.IsNullOrEmpty(appName))
            {
                throw new ApplicationController.SessionException(Program.Localizer.Translate(EvaSession.msg_error_NoAppName));
            }
        }


        public override void CreateXml(XmlElement parent, XmlSettingsBase.EntryFileType FileType, EvaDataSet.ApplicationsRow EntryPointRow)
        {
            switch (FileType)
            {
                case EntryFileType.SavedAsroot:
                case EntryFileType.CheckoutInfo:
                case EntryFileType.SerializableDataSet:
                    break;
                default:
                    return;
            }

            // The attributes go onto parent itself, not onto a child element. AppName is written
            // for all three accepted file types.
            SetCleanAttribute(parent, StringTable.een(37491), AppName);

            switch (FileType)
            {
                case EntryFileType.CheckoutInfo:
                case EntryFileType.SerializableDataSet:
                    SetCleanAttribute(parent, StringTable.een(37483), FullPath);
                    break;
            }

            if (FileType == EntryFileType.SerializableDataSet)
            {
                // The serializable data set carries AppName a second time, under another attribute
                // name.
                SetCleanAttribute(parent, StringTable.een(37479), AppName);
            }
        }

        protected override void ReadVersion4(XmlElement e, XmlSettingsBase.EntryFileType FileType)
        {
            switch (FileType)
            {
                case EntryFileType.SavedAsroot:
                case EntryFileType.CheckoutInfo:
                case EntryFileType.SerializableDataSet:
                    break;
                default:
                    return;
            }

            if (e.HasAttribute(StringTable.een(37491)))
                AppName = e.GetAttribute(StringTable.een(37491));

            switch (FileType)
            {
                case EntryFileType.CheckoutInfo:
                case EntryFileType.SerializableDataSet:
                    // XmlElement.GetAttribute returns an empty string for a missing attribute.
                    // Unless a preset name is empty, this leaves both parts empty, and
                    // OnInitialized then throws.
                    FullPath = e.GetAttribute(StringTable.een(37483));
                    break;
            }

            if (FileType == EntryFileType.SerializableDataSet)
            {
                // Overwrites the AppName read above; if the attribute is missing, GetAttribute
                // gives an empty string.
                AppName = e.GetAttribute(StringTable.een(37397));
            }
        }

        protected override void ReadVersion5(XmlElement e, XmlSettingsBase.EntryFileType FileType)
        {
            switch (FileType)
            {
                case EntryFileType.SavedAsroot:
                case EntryFileType.CheckoutInfo:
                case EntryFileType.SerializableDataSet:
                    break;
                default:
                    return;
            }

            if (e.HasAttribute(StringTable.een(37491)))
                AppName = e.GetAttribute(StringTable.een(37491));

            switch (FileType)
            {
                case EntryFileType.CheckoutInfo:
                case EntryFileType.SerializableDataSet:
                    FullPath = e.GetAttribute(StringTable.een(37483));
                    break;
            }
        }

        protected override void ReadVersion6(XmlElement e, XmlSettingsBase.EntryFileType FileType)
        {
            switch (FileType)
            {
                case EntryFileType.SavedAsroot:
                case EntryFileType.CheckoutInfo:
                case EntryFileType.SerializableDataSet:
                    break;
                default:
                    return;
            }

            // Unlike versions 4 and 5, AppName is assigned without a HasAttribute check.
            AppName = GetCleanAttribute(e, StringTable.een(37491));

            switch (FileType)
            {
                case EntryFileType.CheckoutInfo:
                case EntryFileType.SerializableDataSet:
                    FullPath = GetCleanAttribute(e, StringTable.een(37483));
                    break;
            }
        }
    }
