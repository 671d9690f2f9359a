/*
 * Keeps the application's settings in a DataSet that is stored on disk as Triple DES encrypted
 * XML, and exposes each setting as a static property over a name/value "Properties" table plus a
 * "SynchPolicies" table. Init must run before anything else: it resolves the file path from the
 * registry, reads the bytes while holding a machine-wide named mutex, loads the schema from
 * resources, then decrypts and parses the data and resets a stale update state. Property setters
 * and SetSynchronizedPolicies change only the in-memory DataSet, and nothing reaches disk until
 * Save runs. SetUpdateInfo is the one member that saves by itself. Save serializes, encrypts and
 * overwrites the file under the same mutex. On access or I/O failures it shows a message, sends an
 * error report and rethrows as LocalDBUnauthorizedAccessException.
 */
namespace Fence.Engine.Modules
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using Fence.Controls;
    using Fence.Engine.Entities;
    using Fence.Engine.Gate;
    using Fence.Engine.Tools;
    using Fence.Pages;
    using Fence.Properties;
    using System.Threading;
    using Microsoft.Win32;
    using System.Security.AccessControl;
    using System.Security.Principal;

    public static class LocalDB
    {
        /// <summary>
        /// Name of the database file, joined by InitPathDB to the directory taken from the
        /// registry.
        /// </summary>
        private const string DB_FILENAME = "DraroVia.dat";

        /// <summary>
        /// Base64 key handed to TripleDesHelper by both Init (Decrypt) and Save (Encrypt); the two
        /// must use the same key and vector or a saved file cannot be read back.
        /// </summary>
        private const string DB_KEY = @"9a5kN/8vixX7V8dP2V5P2IFJEP56ROzz";

        private const string DB_VECTOR = @"1irw99Laisk=";

        /// <summary>
        /// Convert.FromBase64String builds a new array on every access, so no caller can alter
        /// bytes that another call later relies on.
        /// </summary>
        private static byte[] DbKey
        {
            get
            {
                return Convert.FromBase64String(DB_KEY);
            }
        }

        private static byte[] DbVector
        {
            get
            {
                return Convert.FromBase64String(DB_VECTOR);
            }
        }

        /// <summary>
        /// Null until Init assigns it. Every property and method below dereferences it, so using
        /// any of them before Init throws.
        /// </summary>
        private static DataSet _db;

        /// <summary>
        /// The "Global\" prefix puts the mutex in the machine-wide namespace, so Init's read and
        /// Save's write in different processes and sessions never overlap. The false argument means
        /// it is created without being owned.
        /// </summary>
        private static Mutex m_mutexSaveData = new Mutex(false, "Global\\DF6F0CD0-7A8A-4D44-8223-842DA9FE7D71");

        /// <summary>
        /// Full path of the database file. InitPathDB assigns it at the start of every Init,
        /// replacing any value set earlier.
        /// </summary>
        public static string PathDB
        {
            get; set;
        }

        /// <summary>
        /// Адрес базы
        /// </summary>
        private static void InitPathDB()
        {
            // Path.GetDirectoryName keeps only the directory of the registry value "DB", so the
            // database file lives beside whatever file that value names. A missing key or value
            // makes this line throw, and because it runs before Init's try blocks that exception
            // is not wrapped.
            PathDB = Path.Combine(Path.GetDirectoryName((string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\IXSAVAN\DraroviaPro2", "DB", "")), DB_FILENAME);
        }

        /// <summary>
        /// The order matters: the path must be known before the read, and the schema must be loaded
        /// before ReadXml.
        /// </summary>
        public static void Init()
        {
            InitPathDB();

            _db = new DataSet("db");
            byte[] encryptedData = null;

            // Waits at most 300000 ms (five minutes) for another process's Save to finish. A
            // timeout raises the same S200400 message as a failed read.
            if (m_mutexSaveData.WaitOne(300000))
            {
                try
                {
                    // Only the raw read happens under the mutex. Decryption and parsing work on
                    // this local copy after the mutex is released.
                    encryptedData = File.ReadAllBytes(PathDB);
                }
                catch (Exception)
                {
                    // Any read failure, such as a missing file or denied access, is replaced by
                    // one generic exception, and the original exception is not kept.
                    throw new Exception(Resources.S200400);
                }
                finally
                {
                    m_mutexSaveData.ReleaseMutex();
                }
            }
            else
                throw new Exception(Resources.S200400);
               
            try
            {
                // Loading the schema first makes ReadXml create typed columns.
                // GetSynchronizedPolicies depends on this, because it casts the "GUID" and "Hash"
                // cells straight to Guid and byte[].
                _db.ReadXmlSchema(new MemoryStream(Resources.F_DB_SCHEMA));
                // The same variable now holds the decrypted XML bytes.
                encryptedData = TripleDesHelper.Decrypt(encryptedData, DbKey, DbVector);

                using (var ms = new MemoryStream(encryptedData))
                    _db.ReadXml(ms);

                // An update state still marked Downloading at load is reset to Cancelled with
                // UpdateInfo.Empty. SetUpdateInfo saves immediately, so the reset is already on
                // disk when Init returns.
                if (UpdateState == UpdateState.Downloading)
                {
                    try
                    {
                        SetUpdateInfo(UpdateInfo.Empty, UpdateState.Cancelled);
                    }
                    catch (LocalDBUnauthorizedAccessException)
                    {
                        throw new Exception(Resources.S200400);
                    }
                }
                // A critical update whose state is NotFound gets the same reset to Cancelled.
                // CurrentUpdate reads the UpdateIsCritical row for this test.
                if (UpdateState == UpdateState.NotFound && CurrentUpdate.IsCritical)
                {
                    try
                    {
                        SetUpdateInfo(UpdateInfo.Empty, UpdateState.Cancelled);
                    }
                    catch (LocalDBUnauthorizedAccessException)
                    {
                        throw new Exception(Resources.S200400);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in this block, including the S200400 exceptions thrown above, is
                // wrapped once more with S200401. The inner message is embedded through
                // String.Format.
                throw new Exception(String.Format(Resources.S200401, ex.Message));
            }
        }

        /// <summary>
        /// Writes the whole DataSet back to disk, replacing the file contents. Callers must call it
        /// after property changes, because setters touch memory only.
        /// </summary>
        public static void Save()
        {
            if (m_mutexSaveData.WaitOne(300000))
            {
                try
                {
                    using (var ms = new MemoryStream())
                    {
                        // WriteXml is called without the schema. The file holds data only, and
                        // Init supplies the schema from resources when it reads.
                        _db.WriteXml(ms);
                        ms.Flush();

                        byte[] encryptedData = TripleDesHelper.Encrypt(ms.ToArray(), DbKey, DbVector);

                        // FileMode.Truncate needs an existing file. If the file is missing, the
                        // open fails with an IOException that the IOException branch below
                        // handles. FileShare.Read lets other readers open the file while this
                        // write runs.
                        using (FileStream fs = File.Open(PathDB, FileMode.Truncate, FileAccess.Write, FileShare.Read))
                        {
                            fs.Write(encryptedData, 0, encryptedData.Length);
                        }
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    // Extra diagnostic entries gathered here are later attached to the exception's
                    // Data before the report is sent.
                    Dictionary<string, string> secInfo = null;
                    // Picks one of three messages. If the ACL does not grant write, S600018 is
                    // shown. If the file has the ReadOnly attribute, S600017 is shown. Otherwise
                    // the generic S600015 is shown.
                    if (!LocalDbAccessAllowed(out secInfo))
                    {
						MessageForm.Show(Resources.S600018, Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK);
                    }
                    else
                    {
                        FileInfo fi = new FileInfo(PathDB);
                        if ((fi.Attributes & FileAttributes.ReadOnly) != 0)
                        {
                            MessageForm.Show(Resources.S600017, Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK);
                            // On this branch the dictionary from LocalDbAccessAllowed is empty,
                            // because that method records only deny rules and reported none. It is
                            // replaced with a single ReadOnly entry.
                            secInfo = new Dictionary<string, string>();
                            secInfo.Add(PathDB, FileAttributes.ReadOnly.ToString());
                        }
                        else
                        {
							MessageForm.Show(Resources.S600015, Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK);
                        }
                    }
                    if (secInfo != null)
                    {
                        foreach (var item in secInfo)
                        {
                            ex.Data.Add(item.Key, item.Value);
                        }
                    }
                    // The report is sent without further prompting after the user has seen the
                    // error box. The exception is then rethrown.
                    GateClient.SendErrorReport(AppData.FilterGuid, ex.Message, App.GetErrorReportMessage(ex), "Отправка отчета без уведомления", AppData.FilterType, AppData.FilterVersion);
                    // The wrapper type is what Init catches around SetUpdateInfo, so a failed save
                    // during Init becomes S200400.
                    throw new LocalDBUnauthorizedAccessException(ex);
                }
                catch (IOException ex)
                {
                    // Collects the drive's name, type, file system and free space for the report.
                    // The drive is found from the root of the database directory.
                    DirectoryInfo root = new DirectoryInfo(Path.GetDirectoryName(PathDB));
                    DriveInfo drive = new DriveInfo(root.Root.ToString());
                    ex.Data.Add("Тип исключения: ", ex.GetType().ToString());
                    ex.Data.Add("Имя диска: ", drive.Name);
                    ex.Data.Add("Тип диска: ", drive.DriveType.ToString());
                    ex.Data.Add("Файловая система: ", drive.DriveFormat);
                    ex.Data.Add("Доступно для записи: ", drive.AvailableFreeSpace.ToString() + " bytes");
                    GateClient.SendErrorReport(AppData.FilterGuid, ex.Message, App.GetErrorReportMessage(ex), "Отправка отчета без уведомления", AppData.FilterType, AppData.FilterVersion);
                    MessageForm.Show(Resources.S600015, Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK);
                    // I/O failures are also wrapped as LocalDBUnauthorizedAccessException, so
                    // callers handle a single exception type from Save.
                    throw new LocalDBUnauthorizedAccessException(ex);
                }
                finally
                {
                    // The mutex is released on every path. Exceptions other than the two caught
                    // types propagate unwrapped, but the mutex is still released.
                    m_mutexSaveData.ReleaseMutex();
                }
            }
            else
            {
                // If the mutex is not obtained within five minutes, the user sees the generic
                // message and the wrapped TimeoutException is thrown. Nothing is written.
                MessageForm.Show(Resources.S600015, Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK);
                throw new LocalDBUnauthorizedAccessException(new TimeoutException());
            }
        }

        #region PasswordCache

        public static string PasswordCache
        {
            get
            {
                // Like most accessors here, this indexes the first selected row directly, so the
                // "PasswordCache" row must exist or the indexer throws. DBNull maps to null when
                // reading, and null maps back to DBNull when writing.
                object res = _db.Tables["Properties"].Select("name = 'PasswordCache'")[0]["value"];
                return (res == DBNull.Value) ? null : (string)res;
            }
            set
            {
                _db.Tables["Properties"].Select("name = 'PasswordCache'")[0]["value"] = value ?? (object)DBNull.Value;
            }
        }
        #endregion PasswordCache

        public static bool AlarmClock
        {
            get
            {
                // A DBNull value reads as true. Setters store Convert.ToString(bool), which gives
                // "True" or "False", and Convert.ToBoolean parses that text back. The Event*
                // properties below follow the same pattern.
                object res = _db.Tables["Properties"].Select("name = 'AlarmClock'")[0]["value"];
                return (res == DBNull.Value) ? true : Convert.ToBoolean(res);
            }
            set
            {
                _db.Tables["Properties"].Select("name = 'AlarmClock'")[0]["value"] = Convert.ToString(value);
            }
        }

        public static bool EventOnCheckPassword
        {
            get
            {
                // Same pattern as AlarmClock: a DBNull value reads as true, and values are stored
                // as "True"/"False" text.
                object res = _db.Tables["Properties"].Select("name = 'EventOnCheckPassword'")[0]["value"];
                return (res == DBNull.Value) ? true : Convert.ToBoolean(res);
            }
            set
            {
                _db.Tables["Properties"].Select("name = 'EventOnCheckPassword'")[0]["value"] = Convert.ToString(value);
            }
        }

        public static bool EventOnCheckChangeProfile
        {
            get
            {
                // Same pattern as AlarmClock, keyed by the "EventOnCheckChangeProfile" row.
                object res = _db.Tables["Properties"].Select("name = 'EventOnCheckChangeProfile'")[0]["value"];
                return (res == DBNull.Value) ? true : Convert.ToBoolean(res);
            }
            set
            {
                _db.Tables["Properties"].Select("name = 'EventOnCheckChangeProfile'")[0]["value"] = Convert.ToString(value);
            }
        }

        public static bool EventOnCheckChangeSettingsProfile
        {
            get
            {
                // Same pattern as AlarmClock, keyed by the "EventOnCheckChangeSettingsProfile"
                // row.
                object res = _db.Tables["Properties"].Select("name = 'EventOnCheckChangeSettingsProfile'")[0]["value"];
                return (res == DBNull.Value) ? true : Convert.ToBoolean(res);
            }
            set
            {
                _db.Tables["Properties"].Select("name = 'EventOnCheckChangeSettingsProfile'")[0]["value"] = Convert.ToString(value);
            }
        }

        public static bool EventOnFilterDisabled
        {
            get
            {
                // Same pattern as AlarmClock, keyed by the "EventOnFilterDisabled" row.
                object res = _db.Tables["Properties"].Select("name = 'EventOnFilterDisabled'")[0]["value"];
                return (res == DBNull.Value) ? true : Convert.ToBoolean(res);
            }
            set
            {
                _db.Tables["Properties"].Select("name = 'EventOnFilterDisabled'")[0]["value"] = Convert.ToString(value);
            }
        }

        public static bool EventOnGroupPolicyChanged
        {
            get
            {
                // Same pattern as AlarmClock, keyed by the "EventOnGroupPolicyChanged" row.
                object res = _db.Tables["Properties"].Select("name = 'EventOnGroupPolicyChanged'")[0]["value"];
                return (res == DBNull.Value) ? true : Convert.ToBoolean(res);
            }
            set
            {
                _db.Tables["Properties"].Select("name = 'EventOnGroupPolicyChanged'")[0]["value"] = Convert.ToString(value);
            }
        }

        public static string ServerHost
        {
            get
            {
                // Read-only. Convert.ToString turns a DBNull cell into an empty string.
                return Convert.ToString(_db.Tables["Properties"].Select("name = 'ServerHost'")[0]["value"]);
            }
        }
        public static int SaveLicense
        {
            get
            {
                // Unlike the properties above, a missing "License" row is allowed here and reads
                // as 0. The setter updates the row if it exists or appends a new one. For example,
                // setting 5 on a database without the row adds name "License" and value "5".
                DataRow[] res = _db.Tables["Properties"].Select("name = 'License'");
                if (res.Length == 0)
                    return 0;
                return Convert.ToInt32(res[0]["value"]);
            }
            set
            {
                DataTable tb = _db.Tables["Properties"];
                DataRow[] res = tb.Select("name = 'License'");
                if (res.Length != 0)
                {
                    res[0]["value"] = Convert.ToString(value);
                }
                else
                {
                    DataRow dr = tb.NewRow();
                    dr["name"] = "License";
                    dr["value"] = Convert.ToString(value);
                    tb.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Название установки фильтра драйвера
        /// </summary>
        public static string NameInstallation
        {
            get
            {
                // A missing row reads as an empty string. The setter uses the same
                // update-or-append logic as SaveLicense.
                DataRow[] res = _db.Tables["Properties"].Select("name = 'NameInstallation'");
                if (res.Length == 0)
                    return string.Empty;
                return Convert.ToString(res[0]["value"]);
            }
            set
            {
                DataTable tb = _db.Tables["Properties"];
                DataRow[] res = tb.Select("name = 'NameInstallation'");
                if (res.Length != 0)
                {
                    res[0]["value"] = Convert.ToString(value);
                }
                else
                {
                    DataRow dr = tb.NewRow();
                    dr["name"] = "NameInstallation";
                    dr["value"] = Convert.ToString(value);
                    tb.Rows.Add(dr);
                }
            }
        }

        public static int KeyboardHookMode
        {
            get
            {
                // A missing row reads as 0. The setter updates the row or appends a new one with
                // the value stored as text, like SaveLicense.
                DataRow[] res = _db.Tables["Properties"].Select("name = 'KeyboardHookMode'");
                if (res.Length == 0)
                    return 0;
                return Convert.ToInt32(res[0]["value"]);
            }
            set
            {
                DataTable tb = _db.Tables["Properties"];
                DataRow[] res = tb.Select("name = 'KeyboardHookMode'");
                if (res.Length != 0)
                {
                    res[0]["value"] = Convert.ToString(value);
                }
                else
                {
                    DataRow dr = tb.NewRow();
                    dr["name"] = "KeyboardHookMode";
                    dr["value"] = Convert.ToString(value);
                    tb.Rows.Add(dr);
                }
            }
        }

        public static string[] ReportedHosts
        {
            get
            {
                // Stored as one comma-joined string. For example, {"a","b"} is saved as "a,b" and
                // read back as two items. An empty stored value reads back as one empty string,
                // not an empty array.
                return _db.Tables["Properties"].Select("name = 'ReportedHosts'")[0]["value"].ToString().Split(',');
            }
            set
            {
                _db.Tables["Properties"].Select("name = 'ReportedHosts'")[0]["value"] = string.Join(",", value);
            }
        }

        #region Update

        public static UpdateInfo CurrentUpdate
        {
            get
            {
                // Builds a new UpdateInfo on every access from three separate rows, so it always
                // reflects the current in-memory values.
                return new UpdateInfo(
                    (ClientVersion)Convert.ToInt32(_db.Tables["Properties"].Select("name = 'UpdateVersion'")[0]["value"]),
                    Convert.ToBoolean(_db.Tables["Properties"].Select("name = 'UpdateIsCritical'")[0]["value"]),
                    Convert.ToString(_db.Tables["Properties"].Select("name = 'UpdateLink'")[0]["value"]));
            }
        }

        public static UpdateState UpdateState
        {
            get
            {
                // Returns the stored integer cast to the enum. No range check is made, so an
                // unknown number becomes an undefined enum value.
                return (UpdateState)Convert.ToInt32(_db.Tables["Properties"].Select("name = 'UpdateState'")[0]["value"]);
            }
        }

        /// <summary>
        /// Writes all four update rows and then saves. If Save throws
        /// LocalDBUnauthorizedAccessException, the in-memory rows keep the new values anyway.
        /// </summary>
        public static void SetUpdateInfo(UpdateInfo Update, UpdateState State)
        {
            _db.Tables["Properties"].Select("name = 'UpdateVersion'")[0]["value"] = (int)Update.Version;
            _db.Tables["Properties"].Select("name = 'UpdateIsCritical'")[0]["value"] = Update.IsCritical;
            _db.Tables["Properties"].Select("name = 'UpdateLink'")[0]["value"] = Update.DownloadLink;
            _db.Tables["Properties"].Select("name = 'UpdateState'")[0]["value"] = (int)State;
            Save();
        }
        #endregion Update

        #region Synchronization
        public static IDictionary<Guid, byte[]> GetSynchronizedPolicies()
        {
            // Returns a new dictionary, so callers may change it without affecting the table. Two
            // rows with the same GUID would make Add throw ArgumentException.
            Dictionary<Guid, byte[]> items = new Dictionary<Guid, byte[]>();
            foreach (DataRow dr in _db.Tables["SynchPolicies"].Rows)
            {
                items.Add((Guid)dr["GUID"], (byte[])dr["Hash"]);
            }
            return items;
        }

        public static void SetSynchronizedPolicies(IDictionary<Guid, byte[]> policies)
        {
            // Replaces the whole table with the given pairs. The change stays in memory until
            // Save.
            _db.Tables["SynchPolicies"].Rows.Clear();

            foreach (KeyValuePair<Guid, byte[]> kvp in policies)
            {
                DataRow dr = _db.Tables["SynchPolicies"].NewRow();
                dr["GUID"] = kvp.Key;
                dr["Hash"] = kvp.Value;
                _db.Tables["SynchPolicies"].Rows.Add(dr);
            }

        }

        public static Guid? SynchronizedDefaultPolicy
        {
            get
            {
                object res = _db.Tables["Properties"].Select("name = 'SynchronizedCurrentPolicy'")[0]["value"];
                // The setter stores a Guid object, and the getter reads the cell through its
                // string form and parses it back. DBNull means no policy.
                return (res == DBNull.Value) ? (Guid?)null : new Guid(Convert.ToString(res));
            }
            set
            {
                _db.Tables["Properties"].Select("name = 'SynchronizedCurrentPolicy'")[0]["value"] = value.HasValue ? (object)value : DBNull.Value;
            }
        }

        public static string TimeLastSync
        {
            get
            {
                // A missing row reads as an empty string. The setter stores the string unchanged,
                // updating the row or appending a new one.
                DataRow[] res = _db.Tables["Properties"].Select("name = 'TimeLastSync'");
                if (res.Length == 0)
                    return string.Empty;
                return Convert.ToString(res[0]["value"]);
            }
            set
            {
                DataTable tb = _db.Tables["Properties"];
                DataRow[] res = tb.Select("name = 'TimeLastSync'");
                if (res.Length != 0)
                {
                    res[0]["value"] = value;
                }
                else
                {
                    DataRow dr = tb.NewRow();
                    dr["name"] = "TimeLastSync";
                    dr["value"] = value;
                    tb.Rows.Add(dr);
                }
            }
        }
        #endregion Synchronization

        /// <summary>
        /// Decides from the file's ACL whether the current user may write the database. It checks
        /// the rules that target the user's SID and then those that target each of the user's group
        /// SIDs. Denying rules are recorded in data, keyed by identity.
        /// </summary>
        private static bool LocalDbAccessAllowed(out Dictionary<string, string> data)
        {
            data = new Dictionary<string, string>();

            bool writeDenied = false;
            bool writeAllowed = false;
            // Get the current user's identity
            WindowsIdentity user = WindowsIdentity.GetCurrent();
            FileInfo fi = new FileInfo(PathDB);
            // Both explicit and inherited rules are included, expressed as SecurityIdentifier, so
            // they can be compared directly with the SIDs from UserIdentity.
            AuthorizationRuleCollection dacls = fi.GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
            for (int i = 0; i < dacls.Count; i++)
            {
                FileSystemAccessRule dacl = (FileSystemAccessRule)dacls[i];
                if (UserIdentity.User.Equals(dacl.IdentityReference)) // Check users
                {
                    if (AccessControlType.Deny.Equals(dacl.AccessControlType)) // Prevalence deny
                    {
                        // A rule counts only if it covers all of Write, CreateFiles and
                        // AppendData. A deny that covers only AppendData, for example, is ignored
                        // here.
                        if ((FileSystemRights.Write | FileSystemRights.CreateFiles | FileSystemRights.AppendData) == (dacl.FileSystemRights & (FileSystemRights.Write | FileSystemRights.CreateFiles | FileSystemRights.AppendData)))
                        {
                            data[dacl.IdentityReference.Value] = " запрет на запись";
                            writeDenied = true;
                        }
                    }
                    else if (AccessControlType.Allow.Equals(dacl.AccessControlType)) // Check rights
                    {
                        if ((FileSystemRights.Write | FileSystemRights.CreateFiles | FileSystemRights.AppendData) == (dacl.FileSystemRights & (FileSystemRights.Write | FileSystemRights.CreateFiles | FileSystemRights.AppendData)))
                        {
                            writeAllowed = true;
                        }
                    }
                }
            }

            // Check groups
            var grp = UserIdentity.Groups;
            // Each group is tested against every rule with the same full-mask test used for the
            // user.
            for (int j = 0; j < grp.Count; j++)
            {
                for (int i = 0; i < dacls.Count; i++)
                {
                    FileSystemAccessRule dacl = (FileSystemAccessRule)dacls[i];
                    if (grp[j].Equals(dacl.IdentityReference)) // Check groups
                    {
                        if (AccessControlType.Deny.Equals(dacl.AccessControlType)) // Prevalence deny
                        {
                            if ((FileSystemRights.Write | FileSystemRights.CreateFiles | FileSystemRights.AppendData) == (dacl.FileSystemRights & (FileSystemRights.Write | FileSystemRights.CreateFiles | FileSystemRights.AppendData)))
                            {
                                data[dacl.IdentityReference.Value] = " запрет на запись";
                                writeDenied = true;
                            }
                        }
                        else if (AccessControlType.Allow.Equals(dacl.AccessControlType)) // Check rights
                        {
                            if ((FileSystemRights.Write | FileSystemRights.CreateFiles | FileSystemRights.AppendData) == (dacl.FileSystemRights & (FileSystemRights.Write | FileSystemRights.CreateFiles | FileSystemRights.AppendData)))
                            {
                                writeAllowed = true;
                            }
                        }
                    }
                }
            }
            // A deny takes precedence: the result is true only when some allow rule matched and no
            // deny rule matched, whether that rule came from the user or from a group.
            return !writeDenied && writeAllowed;
        }

    }
}
