using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace JalroRio
{
    /// <summary>
    /// Typed data set of a project: the application entries, their environment variables and file
    /// associations, plus the two tables of a usage upload. Each row property reads and writes the
    /// column of its own name; the other names the files use for the same column forward to it. An
    /// empty cell reads as null, false, zero or Guid.Empty. The icon and file-node columns hold live
    /// objects and are hidden, so WriteXml/ReadXml carry every other column.
    /// </summary>
    internal class EvaDataSet : DataSet
    {
        public EvaDataSet()
            : base("EvaDataSet")
        {
            Tables.Add(new ApplicationsDataTable());
            Tables.Add(new EnvironmentVariablesDataTable());
            Tables.Add(new FileAssociationsDataTable());
            Tables.Add(new TalneTixUploadDataTable());
            Tables.Add(new AppListDataTable());
            Tables.Add(new DataTable("BuildEntries"));
            // No constraints: the files clear the Applications table on their own, and a child row
            // whose application is gone reads back with no parent.
            Relations.Add(new DataRelation(EnvironmentVariablesRow.Relation, Applications.IdColumn, EnvironmentVariables.ApplicationIdColumn, false));
            Relations.Add(new DataRelation(AssociationRow.Relation, Applications.IdColumn, FileAssociations.Columns["ApplicationId"], false));
        }

        public ApplicationsDataTable Applications { get { return (ApplicationsDataTable)Tables["Applications"]; } }
        public EnvironmentVariablesDataTable EnvironmentVariables { get { return (EnvironmentVariablesDataTable)Tables["EnvironmentVariables"]; } }
        public FileAssociationsDataTable FileAssociations { get { return (FileAssociationsDataTable)Tables["FileAssociations"]; } }
        public TalneTixUploadDataTable TalneTixUpload { get { return (TalneTixUploadDataTable)Tables["TalneTixUpload"]; } }
        public AppListDataTable AppList { get { return (AppListDataTable)Tables["AppList"]; } }
        public DataTable BuildEntries { get { return Tables["BuildEntries"]; } }

        /// <summary>
        /// Table base: adds columns by name and type.
        /// </summary>
        public abstract class EvaTable : DataTable
        {
            protected EvaTable(string name)
                : base(name)
            {
            }

            protected DataColumn AddColumn(string name, Type type)
            {
                DataColumn column = Columns.Add(name, type);
                // Bool columns start as false, so a flag never set reads false in filters too.
                if (type == typeof(bool))
                    column.DefaultValue = false;
                return column;
            }

            protected void AddColumns(Type type, params string[] names)
            {
                foreach (string name in names)
                    AddColumn(name, type);
            }

            /// <summary>
            /// An auto-numbered key column, as the relations and the row key filters use.
            /// </summary>
            protected void AddKeyColumn()
            {
                DataColumn column = AddColumn("Id", typeof(int));
                column.AutoIncrement = true;
                column.AutoIncrementSeed = 1;
            }

            /// <summary>
            /// A column holding a live object (an icon, a tree node); it is not written to XML.
            /// </summary>
            protected void AddHiddenColumn(string name)
            {
                AddColumn(name, typeof(object)).ColumnMapping = MappingType.Hidden;
            }
        }

        /// <summary>
        /// Row base: each typed property names its column through the caller's member name.
        /// </summary>
        public abstract class EvaRow : DataRow
        {
            protected EvaRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            protected T Get<T>([CallerMemberName] string column = null)
            {
                object value = this[column];
                return value is DBNull ? default(T) : (T)value;
            }

            protected void Set(object value, [CallerMemberName] string column = null)
            {
                this[column] = value ?? DBNull.Value;
            }
        }

        public class ApplicationsDataTable : EvaTable
        {
            public ApplicationsDataTable()
                : base("Applications")
            {
                AddKeyColumn();
                AddColumn("AppGuid", typeof(Guid));
                AddColumns(typeof(string), "Name", "AppPath", "FullPath", "PathS", "AppFileName", "AppFolderPath", "AppWorkingDir",
                    "FullWorkingDir", "WorkingPathS", "AppCmdLine", "Comment", "Code", "Msg", "Time", "Details");
                AddColumns(typeof(bool), "IsSelected", "IsAdditionalApp", "IsSwitchLocked", "IsNew");
                AddHiddenColumn("AppIcon32");
                AddHiddenColumn("AppIcon16");
                AddHiddenColumn("Node");
            }

            public DataColumn IdColumn { get { return Columns["Id"]; } }
            public DataColumn RowkeyColumn { get { return IdColumn; } }
            public DataColumn AppGuidColumn { get { return Columns["AppGuid"]; } }
            public DataColumn NameColumn { get { return Columns["Name"]; } }
            public DataColumn IsSelectedColumn { get { return Columns["IsSelected"]; } }
            public DataColumn IsAdditionalAppColumn { get { return Columns["IsAdditionalApp"]; } }
            public int Count { get { return Rows.Count; } }

            public ApplicationsRow NewApplicationsRow() { return (ApplicationsRow)NewRow(); }
            public void AddRow(ApplicationsRow row) { Rows.Add(row); }

            protected override Type GetRowType() { return typeof(ApplicationsRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ApplicationsRow(builder); }
        }

        /// <summary>
        /// One application entry. The file writes its columns under three naming schemes: the
        /// descriptive names (entry dialog, stores), the lower-case names (scanner, XML record) and
        /// short ones (controller, association panel); all of them meet in the columns below.
        /// </summary>
        public class ApplicationsRow : EvaRow
        {
            internal ApplicationsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int Id { get { return Get<int>(); } }
            public Guid AppGuid { get { return Get<Guid>(); } set { Set(value); } }
            public string Name { get { return Get<string>(); } set { Set(value); } }
            /// <summary>The path as entered or as found in the tree.</summary>
            public string AppPath { get { return Get<string>(); } set { Set(value); } }
            /// <summary>The cleaned path on disk; icons are read from it.</summary>
            public string FullPath { get { return Get<string>(); } set { Set(value); } }
            /// <summary>The path resolved against the virtual file tree.</summary>
            public string PathS { get { return Get<string>(); } set { Set(value); } }
            public string AppFileName { get { return Get<string>(); } set { Set(value); } }
            public string AppFolderPath { get { return Get<string>(); } set { Set(value); } }
            public string AppWorkingDir { get { return Get<string>(); } set { Set(value); } }
            public string FullWorkingDir { get { return Get<string>(); } set { Set(value); } }
            public string WorkingPathS { get { return Get<string>(); } set { Set(value); } }
            public string AppCmdLine { get { return Get<string>(); } set { Set(value); } }
            public string Comment { get { return Get<string>(); } set { Set(value); } }
            public string Code { get { return Get<string>(); } set { Set(value); } }
            public string Msg { get { return Get<string>(); } set { Set(value); } }
            public string Time { get { return Get<string>(); } set { Set(value); } }
            public string Details { get { return Get<string>(); } set { Set(value); } }
            /// <summary>The entry is switched on (shown ticked, written to the package).</summary>
            public bool IsSelected { get { return Get<bool>(); } set { Set(value); } }
            /// <summary>One of the controller's helper entries rather than an application of the project.</summary>
            public bool IsAdditionalApp { get { return Get<bool>(); } set { Set(value); } }
            public bool IsSwitchLocked { get { return Get<bool>(); } set { Set(value); } }
            public bool IsNew { get { return Get<bool>(); } set { Set(value); } }
            /// <summary>An Icon or a Bitmap.</summary>
            public object AppIcon32 { get { return Get<object>(); } set { Set(value); } }
            public object AppIcon16 { get { return Get<object>(); } set { Set(value); } }
            public FileSystemEntry Node { get { return Get<FileSystemEntry>(); } set { Set(value); } }

            public Guid AppId { get { return AppGuid; } set { AppGuid = value; } }
            public Guid uniqueId { get { return AppGuid; } set { AppGuid = value; } }
            public string AppName { get { return Name; } set { Name = value; } }
            public string name { get { return Name; } set { Name = value; } }
            public string LookupName { get { return Name; } set { Name = value; } }
            public string path { get { return AppPath; } set { AppPath = value; } }
            public string fullPath { get { return FullPath; } set { FullPath = value; } }
            public string pathS { get { return PathS; } set { PathS = value; } }
            public string file { get { return AppFileName; } set { AppFileName = value; } }
            public string workDir { get { return AppFolderPath; } set { AppFolderPath = value; } }
            public string workingPath { get { return AppWorkingDir; } set { AppWorkingDir = value; } }
            public string workingPathS { get { return WorkingPathS; } set { WorkingPathS = value; } }
            public string args { get { return AppCmdLine; } set { AppCmdLine = value; } }
            public string comment { get { return Comment; } set { Comment = value; } }
            public bool Enabled { get { return IsSelected; } set { IsSelected = value; } }
            public bool Active { get { return IsSelected; } set { IsSelected = value; } }
            public bool enabled { get { return IsSelected; } set { IsSelected = value; } }
            public bool isSpecial { get { return IsAdditionalApp; } set { IsAdditionalApp = value; } }
            public bool Locked { get { return IsSwitchLocked; } set { IsSwitchLocked = value; } }
            public object icon { get { return AppIcon32; } set { AppIcon32 = value; } }
            public object iconSmall { get { return AppIcon16; } set { AppIcon16 = value; } }
            public FileSystemEntry node { get { return Node; } set { Node = value; } }
        }

        public class EnvironmentVariablesDataTable : EvaTable
        {
            public EnvironmentVariablesDataTable()
                : base("EnvironmentVariables")
            {
                AddKeyColumn();
                AddColumns(typeof(string), "VariableName", "VariableValue");
                AddColumn("ApplicationId", typeof(int));
            }

            public DataColumn IdColumn { get { return Columns["Id"]; } }
            public DataColumn VariableNameColumn { get { return Columns["VariableName"]; } }
            public DataColumn ApplicationIdColumn { get { return Columns["ApplicationId"]; } }

            /// <summary>
            /// A null application makes a variable of the whole package.
            /// </summary>
            public EnvironmentVariablesRow AddEnvironmentVariablesRow(string variableName, string variableValue, ApplicationsRow parentApplicationsRow)
            {
                EnvironmentVariablesRow row = (EnvironmentVariablesRow)NewRow();
                row.VariableName = variableName;
                row.VariableValue = variableValue;
                row.ApplicationsRow = parentApplicationsRow;
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType() { return typeof(EnvironmentVariablesRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new EnvironmentVariablesRow(builder); }
        }

        public class EnvironmentVariablesRow : EvaRow
        {
            internal const string Relation = "Applications_EnvironmentVariables";

            internal EnvironmentVariablesRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int Id { get { return Get<int>(); } }
            public string VariableName { get { return Get<string>(); } set { Set(value); } }
            public string VariableValue { get { return Get<string>(); } set { Set(value); } }

            public ApplicationsRow ApplicationsRow
            {
                get { return (ApplicationsRow)GetParentRow(Relation); }
                set { SetParentRow(value, Table.ParentRelations[Relation]); }
            }
        }

        public class FileAssociationsDataTable : EvaTable
        {
            public FileAssociationsDataTable()
                : base("FileAssociations")
            {
                AddColumn("Extension", typeof(string));
                AddColumn("ApplicationId", typeof(int));
            }

            public DataColumn ExtensionColumn { get { return Columns["Extension"]; } }

            public AssociationRow NewAssociationRow() { return (AssociationRow)NewRow(); }

            public AssociationRow AddAssociationRow(string extension, ApplicationsRow parentApplicationsRow)
            {
                AssociationRow row = NewAssociationRow();
                row.Extension = extension;
                row.ApplicationsRow = parentApplicationsRow;
                Rows.Add(row);
                return row;
            }

            public void RemoveAssociationRow(AssociationRow row) { Rows.Remove(row); }

            protected override Type GetRowType() { return typeof(AssociationRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AssociationRow(builder); }
        }

        /// <summary>
        /// A file extension and the application that opens it (none when unbound).
        /// </summary>
        public class AssociationRow : EvaRow
        {
            internal const string Relation = "Applications_FileAssociations";

            internal AssociationRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string Extension { get { return Get<string>(); } set { Set(value); } }

            public ApplicationsRow ApplicationsRow
            {
                get { return (ApplicationsRow)GetParentRow(Relation); }
                set { SetParentRow(value, Table.ParentRelations[Relation]); }
            }

            public bool IsApplicationIdNull() { return IsNull("ApplicationId"); }
        }

        /// <summary>
        /// The session row of a usage upload.
        /// </summary>
        public class TalneTixUploadDataTable : EvaTable
        {
            public TalneTixUploadDataTable()
                : base("TalneTixUpload")
            {
                AddColumns(typeof(string), "App_Version", "OS_Type", "OS_Version", "OS_ServicePack", "OS_Arch", "HDD_Total");
                AddColumns(typeof(int), "App_Mode", "CPU_Count", "CPU_Load", "HDD_C_Load", "Lang_Version", "App_Time", "ProjectLoad_Time", "Build_Time");
                AddColumn("RAM_Total", typeof(long));
                AddColumns(typeof(bool), "RAM_Load", "Use_FromCMD", "Use_LoadProject", "Use_BuildProjectPath", "Use_Messages", "Use_ThisTempUserDir");
            }

            public TalneTixUploadRow NewTalneTixUploadRow() { return (TalneTixUploadRow)NewRow(); }

            protected override Type GetRowType() { return typeof(TalneTixUploadRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TalneTixUploadRow(builder); }
        }

        public class TalneTixUploadRow : EvaRow
        {
            internal TalneTixUploadRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string App_Version { get { return Get<string>(); } set { Set(value); } }
            public string OS_Type { get { return Get<string>(); } set { Set(value); } }
            public string OS_Version { get { return Get<string>(); } set { Set(value); } }
            public string OS_ServicePack { get { return Get<string>(); } set { Set(value); } }
            public string OS_Arch { get { return Get<string>(); } set { Set(value); } }
            public string HDD_Total { get { return Get<string>(); } set { Set(value); } }
            public int App_Mode { get { return Get<int>(); } set { Set(value); } }
            public int CPU_Count { get { return Get<int>(); } set { Set(value); } }
            public int CPU_Load { get { return Get<int>(); } set { Set(value); } }
            public int HDD_C_Load { get { return Get<int>(); } set { Set(value); } }
            public int Lang_Version { get { return Get<int>(); } set { Set(value); } }
            public int App_Time { get { return Get<int>(); } set { Set(value); } }
            public int ProjectLoad_Time { get { return Get<int>(); } set { Set(value); } }
            public int Build_Time { get { return Get<int>(); } set { Set(value); } }
            public long RAM_Total { get { return Get<long>(); } set { Set(value); } }
            public bool RAM_Load { get { return Get<bool>(); } set { Set(value); } }
            public bool Use_FromCMD { get { return Get<bool>(); } set { Set(value); } }
            public bool Use_LoadProject { get { return Get<bool>(); } set { Set(value); } }
            public bool Use_BuildProjectPath { get { return Get<bool>(); } set { Set(value); } }
            public bool Use_Messages { get { return Get<bool>(); } set { Set(value); } }
            public bool Use_ThisTempUserDir { get { return Get<bool>(); } set { Set(value); } }
        }

        /// <summary>
        /// One line per application entry in a usage upload.
        /// </summary>
        public class AppListDataTable : EvaTable
        {
            public AppListDataTable()
                : base("AppList")
            {
                AddColumns(typeof(string), "Code", "Message", "Module", "Time", "Details");
            }

            public AppListRow NewAppListRow() { return (AppListRow)NewRow(); }

            protected override Type GetRowType() { return typeof(AppListRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AppListRow(builder); }
        }

        public class AppListRow : EvaRow
        {
            internal AppListRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string Code { get { return Get<string>(); } set { Set(value); } }
            public string Message { get { return Get<string>(); } set { Set(value); } }
            public string Module { get { return Get<string>(); } set { Set(value); } }
            public string Time { get { return Get<string>(); } set { Set(value); } }
            public string Details { get { return Get<string>(); } set { Set(value); } }
        }
    }
}
