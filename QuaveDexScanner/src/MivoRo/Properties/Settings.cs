/*
 * Holds per-user configuration as typed properties over ApplicationSettingsBase. Its string-keyed
 * indexer loads each value on first read, taking it from the user's stored settings or, failing
 * that, from the default in the property's attribute. Callers normally share the synchronized
 * instance from Default, read or assign properties, and persist the result with Save(); nothing
 * here saves on its own. The values are plain strings, integers and booleans that the class never
 * interprets, so any checking of ports, paths, printers or addresses belongs to the code that
 * reads them.
 */
namespace MivoRo.Properties {
    
    
    /// <summary>
    /// Every property key is saved per user, so a changed value is lost at exit unless Save() is
    /// called on the instance that holds it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.1.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// The Synchronized wrapper makes reads and writes through the shared instance thread-safe.
        /// It is created once, when the type is first used.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// A separately constructed instance holds its own in-memory values. Unsaved changes made
        /// on it are not visible through Default, and the reverse is also true.
        /// </summary>
        public Settings() {
        }

        /// <summary>
        /// Returns the one shared, synchronized instance. Use this rather than new Settings() so
        /// that all parts of the program see the same unsaved values.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// DebuggerNonUserCode lets the debugger step over these accessors. UserScopedSetting
        /// stores the value per user, so it can be assigned and saved at run time. Every property
        /// below carries the same pair.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string PHPIP {
            // PHPIP is the only property here with no DefaultSettingValue attribute, so until a
            // value is assigned it has no preset text to fall back on, and readers must allow for
            // that.
            get {
                // Each indexer key must match its property name. Renaming both leaves the old
                // saved value under the old key, so existing users fall back to the default.
                return ((string)(this["PHPIP"]));
            }
            // Assigning through the indexer first raises SettingChanging, where a handler can
            // cancel the change, and then PropertyChanged; every setter below follows the same
            // path.
            set {
                this["PHPIP"] = value;
            }
        }
        
        /// <summary>
        /// The default is held as text and converted to the declared type on first read. For
        /// example, "9999" becomes the int 9999, and "True" on the properties below becomes the
        /// bool true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9999")]
        public int PHPPort {
            get {
                // Unboxes to int. The setter does no range check on the port number.
                return ((int)(this["PHPPort"]));
            }
            set {
                this["PHPPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UsePHPSocket {
            get {
                return ((bool)(this["UsePHPSocket"]));
            }
            set {
                this["UsePHPSocket"] = value;
            }
        }
        
        /// <summary>
        /// This flag and UsePHPSocket both default to true. The class does not link them to each
        /// other or to PHPIP, so any precedence among them is decided wherever they are read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UsePHPDynamicIP {
            get {
                return ((bool)(this["UsePHPDynamicIP"]));
            }
            set {
                this["UsePHPDynamicIP"] = value;
            }
        }
        
        /// <summary>
        /// The default is a fixed absolute executable path. Nothing here checks that the file
        /// exists, so a machine without it still reads that path unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\Program Files (x86)\\Adobe\\Acrobat Reader DC\\Reader\\AcroRd32.exe")]
        public string AdobeReaderPath {
            get {
                return ((string)(this["AdobeReaderPath"]));
            }
            set {
                this["AdobeReaderPath"] = value;
            }
        }
        
        /// <summary>
        /// Only the folder path is stored; this class neither creates the folder nor checks that it
        /// can be written to.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\QuaveDexCubeServicesCommunicatorTemp")]
        public string TempFolder {
            get {
                return ((string)(this["TempFolder"]));
            }
            set {
                this["TempFolder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseTwain {
            get {
                return ((bool)(this["UseTwain"]));
            }
            set {
                this["UseTwain"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ScannerUseSeparator {
            get {
                return ((bool)(this["ScannerUseSeparator"]));
            }
            set {
                this["ScannerUseSeparator"] = value;
            }
        }
        
        /// <summary>
        /// The port name is kept as free text and is not checked against the ports present on the
        /// machine, so any string assigned here is stored as given.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM3")]
        public string PrinterPort {
            get {
                return ((string)(this["PrinterPort"]));
            }
            set {
                this["PrinterPort"] = value;
            }
        }
        
        /// <summary>
        /// This property and the other remote URI properties below default to empty text, so
        /// nothing is configured until a value is set. None of them is checked for being a
        /// well-formed URI before it is stored.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RemoteURIPDFSignature {
            get {
                return ((string)(this["RemoteURIPDFSignature"]));
            }
            set {
                this["RemoteURIPDFSignature"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RemoteURIPDFDispatch {
            get {
                return ((string)(this["RemoteURIPDFDispatch"]));
            }
            set {
                this["RemoteURIPDFDispatch"] = value;
            }
        }
        
        /// <summary>
        /// Changing this default reaches only users who have never saved this key, because a value
        /// already stored for a user takes precedence over the attribute.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://updates.example/MivoRoAutoUpdaterService/update.php")]
        public string UpdateServerURL {
            get {
                return ((string)(this["UpdateServerURL"]));
            }
            set {
                this["UpdateServerURL"] = value;
            }
        }
        
        /// <summary>
        /// The release number is stored as a string, not a number. An ordinal text comparison puts
        /// "10" before "9", because the character '1' sorts below '9'.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string ApplicationReleaseVersion {
            get {
                return ((string)(this["ApplicationReleaseVersion"]));
            }
            set {
                this["ApplicationReleaseVersion"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckNewUpdates {
            get {
                return ((bool)(this["CheckNewUpdates"]));
            }
            set {
                this["CheckNewUpdates"] = value;
            }
        }
        
        /// <summary>
        /// This reads true for every user store that has never had the key written. A false value
        /// lasts across runs only after it is assigned and Save() is called.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired {
            get {
                return ((bool)(this["UpgradeRequired"]));
            }
            set {
                this["UpgradeRequired"] = value;
            }
        }
        
        /// <summary>
        /// The default is empty, so no scanner device is selected until an identifier is assigned
        /// and saved.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ScannerDeviceID {
            get {
                return ((string)(this["ScannerDeviceID"]));
            }
            set {
                this["ScannerDeviceID"] = value;
            }
        }
        
        /// <summary>
        /// The format is kept as free text rather than an enum, so the setter accepts any spelling
        /// or case without complaint.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("JPEG")]
        public string ImageFormat {
            get {
                return ((string)(this["ImageFormat"]));
            }
            set {
                this["ImageFormat"] = value;
            }
        }
        
        /// <summary>
        /// The default is 150. Like PHPPort, the setter accepts any int, including zero or a
        /// negative number.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public int ImageDPI {
            get {
                return ((int)(this["ImageDPI"]));
            }
            set {
                this["ImageDPI"] = value;
            }
        }
        
        /// <summary>
        /// LabelPrinter, DocsPrinter and DocsPrinterA5 each start empty and are stored under
        /// separate keys, so setting one leaves the others unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LabelPrinter {
            get {
                return ((string)(this["LabelPrinter"]));
            }
            set {
                this["LabelPrinter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DocsPrinter {
            get {
                return ((string)(this["DocsPrinter"]));
            }
            set {
                this["DocsPrinter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DocsPrinterA5 {
            get {
                return ((string)(this["DocsPrinterA5"]));
            }
            set {
                this["DocsPrinterA5"] = value;
            }
        }
        
        /// <summary>
        /// As with AdobeReaderPath, the default is a fixed absolute path that is stored and
        /// returned without any check that the executable is present.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\Program Files (x86)\\cube\\cube.exe")]
        public string CubeSoftwarePath {
            get {
                return ((string)(this["CubeSoftwarePath"]));
            }
            set {
                this["CubeSoftwarePath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseWebServer {
            get {
                return ((bool)(this["UseWebServer"]));
            }
            set {
                this["UseWebServer"] = value;
            }
        }
        
        /// <summary>
        /// The lower-case property name is also the storage key, so the name and the indexer string
        /// must stay identical for saved values to be found.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8089/lls/")]
        public string webserver_links {
            get {
                return ((string)(this["webserver_links"]));
            }
            set {
                this["webserver_links"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseEmbebedCubeSoftware {
            get {
                return ((bool)(this["UseEmbebedCubeSoftware"]));
            }
            set {
                this["UseEmbebedCubeSoftware"] = value;
            }
        }
        
        /// <summary>
        /// A user with no saved settings reads true here. The flag stays true on every later run
        /// until some caller sets it to false and saves.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FirstExecution {
            get {
                return ((bool)(this["FirstExecution"]));
            }
            set {
                this["FirstExecution"] = value;
            }
        }
        
        /// <summary>
        /// RemoteURI, RemoteURIPDFUpload and RemoteScannerURI are independent keys with no fallback
        /// between them, so an empty one does not borrow another's value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RemoteURI {
            get {
                return ((string)(this["RemoteURI"]));
            }
            set {
                this["RemoteURI"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RemoteURIPDFUpload {
            get {
                return ((string)(this["RemoteURIPDFUpload"]));
            }
            set {
                this["RemoteURIPDFUpload"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RemoteScannerURI {
            get {
                return ((string)(this["RemoteScannerURI"]));
            }
            set {
                this["RemoteScannerURI"] = value;
            }
        }
    }
}
