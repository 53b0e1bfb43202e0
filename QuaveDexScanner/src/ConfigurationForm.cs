/*
 * Hosts the application's settings window. On load it copies stored values from the MivoRo
 * settings object into the tabs' controls, lists scanners and installed printers, optionally
 * starts the PHP socket server and the HTTP listener, and shows whether the two card certificates
 * can be read. The save button writes the network, URL, scanner, printer, update and cube-software
 * controls back into the same settings object and persists it, so the Load methods and
 * buttonUpdate_Click must stay in step field by field. Requests reaching the HTTP listener go
 * through the static HandleWebRequest to CommandRouter, as do the hidden handoff and button5
 * commands. Closing the window only minimizes it; the exit and restart buttons end the process
 * with Environment.Exit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using LibWIA;
using AssinaturaDocumentos;

public sealed class ConfigurationForm : Form
{
    #region Atributos

    /// <summary>
    /// Assigned only by start_web_server, and only when webserver_links is not empty; it stays null
    /// when the listener is disabled, the setting is empty, or the constructor throws.
    /// </summary>
    private WebServerHost webServer;

    /// <summary>
    /// Container for designer components, disposed in Dispose; nothing in InitializeComponent adds
    /// to it.
    /// </summary>
    private IContainer components = null;
    private TabControl tabControl;
    private TabPage tabPage1;
    private GroupBox groupBox1;
    private NumericUpDown handoff_port;
    private Label label6;
    private Label label5;
    private TextBox handoff_ip;
    private CheckBox PHP_DynamicIP;
    private CheckBox UsePHPSocket;
    private TabPage tabPage2;
    private Label label7;
    private TextBox upload_webservice_uri;
    private TextBox savepdfdispatch_webservice_uri;
    private Label label8;
    private Label label9;
    private TextBox savesignerprops_webservice_uri;
    private TabPage tabPage3;
    private TabPage tabPage4;
    private TabPage tabPage5;
    private Button buttonUpdate;
    private Button button1;
    private Button buttonExit;
    private Button buttonPDF;
    private RichTextBox richTextBox1;
    private TextBox base_url;
    private Label label12;
    private GroupBox groupBox3;
    private Label label11;
    /// <summary>
    /// Counter boxes are public so other classes can write to them; InitializeComponent makes each
    /// one disabled and read-only, with a maximum of 9999999.
    /// </summary>
    public NumericUpDown NumInfo1;
    public NumericUpDown NumInfo4;
    public NumericUpDown NumInfo3;
    public NumericUpDown NumInfo2;
    private Label label15;
    private Label label14;
    private Label label13;
    private Label label10;
    private GroupBox groupBox4;
    private TextBox AdobeReaderPath;
    private Label label16;
    private PictureBox pictureBox_isRunning;
    private GroupBox groupBox6;
    private PictureBox eccPictureBox;
    private PictureBox CitizenCardCertificatePictureBox;
    private Label label19;
    private Label label18;
    private Button button2;
    private TextBox transfer_url;
    private Label label17;
    private PictureBox pictureBox7;
    private TabPage tabPage6;
    private CheckBox CheckNewUpdates;
    private TextBox UpdateServerURL;
    private Label label20;
    private Label label34;
    private Button buttonDispatch;
    private TextBox textBox5;
    private Label label22;
    private CheckBox checkBox4;
    private CheckBox checkBox3;
    private CheckBox checkBox2;
    private CheckBox checkBox1;
    private Button button3;
    private CheckBox checkBox5;
    private CheckBox checkBox6;
    private Label label23;
    private Label label24;
    private Label label25;
    private Label label26;
    /// <summary>
    /// Holds DeviceInformation objects from LoadScannerDevices, with a blank DeviceInformation
    /// always first, so buttonUpdate_Click can read the selected ID back.
    /// </summary>
    private ComboBox scanner_port;
    private Label label27;
    /// <summary>
    /// These three lists hold Pair items whose first value is the text shown and whose second value
    /// is what gets stored or compared.
    /// </summary>
    private ComboBox image_dpi_combo_box;
    private ComboBox paper_format_combo_box;
    private NumericUpDown ImagePrint_Quality;
    private ComboBox down_tm_up_bm_duplex;
    private PictureBox pictureBox8;
    private PictureBox pictureBox9;
    private PictureBox pictureBox10;
    private Button handoff_server_restart_button;
    private PictureBox pictureBox11;
    private Button button5;
    public NumericUpDown NumInfo6;
    private Label label28;
    public NumericUpDown NumInfo5;
    private Label label29;
    private Label label30;
    private Label label31;
    private Label label32;
    private Label label33;
    private TextBox PHP_IP;
    private NumericUpDown PHP_OptionReadReady;
    private NumericUpDown PHP_Option;
    private NumericUpDown PHP_OptionFixedWidth;
    private NumericUpDown PHP_OptionFull;
    private Label label3;
    private NumericUpDown PHP_OptionTimeout;
    private Button btnScanner_Run;
    private Label label40;
    private ComboBox PHP_Version;
    private TabPage tabPage7;
    private GroupBox groupBox9;
    private ComboBox comboBox_printer_A5;
    private Label label37;
    private ComboBox comboBox_printer_port;
    private Label label36;
    private ComboBox comboBox_printer_Docs;
    private Label label35;
    private ComboBox comboBox_printer_labels;
    private Label label2;
    private PictureBox pictureBox12;
    private TabPage tabPage8;
    private TextBox AdobeReaderCubeSoftwareDefaultPath;
    private Label label38;
    private GroupBox groupBox2;
    private Label label39;
    private TextBox txtWebserverLinks;
    private CheckBox checkBoxUseWebServer;
    private CheckBox checkBox8;
    private Button buttonUpload;
    private Button Hide_docview;
    private PictureBox pictureBox13;

    #endregion

    #region Constructor

    public ConfigurationForm()
    {
        InitializeComponent();
        Control.CheckForIllegalCrossThreadCalls = false;
    }

    #endregion

    /// <summary>
    /// The counter of scanned pages.
    /// </summary>
    public NumericUpDown PageCounter
    {
        // Returns the sixth counter box itself, not a copy, so callers update the on-screen page
        // count directly.
        get { return NumInfo6; }
    }

    #region Eventos

    private void main_form_Load(object sender, EventArgs e)
    {
        // Takes the remote-URL tab out of view only; its text boxes still exist, are filled by
        // LoadRemoteFields and are saved by buttonUpdate_Click.
        tabControl.TabPages.Remove(tabPage2);

        Logger.Splash.Hide();
        label34.Text = "Versão do QuaveDexScanner: " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        // Carregar Campos e variaveis de caminho
        LoadPhpFields();
        // The field loaders only read settings into controls; none of them writes back to settings
        // except Load_ImagePrinter and Load_ImageFormat, which store a default when the stored
        // value is missing.
        LoadRemoteFields();
        LoadScannerSelection();
        LoadAdobePath();
        LoadUpdateFields();
        LoadPrinters();
        Load_CubeOptionsLayout();

        try
        {
            // Scanner enumeration and combo filling share one try, so a failure while listing
            // devices skips the DPI, paper and duplex lists as well.
            LoadScannerDevices();
            Load_OptionsLayout();
        }
        catch (Exception ex)
        {
            LogMessage("Erro ao Aceder às netwowrks: " + ex.Message);
        }

        // A SocketServer whose constructor returns without throwing counts as running; the
        // instance is not kept, and any exception only changes the status icon to unavailable.
        if (MivoRo.Properties.Settings.Default.UsePHPSocket == true)
        {
            try
            {
                new SocketServer();
                LogMessage("-> Servidor PHP está a Correr.");
                pictureBox_isRunning.Image = ImageResources.GetAvailableBitmap();
            }
            catch
            {
                LogMessage("-> Servidor PHP NÃO está a Correr!!!");
                pictureBox_isRunning.Image = ImageResources.GetUnavailableBitmap();
            }
        }

        // The message is logged before the start is attempted; start_web_server logs its own
        // success, failure or empty-config result afterwards.
        if (MivoRo.Properties.Settings.Default.UseWebServer == true)
        {
            LogMessage("-> Servidor WebServer está a correr.");
            this.start_web_server();
        }

        //Verificar certificados do cartão cidadão e de assinatura digital
        AssinaturaDocumentos.CardManager cardManager = new AssinaturaDocumentos.CardManager();

        LogMessage("-> Checking Faculty Smartcard Certificate...");
        // Both certificate lookups use one CardManager; each result only sets its status icon and
        // log line and is not stored. button2_Click repeats the same check on demand.
        if (cardManager.getCitizenCardCertificate() != null)
        {
            LogMessage("-> Faculty Smartcard certificate is available!");
            CitizenCardCertificatePictureBox.Image = ImageResources.GetAvailableBitmap();
        }
        else
        {
            LogMessage("-> Faculty Smartcard certificate unavaliable...");
            CitizenCardCertificatePictureBox.Image = ImageResources.GetUnavailableBitmap();
        }

        LogMessage("-> Checking Faculty Signing Certificate...");
        if (cardManager.getECCECertificate() != null)
        {
            LogMessage("-> Faculty Signing certificate is available!");
            eccPictureBox.Image = ImageResources.GetAvailableBitmap();
        }
        else
        {
            LogMessage("-> Faculty Signing certificate unavaliable...");
            eccPictureBox.Image = ImageResources.GetUnavailableBitmap();
        }
    }

    private void start_web_server()
    {
        // The setting is a comma-separated list of listener prefixes, e.g. "a,b" gives two
        // prefixes; no trimming is done, so spaces after commas stay in each prefix.
        string[] prefixes = MivoRo.Properties.Settings.Default.webserver_links.Split(',');

        // Split on an empty string yields one empty element rather than no elements, so emptiness
        // is tested on the raw setting before the listener is created.
        if (MivoRo.Properties.Settings.Default.webserver_links != string.Empty)
        {
            try
            {
                // The static HandleWebRequest is the callback for every request, so requests do
                // not touch this form's controls.
                webServer = new WebServerHost(HandleWebRequest, prefixes);
                webServer.Start();
                Logger.LogMessage("-> Webserver is starting.");
            }
            catch (Exception err)
            {
                Logger.LogMessage("-> Error starting webserver: " + err.Message);
            }
        }
        else
        {
            Logger.LogMessage("-> Webserver config is empty");
        }
    }

    /// <summary>
    /// Returns the first IPv4 address in the host's DNS entry, skipping IPv6 entries; an empty
    /// string means either no IPv4 address or a lookup failure.
    /// </summary>
    public static string GetLocalIpAddress()
    {
        try
        {
            foreach (IPAddress ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
        }
        catch
        {
            return string.Empty;
        }

        return string.Empty;
    }

    private static string NormalizeUrl(string url)
    {
        // Replaces every occurrence of one table string with another in the raw URL;
        // string.Replace returns a new string, so the result must be reassigned.
        url = url.Replace(StringTable.Get(284418281), StringTable.Get(284420421));
        return url;
    }

    public static string HandleWebRequest(HttpListenerRequest request)
    {
        // OriginalString is used so the URL reaches the router as the client sent it, before
        // normalization.
        string url = NormalizeUrl(request.Url.OriginalString);
        Logger.LogMessage(url);

        // The count of 2 splits only at the first '?', so a URL ending in "?a=1?b=2" gives the
        // query "a=1?b=2"; without a '?' the query is empty.
        string[] parts = url.Split(new char[] { '?' }, 2);
        string query = parts.Length > 1 ? parts[1] : string.Empty;

        CommandRouter router = new CommandRouter();
        // A new router is made per request, so nothing carries over between requests through it.
        string response = router.RouteCommand(query);
        Logger.LogMessage(response);

        // The router's reply is wrapped between two fixed table strings to form the response body.
        return StringTable.Get(284418291) + response + StringTable.Get(284418185);
    }

    public void HandleNetworkChange(object sender, EventArgs e)
    {
        // The change is reported on a worker thread; the window's controls are updated on its own.
        if (InvokeRequired)
        {
            BeginInvoke(new EventHandler(HandleNetworkChange), sender, e);
            return;
        }
        // Subscribed only when UsePHPDynamicIP is true at load; the new address replaces PHPIP in
        // memory, but nothing here calls Save, so it is not persisted until the save button is
        // used.
        string my_ip = GetLocalIpAddress();
        handoff_ip.Text = my_ip;
        MivoRo.Properties.Settings.Default.PHPIP = my_ip;
        if (MivoRo.Properties.Settings.Default.UsePHPSocket == true)
        {
            try
            {
                // A new socket server is created on every address change, with the same pass/fail
                // logging as at load but without updating the status icon.
                new SocketServer();
                LogMessage("-> Servidor PHP está a Correr.");
            }
            catch
            {
                LogMessage("-> Servidor PHP NÃO está a Correr!!!");
            }
        }
    }

    //-----------------------------------------------------------------

    //Metodos ConfigurationForm

    private void Load_CubeOptionsLayout()
    {
        // Copies the cube-software path and embedded flag into their controls; buttonUpdate_Click
        // writes both back.
        AdobeReaderCubeSoftwareDefaultPath.Text = MivoRo.Properties.Settings.Default.CubeSoftwarePath;

        //Usar o novo software do cubo
        checkBox8.Checked = MivoRo.Properties.Settings.Default.UseEmbebedCubeSoftware;
    }

    private void LoadScannerDevices()
    {
        try
        {
            LogMessage(StringTable.Get(284418209));
            // Each refresh clears the list first, so calling this again does not duplicate
            // entries.
            List<DeviceInformation> devices = WIAInterface.AvailableDevices;

            scanner_port.Items.Clear();

            //Item de configuração em branco para permitir que seja mostrado o dispositivo que não está guardado na configuração
            scanner_port.Items.Add(new DeviceInformation());

            foreach (DeviceInformation device in devices)
            {
                scanner_port.Items.Add(device);
                if (MivoRo.Properties.Settings.Default.ScannerDeviceID == device.ID)
                {
                    // Selects the entry just added, since it is the last item; if several devices
                    // match the stored ID, the last one wins.
                    scanner_port.SelectedIndex = scanner_port.Items.Count - 1;
                }
            }
        }
        catch (COMException ex)
        {
            // Only COM failures are caught here; any other exception propagates to the try in
            // main_form_Load.
            LogMessage(StringTable.Get(284418232));
            LogMessage(StringTable.Get(284418833) + ex);
            Logger.LogMessage(ex.Message);
        }
    }

    private void LoadPrinters()
    {
        List<string> labelPrinters = new List<string>();
        List<string> docsPrinters = new List<string>();
        List<string> printerPorts = new List<string>();
        List<string> a5Printers = new List<string>();

        // The same installed printer names fill four separate lists because combo boxes bound to
        // one list instance share a binding position, so choosing in one would move the others.
        foreach (string printer in PrinterSettings.InstalledPrinters)
        {
            labelPrinters.Add(printer);
            docsPrinters.Add(printer);
            printerPorts.Add(printer);
            a5Printers.Add(printer);
        }

        comboBox_printer_labels.DataSource = labelPrinters;
        comboBox_printer_Docs.DataSource = docsPrinters;
        comboBox_printer_A5.DataSource = a5Printers;

        // Selection is restored only when a printer name was stored; otherwise the combo keeps the
        // first printer the binding selects.
        if (MivoRo.Properties.Settings.Default.LabelPrinter != string.Empty)
        {
            comboBox_printer_labels.SelectedItem = MivoRo.Properties.Settings.Default.LabelPrinter;
        }

        if (MivoRo.Properties.Settings.Default.DocsPrinter != string.Empty)
        {
            comboBox_printer_Docs.SelectedItem = MivoRo.Properties.Settings.Default.DocsPrinter;
        }

        if (MivoRo.Properties.Settings.Default.DocsPrinterA5 != string.Empty)
        {
            comboBox_printer_A5.SelectedItem = MivoRo.Properties.Settings.Default.DocsPrinterA5;
        }

        // The port combo lists printer names too, and its stored value is applied without an empty
        // check.
        comboBox_printer_port.DataSource = printerPorts;
        comboBox_printer_port.SelectedItem = MivoRo.Properties.Settings.Default.PrinterPort;
        comboBox_printer_port.SelectedText = MivoRo.Properties.Settings.Default.PrinterPort;
    }

    /// <summary>
    /// Items are added without clearing, so this must run once; the Load_* calls below index into
    /// these lists and must come after them.
    /// </summary>
    private void Load_OptionsLayout()
    {
        LogMessage(StringTable.Get(284418848));

        image_dpi_combo_box.Items.Add(new Pair<string, uint>("100 dpi", 100));
        image_dpi_combo_box.Items.Add(new Pair<string, uint>("150 dpi", 150));
        image_dpi_combo_box.Items.Add(new Pair<string, uint>("300 dpi", 300));
        image_dpi_combo_box.Items.Add(new Pair<string, uint>("600 dpi", 600));

        paper_format_combo_box.Items.Add(new Pair<string, string>("A4", "A4"));
        paper_format_combo_box.Items.Add(new Pair<string, string>("Other sizes", "OTHERS"));
        paper_format_combo_box.Items.Add(new Pair<string, string>("A5", "A5"));
        paper_format_combo_box.Items.Add(new Pair<string, string>("A6", "A6"));
        paper_format_combo_box.Items.Add(new Pair<string, string>("Artisan 9x12(in)", "Artisan"));

        // The stored duplex codes are 1 for tumble, 2 for binding and 4 for simplex.
        down_tm_up_bm_duplex.Items.Add(new Pair<string, int>("Tumble (Down/Up)", 1));
        down_tm_up_bm_duplex.Items.Add(new Pair<string, int>("Binding(Down/Down)", 2));
        down_tm_up_bm_duplex.Items.Add(new Pair<string, int>("Simplex (Off)", 4));

        Load_ImagePrinter();
        Load_ImageFormat();
        Load_DuplexMode();
    }

    private void Load_ImageFormat()
    {
        // When no format is stored, the first entry's code "A4" is saved to settings in memory and
        // selected.
        if (string.IsNullOrEmpty(MivoRo.Properties.Settings.Default.ImageFormat))
        {
            MivoRo.Properties.Settings.Default.ImageFormat = (paper_format_combo_box.Items[0] as Pair<string, string>).GetSecond();
            paper_format_combo_box.SelectedIndex = 0;
        }
        else
        {
            // A stored code not in the list, e.g. "Letter", leaves no item selected and the
            // setting unchanged.
            for (int i = 0; i < paper_format_combo_box.Items.Count; i++)
            {
                if (MivoRo.Properties.Settings.Default.ImageFormat == (paper_format_combo_box.Items[i] as Pair<string, string>).GetSecond())
                {
                    paper_format_combo_box.SelectedIndex = i;
                    break;
                }
            }
        }
    }

    private void Load_ImagePrinter()
    {
        // Any DPI below 100, including an unset 0, becomes the third entry, 300 dpi, both in
        // settings and in the combo.
        if (MivoRo.Properties.Settings.Default.ImageDPI < 100)
        {
            MivoRo.Properties.Settings.Default.ImageDPI = Convert.ToInt32((image_dpi_combo_box.Items[2] as Pair<string, uint>).GetSecond());
            image_dpi_combo_box.SelectedIndex = 2;
        }
        else
        {
            // A stored DPI not among 100, 150, 300 or 600, e.g. 200, leaves the combo with no
            // selection.
            for (int i = 0; i < image_dpi_combo_box.Items.Count; i++)
            {
                if (MivoRo.Properties.Settings.Default.ImageDPI == (image_dpi_combo_box.Items[i] as Pair<string, uint>).GetSecond())
                {
                    image_dpi_combo_box.SelectedIndex = i;
                    break;
                }
            }
        }
    }

    private void Load_DuplexMode()
    {
    }

    public void LoadPhpFields()
    {
        // Checkboxes mirror the stored flags; the dynamic-IP branch below uses the stored flag,
        // not the checkbox.
        PHP_DynamicIP.Checked = MivoRo.Properties.Settings.Default.UsePHPDynamicIP;
        UsePHPSocket.Checked = MivoRo.Properties.Settings.Default.UsePHPSocket;

        if (MivoRo.Properties.Settings.Default.UsePHPDynamicIP == true)
        {
            // Subscribes to address changes only here, and only when dynamic IP is on; turning the
            // flag off later does not unsubscribe.
            NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(HandleNetworkChange);
            handoff_ip.Text = GetLocalIpAddress();
        }
        else
        {
            handoff_ip.Text = MivoRo.Properties.Settings.Default.PHPIP;
        }

        /**
         * Port Values Settings
         **/
        decimal value_default_port = 9999;
        // The stored port goes through its string form into the NumericUpDown, whose range from
        // InitializeComponent is 0 to 65535; assigning a value outside that range throws.
        decimal.TryParse(MivoRo.Properties.Settings.Default.PHPPort.ToString(), out value_default_port);
        handoff_port.Value = value_default_port;
    }

    public void LoadRemoteFields()
    {
        // Each remote URL and web-server setting has a matching line in buttonUpdate_Click that
        // writes the text back.
        transfer_url.Text = MivoRo.Properties.Settings.Default.RemoteScannerURI;
        base_url.Text = MivoRo.Properties.Settings.Default.RemoteURI;
        upload_webservice_uri.Text = MivoRo.Properties.Settings.Default.RemoteURIPDFUpload;
        savesignerprops_webservice_uri.Text = MivoRo.Properties.Settings.Default.RemoteURIPDFSignature;
        savepdfdispatch_webservice_uri.Text = MivoRo.Properties.Settings.Default.RemoteURIPDFDispatch;
        txtWebserverLinks.Text = MivoRo.Properties.Settings.Default.webserver_links;
        checkBoxUseWebServer.Checked = MivoRo.Properties.Settings.Default.UseWebServer;
    }

    public void LoadScannerSelection()
    {
        //Carregar configurações do dispositivo
        this.scanner_port.SelectedItem = MivoRo.Properties.Settings.Default.ScannerDeviceID.ToString();
    }

    public void LoadAdobePath()
    {
        AdobeReaderPath.Text = MivoRo.Properties.Settings.Default.AdobeReaderPath;
    }

    public void LoadUpdateFields()
    {
        CheckNewUpdates.Checked = MivoRo.Properties.Settings.Default.CheckNewUpdates;
        UpdateServerURL.Text = MivoRo.Properties.Settings.Default.UpdateServerURL;
    }

    #endregion

    #region Metodos

    public void ExitApplication()
    {
        // Application.Exit raises FormClosing, which this form cancels unless Windows is shutting
        // down, so Environment.Exit(0) is what actually ends the process.
        Logger.DisposeSplash();
        Application.Exit();
        Environment.Exit(0);
    }

    private void ConfigurationForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        Form form = sender as Form;

        // On Windows shutdown the close proceeds normally; any other close is turned into a
        // minimize.
        if (e.CloseReason == CloseReason.WindowsShutDown)
        {
            return;
        }
        // Cancelling keeps the form and its servers alive; only the exit and restart buttons end
        // the process.
        form.WindowState = FormWindowState.Minimized;
        e.Cancel = true;
    }

    // prints text in the console window
    public void LogMessage(string printLine)
    {
        try
        {
            // Each message goes to the console, to the top of the log box with a timestamp prefix
            // so the newest entry is first, and to the log file; a failure in any step is written
            // to the log file instead.
            Console.WriteLine(printLine);

            // Add the text
            richTextBox1.Text = DateTime.Now.ToString() + ": " + printLine + Environment.NewLine + richTextBox1.Text;
            Logger.LogFile.Log("Log message: " + printLine);
        }
        catch (Exception e)
        {
            Logger.LogFile.Log(e);
        }
    }

    public void LogException(Exception e)
    {
        try
        {
            string text = e.Message;

            Console.WriteLine(text);

            // Frame 0 of the exception's trace is the frame where it was thrown; GetFileLineNumber
            // gives 0 when no debug symbols are available.
            StackFrame stackFrame = new StackTrace(e, true).GetFrame(0);
            int lineNumber = stackFrame.GetFileLineNumber();

            // Add the text
            richTextBox1.Text = DateTime.Now.ToString() + ": " + text + Environment.NewLine + richTextBox1.Text;
            Logger.LogFile.Log("Log message: " + text + " in Class: " + MethodBase.GetCurrentMethod().DeclaringType + " line: " + lineNumber + " stackFrame: " + stackFrame);
        }
        catch (Exception exception)
        {
            Logger.LogFile.Log(exception);
        }
    }

    #endregion

    #region Eventos_Save/Cancel/Close
    //BTN Eventos

    private void buttonUpdate_Click(object sender, EventArgs e)
    {
        //Guarda a configuração no ficheiro e na memoria ////////////////////////
        MivoRo.Properties.Settings.Default.UsePHPDynamicIP = this.PHP_DynamicIP.Checked;
        // Copies the controls back into the settings object in memory; nothing is written to disk
        // until Save at the end.
        MivoRo.Properties.Settings.Default.UsePHPSocket = this.UsePHPSocket.Checked;

        MivoRo.Properties.Settings.Default.PHPIP = this.handoff_ip.Text;

        int new_port_number = 9999;
        // The port control's maximum of 65535 keeps the value within int range, so this parse only
        // converts the decimal.
        int.TryParse(this.handoff_port.Value.ToString(), out new_port_number);

        MivoRo.Properties.Settings.Default.PHPPort = new_port_number;

        //Urls de storeage
        MivoRo.Properties.Settings.Default.RemoteScannerURI = this.transfer_url.Text;
        MivoRo.Properties.Settings.Default.RemoteURI = this.base_url.Text;
        MivoRo.Properties.Settings.Default.RemoteURIPDFUpload = this.upload_webservice_uri.Text;
        MivoRo.Properties.Settings.Default.RemoteURIPDFSignature = this.savesignerprops_webservice_uri.Text;
        MivoRo.Properties.Settings.Default.RemoteURIPDFDispatch = this.savepdfdispatch_webservice_uri.Text;
        MivoRo.Properties.Settings.Default.webserver_links = txtWebserverLinks.Text;
        MivoRo.Properties.Settings.Default.UseWebServer = checkBoxUseWebServer.Checked;

        // Carregar Configurações do scanner
        if (scanner_port.SelectedItem != null && scanner_port.SelectedItem is DeviceInformation)
        {
            // Runs only when a DeviceInformation is selected; choosing the blank first entry
            // stores that entry's ID.
            MivoRo.Properties.Settings.Default.ScannerDeviceID = (scanner_port.SelectedItem as DeviceInformation).ID;
        }

        MivoRo.Properties.Settings.Default.AdobeReaderPath = this.AdobeReaderPath.Text;

        //Actualizações da aplicação
        MivoRo.Properties.Settings.Default.CheckNewUpdates = this.CheckNewUpdates.Checked;
        MivoRo.Properties.Settings.Default.UpdateServerURL = this.UpdateServerURL.Text;

        // Printer

        MivoRo.Properties.Settings.Default.LabelPrinter = this.comboBox_printer_labels.SelectedItem?.ToString() ?? MivoRo.Properties.Settings.Default.LabelPrinter;
        // The ?? fallback keeps the previously stored printer when a combo has no selection, e.g.
        // when no printers are installed.
        MivoRo.Properties.Settings.Default.DocsPrinter = this.comboBox_printer_Docs.SelectedItem?.ToString() ?? MivoRo.Properties.Settings.Default.DocsPrinter;
        MivoRo.Properties.Settings.Default.PrinterPort = this.comboBox_printer_port.SelectedItem?.ToString() ?? MivoRo.Properties.Settings.Default.PrinterPort;
        MivoRo.Properties.Settings.Default.DocsPrinterA5 = this.comboBox_printer_A5.SelectedItem?.ToString() ?? MivoRo.Properties.Settings.Default.DocsPrinterA5;

        //configurar o software do cubo
        MivoRo.Properties.Settings.Default.CubeSoftwarePath = AdobeReaderCubeSoftwareDefaultPath.Text;

        //usar o novo software do cubo
        MivoRo.Properties.Settings.Default.UseEmbebedCubeSoftware = checkBox8.Checked;

        LogMessage("-> - Guardar as Opções de configuração.");

        // Save persists the in-memory values; Reload then reads them back, so later reads see what
        // was written.
        MivoRo.Properties.Settings.Default.Save();
        MivoRo.Properties.Settings.Default.Reload();

        LogMessage("---- 111 Opções Guardadas ");
    }

    private void buttonExit_Click(object sender, EventArgs e)
    {
        // Same shutdown path as ExitApplication: Environment.Exit ends the process even though
        // FormClosing cancels Application.Exit.
        Logger.DisposeSplash();
        Application.Exit();
        Environment.Exit(0);
    }

    private void button1_Click(object sender, EventArgs e)
    {
        // Restart starts a new instance of the program; Environment.Exit then ends this one, since
        // this form cancels ordinary closing.
        Application.Restart();
        Environment.Exit(0);
    }

    private void button2_Click(object sender, EventArgs e)
    {
        // Re-runs the load-time certificate check with a new CardManager and refreshes both status
        // icons.
        AssinaturaDocumentos.CardManager cardManager = new AssinaturaDocumentos.CardManager();

        LogMessage("-> Checking Faculty Smartcard Certificate...");
        if (cardManager.getCitizenCardCertificate() != null)
        {
            LogMessage("-> Faculty Smartcard certificate is available!");
            CitizenCardCertificatePictureBox.Image = ImageResources.GetAvailableBitmap();
        }
        else
        {
            LogMessage("-> Faculty Smartcard certificate unavaliable...");
            CitizenCardCertificatePictureBox.Image = ImageResources.GetUnavailableBitmap();
        }

        LogMessage("-> Checking Faculty Signing Certificate...");
        if (cardManager.getECCECertificate() != null)
        {
            LogMessage("-> Faculty Signing certificate is available!");
            eccPictureBox.Image = ImageResources.GetAvailableBitmap();
        }
        else
        {
            LogMessage("-> Faculty Signing certificate unavaliable...");
            eccPictureBox.Image = ImageResources.GetUnavailableBitmap();
        }
    }

    private void buttonDispatch_Click(object sender, EventArgs e)
    {
        // On a successful launch the main window is minimized and no message is shown; on failure
        // an information box reports it.
        if (RuntimeService.TryLaunchCubeSoftware())
        {
            Logger.MinimizeMainWindow();
            return;
        }

        System.Windows.Forms.MessageBox.Show("Falha ao" +
           " Abrir a aplicação " + "!", "Erro" + " QuaveDexScanner", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    private void upload_Click(object sender, EventArgs e)
    {
        // Wired to the hidden buttonPDF; it looks up the signature box for one fixed document ID
        // and logs its page, position and size.
        Annotation annotation = new AssinaturaDocumentos.DocumentManager().GetSignAnnotation("1269597693-P-EM0");

        Logger.LogMessage("  -> Numero pagina:" + annotation.page_num.ToString() + " X: " + annotation.x.ToString() + " Y: " + annotation.y.ToString() + " W: " + annotation.w.ToString() + " H: " + annotation.h.ToString());

        // The signer's display name comes from the card certificate's simple name, without the
        // issuer.
        string signerName = new AssinaturaDocumentos.CardManager().getCitizenCardCertificate().GetNameInfo(X509NameType.SimpleName, false);
        Logger.LogMessage("  -> Nome do signatário: " + signerName);
    }

    #endregion

    private void handoff_server_restart_button_Click(object sender, EventArgs e)
    {
        CommandRouter router = new CommandRouter();

        // Assembles one command from fixed table fragments and the hidden tab's five numeric
        // options, each option followed by the same separator, then one of two fragments chosen by
        // the PHP_Version text, then the PHP_IP text.
        string command = StringTable.Get(284425222);
        command += StringTable.Get(284425268);
        command += StringTable.Get(284425432);
        command = command + PHP_OptionTimeout.Value.ToString() + StringTable.Get(284425453);
        command = command + PHP_OptionFull.Value.ToString() + StringTable.Get(284425453);
        command = command + PHP_OptionFixedWidth.Value.ToString() + StringTable.Get(284425453);
        command = command + PHP_Option.Value.ToString() + StringTable.Get(284425453);
        command = command + PHP_OptionReadReady.Value.ToString() + StringTable.Get(284425453);
        command += StringTable.Get(284425461);
        command += PHP_Version.Text == StringTable.Get(284425370) ? StringTable.Get(284425395) : StringTable.Get(284425384);
        command += StringTable.Get(284425402);
        command += PHP_IP.Text;
        command += StringTable.Get(284426081);

        // The router's reply is discarded, so this button gives no feedback.
        router.RouteCommand(command);
    }

    private void button5_Click(object sender, EventArgs e)
    {
        CommandRouter router = new CommandRouter();
        // Sends one fixed command through a new router from a hidden button; the reply is not
        // used.
        router.RouteCommand(StringTable.Get(284426090));
    }

    // Eventos do Scanner
    private void btnScanner_Run_Click(object sender, EventArgs e)
    {
        // Builds a ScanUploader and keeps no reference to it.
        new ScanUploader();
    }

    private void buttonUpload_Click(object sender, EventArgs e)
    {
        // Wired to a hidden button: it submits a cached file with a fixed set of table strings and
        // the number 21 as arguments.
        RuntimeService.SubmitDocument(RuntimeService.GetCacheFolder() + StringTable.Get(284426131),
                                      StringTable.Get(284426139),
                                      StringTable.Get(284426155),
                                      21,
                                      StringTable.Get(284426172),
                                      StringTable.Get(284425806),
                                      StringTable.Get(284426131));
    }

    private void Hide_docview_Click(object sender, EventArgs e)
    {
        // Minimizes the splash form and hides this one without closing it, so servers and handlers
        // stay active.
        Logger.Splash.WindowState = FormWindowState.Minimized;
        this.Hide();
    }

    /// <summary>
    /// Standard disposal: components are released only on an explicit Dispose, then the base form
    /// cleans up its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds all tabs and controls, sets the ranges the load and save code depends on (port 0 to
    /// 65535 defaulting to 9999, counters read-only to 9999999), hides the handoff, button5, PDF
    /// and upload buttons, starts the form minimized and out of the taskbar, and wires the Load and
    /// FormClosing handlers last.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigurationForm));
        this.tabControl = new TabControl();
        this.tabPage1 = new TabPage();
        this.groupBox2 = new GroupBox();
        this.label39 = new Label();
        this.txtWebserverLinks = new TextBox();
        this.checkBoxUseWebServer = new CheckBox();
        this.groupBox3 = new GroupBox();
        this.NumInfo6 = new NumericUpDown();
        this.label28 = new Label();
        this.pictureBox7 = new PictureBox();
        this.NumInfo5 = new NumericUpDown();
        this.NumInfo4 = new NumericUpDown();
        this.NumInfo3 = new NumericUpDown();
        this.NumInfo2 = new NumericUpDown();
        this.label15 = new Label();
        this.label14 = new Label();
        this.label13 = new Label();
        this.label10 = new Label();
        this.NumInfo1 = new NumericUpDown();
        this.label11 = new Label();
        this.groupBox1 = new GroupBox();
        this.handoff_port = new NumericUpDown();
        this.label6 = new Label();
        this.label5 = new Label();
        this.handoff_ip = new TextBox();
        this.PHP_DynamicIP = new CheckBox();
        this.UsePHPSocket = new CheckBox();
        this.tabPage2 = new TabPage();
        this.pictureBox8 = new PictureBox();
        this.transfer_url = new TextBox();
        this.label17 = new Label();
        this.base_url = new TextBox();
        this.label12 = new Label();
        this.label7 = new Label();
        this.upload_webservice_uri = new TextBox();
        this.savepdfdispatch_webservice_uri = new TextBox();
        this.label8 = new Label();
        this.label9 = new Label();
        this.savesignerprops_webservice_uri = new TextBox();
        this.tabPage3 = new TabPage();
        this.btnScanner_Run = new Button();
        this.pictureBox9 = new PictureBox();
        this.textBox5 = new TextBox();
        this.label22 = new Label();
        this.checkBox4 = new CheckBox();
        this.checkBox3 = new CheckBox();
        this.checkBox2 = new CheckBox();
        this.checkBox1 = new CheckBox();
        this.button3 = new Button();
        this.checkBox5 = new CheckBox();
        this.checkBox6 = new CheckBox();
        this.label23 = new Label();
        this.label24 = new Label();
        this.label25 = new Label();
        this.label26 = new Label();
        this.scanner_port = new ComboBox();
        this.label27 = new Label();
        this.image_dpi_combo_box = new ComboBox();
        this.paper_format_combo_box = new ComboBox();
        this.ImagePrint_Quality = new NumericUpDown();
        this.down_tm_up_bm_duplex = new ComboBox();
        this.tabPage4 = new TabPage();
        this.label40 = new Label();
        this.PHP_Version = new ComboBox();
        this.label3 = new Label();
        this.PHP_OptionTimeout = new NumericUpDown();
        this.label29 = new Label();
        this.label30 = new Label();
        this.label31 = new Label();
        this.label32 = new Label();
        this.label33 = new Label();
        this.PHP_IP = new TextBox();
        this.PHP_OptionReadReady = new NumericUpDown();
        this.PHP_Option = new NumericUpDown();
        this.PHP_OptionFixedWidth = new NumericUpDown();
        this.PHP_OptionFull = new NumericUpDown();
        this.button5 = new Button();
        this.pictureBox10 = new PictureBox();
        this.handoff_server_restart_button = new Button();
        this.groupBox6 = new GroupBox();
        this.button2 = new Button();
        this.eccPictureBox = new PictureBox();
        this.CitizenCardCertificatePictureBox = new PictureBox();
        this.label19 = new Label();
        this.label18 = new Label();
        this.buttonPDF = new Button();
        this.groupBox4 = new GroupBox();
        this.AdobeReaderPath = new TextBox();
        this.tabPage5 = new TabPage();
        this.richTextBox1 = new RichTextBox();
        this.tabPage6 = new TabPage();
        this.pictureBox11 = new PictureBox();
        this.buttonDispatch = new Button();
        this.label34 = new Label();
        this.CheckNewUpdates = new CheckBox();
        this.UpdateServerURL = new TextBox();
        this.label20 = new Label();
        this.tabPage7 = new TabPage();
        this.pictureBox12 = new PictureBox();
        this.groupBox9 = new GroupBox();
        this.comboBox_printer_A5 = new ComboBox();
        this.label37 = new Label();
        this.comboBox_printer_port = new ComboBox();
        this.label36 = new Label();
        this.comboBox_printer_Docs = new ComboBox();
        this.label35 = new Label();
        this.comboBox_printer_labels = new ComboBox();
        this.label2 = new Label();
        this.tabPage8 = new TabPage();
        this.pictureBox13 = new PictureBox();
        this.checkBox8 = new CheckBox();
        this.AdobeReaderCubeSoftwareDefaultPath = new TextBox();
        this.label38 = new Label();
        this.label16 = new Label();
        this.pictureBox_isRunning = new PictureBox();
        this.buttonUpdate = new Button();
        this.button1 = new Button();
        this.buttonExit = new Button();
        this.buttonUpload = new Button();
        this.Hide_docview = new Button();
        this.tabControl.SuspendLayout();
        this.tabPage1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.groupBox3.SuspendLayout();
        ((ISupportInitialize)this.NumInfo6).BeginInit();
        ((ISupportInitialize)this.pictureBox7).BeginInit();
        ((ISupportInitialize)this.NumInfo5).BeginInit();
        ((ISupportInitialize)this.NumInfo4).BeginInit();
        ((ISupportInitialize)this.NumInfo3).BeginInit();
        ((ISupportInitialize)this.NumInfo2).BeginInit();
        ((ISupportInitialize)this.NumInfo1).BeginInit();
        this.groupBox1.SuspendLayout();
        ((ISupportInitialize)this.handoff_port).BeginInit();
        this.tabPage2.SuspendLayout();
        ((ISupportInitialize)this.pictureBox8).BeginInit();
        this.tabPage3.SuspendLayout();
        ((ISupportInitialize)this.pictureBox9).BeginInit();
        ((ISupportInitialize)this.ImagePrint_Quality).BeginInit();
        this.tabPage4.SuspendLayout();
        ((ISupportInitialize)this.PHP_OptionTimeout).BeginInit();
        ((ISupportInitialize)this.PHP_OptionReadReady).BeginInit();
        ((ISupportInitialize)this.PHP_Option).BeginInit();
        ((ISupportInitialize)this.PHP_OptionFixedWidth).BeginInit();
        ((ISupportInitialize)this.PHP_OptionFull).BeginInit();
        ((ISupportInitialize)this.pictureBox10).BeginInit();
        this.groupBox6.SuspendLayout();
        ((ISupportInitialize)this.eccPictureBox).BeginInit();
        ((ISupportInitialize)this.CitizenCardCertificatePictureBox).BeginInit();
        this.groupBox4.SuspendLayout();
        this.tabPage5.SuspendLayout();
        this.tabPage6.SuspendLayout();
        ((ISupportInitialize)this.pictureBox11).BeginInit();
        this.tabPage7.SuspendLayout();
        ((ISupportInitialize)this.pictureBox12).BeginInit();
        this.groupBox9.SuspendLayout();
        this.tabPage8.SuspendLayout();
        ((ISupportInitialize)this.pictureBox13).BeginInit();
        ((ISupportInitialize)this.pictureBox_isRunning).BeginInit();
        this.SuspendLayout();
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.tabPage1);
        this.tabControl.Controls.Add(this.tabPage2);
        this.tabControl.Controls.Add(this.tabPage3);
        this.tabControl.Controls.Add(this.tabPage4);
        this.tabControl.Controls.Add(this.tabPage5);
        this.tabControl.Controls.Add(this.tabPage6);
        this.tabControl.Controls.Add(this.tabPage7);
        this.tabControl.Controls.Add(this.tabPage8);
        this.tabControl.Location = new Point(12, 12);
        this.tabControl.Name = StringTable.Get(284425833);
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new Size(695, 426);
        this.tabControl.TabIndex = 0;
        // 
        // tabPage1
        // 
        this.tabPage1.BackgroundImageLayout = ImageLayout.Stretch;
        this.tabPage1.Controls.Add(this.groupBox2);
        this.tabPage1.Controls.Add(this.groupBox3);
        this.tabPage1.Controls.Add(this.groupBox1);
        this.tabPage1.Location = new Point(4, 22);
        this.tabPage1.Name = StringTable.Get(284425851);
        this.tabPage1.Padding = new Padding(3);
        this.tabPage1.Size = new Size(687, 400);
        this.tabPage1.TabIndex = 0;
        this.tabPage1.Text = StringTable.Get(284425736);
        this.tabPage1.UseVisualStyleBackColor = true;
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.label39);
        this.groupBox2.Controls.Add(this.txtWebserverLinks);
        this.groupBox2.Controls.Add(this.checkBoxUseWebServer);
        this.groupBox2.Location = new Point(6, 294);
        this.groupBox2.Name = StringTable.Get(284425761);
        this.groupBox2.Size = new Size(158, 100);
        this.groupBox2.TabIndex = 3;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = StringTable.Get(284425777);
        // 
        // label39
        // 
        this.label39.AutoSize = true;
        this.label39.Location = new Point(3, 39);
        this.label39.Name = StringTable.Get(284425921);
        this.label39.Size = new Size(29, 13);
        this.label39.TabIndex = 3;
        this.label39.Text = StringTable.Get(284425935);
        // 
        // txtWebserverLinks
        // 
        this.txtWebserverLinks.Location = new Point(3, 55);
        this.txtWebserverLinks.Name = StringTable.Get(284425945);
        this.txtWebserverLinks.Size = new Size(138, 20);
        this.txtWebserverLinks.TabIndex = 2;
        // 
        // checkBoxUseWebServer
        // 
        this.checkBoxUseWebServer.AutoSize = true;
        this.checkBoxUseWebServer.Location = new Point(6, 19);
        this.checkBoxUseWebServer.Name = StringTable.Get(284425971);
        this.checkBoxUseWebServer.Size = new Size(102, 17);
        this.checkBoxUseWebServer.TabIndex = 0;
        this.checkBoxUseWebServer.Text = StringTable.Get(284425867);
        this.checkBoxUseWebServer.UseVisualStyleBackColor = true;
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.NumInfo6);
        this.groupBox3.Controls.Add(this.label28);
        this.groupBox3.Controls.Add(this.pictureBox7);
        this.groupBox3.Controls.Add(this.NumInfo5);
        this.groupBox3.Controls.Add(this.NumInfo4);
        this.groupBox3.Controls.Add(this.NumInfo3);
        this.groupBox3.Controls.Add(this.NumInfo2);
        this.groupBox3.Controls.Add(this.label15);
        this.groupBox3.Controls.Add(this.label14);
        this.groupBox3.Controls.Add(this.label13);
        this.groupBox3.Controls.Add(this.label10);
        this.groupBox3.Controls.Add(this.NumInfo1);
        this.groupBox3.Controls.Add(this.label11);
        this.groupBox3.Location = new Point(170, 6);
        this.groupBox3.Name = StringTable.Get(284425887);
        this.groupBox3.Size = new Size(511, 388);
        this.groupBox3.TabIndex = 2;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = StringTable.Get(284425903);
        // 
        // NumInfo6
        // 
        this.NumInfo6.Enabled = false;
        this.NumInfo6.InterceptArrowKeys = false;
        this.NumInfo6.Location = new Point(9, 271);
        this.NumInfo6.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
        this.NumInfo6.Name = StringTable.Get(284425918);
        this.NumInfo6.ReadOnly = true;
        this.NumInfo6.Size = new Size(92, 20);
        this.NumInfo6.TabIndex = 12;
        // 
        // label28
        // 
        this.label28.AutoSize = true;
        this.label28.Location = new Point(6, 255);
        this.label28.Name = StringTable.Get(284424559);
        this.label28.Size = new Size(143, 13);
        this.label28.TabIndex = 11;
        this.label28.Text = StringTable.Get(284424570);
        // 
        // pictureBox7
        // 
        this.pictureBox7.Image = ImageResources.GetBitmapResource10();
        this.pictureBox7.InitialImage = ImageResources.GetBitmapResource10();
        this.pictureBox7.Location = new Point(367, 332);
        this.pictureBox7.Name = StringTable.Get(284424475);
        this.pictureBox7.Size = new Size(142, 56);
        this.pictureBox7.SizeMode = PictureBoxSizeMode.Zoom;
        this.pictureBox7.TabIndex = 9;
        this.pictureBox7.TabStop = false;
        // 
        // NumInfo5
        // 
        this.NumInfo5.Enabled = false;
        this.NumInfo5.InterceptArrowKeys = false;
        this.NumInfo5.Location = new Point(9, 224);
        this.NumInfo5.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
        this.NumInfo5.Name = StringTable.Get(284424492);
        this.NumInfo5.ReadOnly = true;
        this.NumInfo5.Size = new Size(92, 20);
        this.NumInfo5.TabIndex = 10;
        // 
        // NumInfo4
        // 
        this.NumInfo4.Enabled = false;
        this.NumInfo4.InterceptArrowKeys = false;
        this.NumInfo4.Location = new Point(9, 176);
        this.NumInfo4.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
        this.NumInfo4.Name = StringTable.Get(284424665);
        this.NumInfo4.ReadOnly = true;
        this.NumInfo4.Size = new Size(92, 20);
        this.NumInfo4.TabIndex = 9;
        // 
        // NumInfo3
        // 
        this.NumInfo3.Enabled = false;
        this.NumInfo3.InterceptArrowKeys = false;
        this.NumInfo3.Location = new Point(9, 128);
        this.NumInfo3.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
        this.NumInfo3.Name = StringTable.Get(284424581);
        this.NumInfo3.ReadOnly = true;
        this.NumInfo3.Size = new Size(92, 20);
        this.NumInfo3.TabIndex = 8;
        // 
        // NumInfo2
        // 
        this.NumInfo2.Enabled = false;
        this.NumInfo2.InterceptArrowKeys = false;
        this.NumInfo2.Location = new Point(9, 83);
        this.NumInfo2.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
        this.NumInfo2.Name = StringTable.Get(284424621);
        this.NumInfo2.ReadOnly = true;
        this.NumInfo2.Size = new Size(92, 20);
        this.NumInfo2.TabIndex = 7;
        // 
        // label15
        // 
        this.label15.AutoSize = true;
        this.label15.Location = new Point(6, 208);
        this.label15.Name = StringTable.Get(284424268);
        this.label15.Size = new Size(122, 13);
        this.label15.TabIndex = 6;
        this.label15.Text = StringTable.Get(284424305);
        // 
        // label14
        // 
        this.label14.AutoSize = true;
        this.label14.Location = new Point(6, 160);
        this.label14.Name = StringTable.Get(284424202);
        this.label14.Size = new Size(122, 13);
        this.label14.TabIndex = 5;
        this.label14.Text = StringTable.Get(284424228);
        // 
        // label13
        // 
        this.label13.AutoSize = true;
        this.label13.Location = new Point(6, 112);
        this.label13.Name = StringTable.Get(284424384);
        this.label13.Size = new Size(108, 13);
        this.label13.TabIndex = 4;
        this.label13.Text = StringTable.Get(284424410);
        // 
        // label10
        // 
        this.label10.AutoSize = true;
        this.label10.Location = new Point(6, 67);
        this.label10.Name = StringTable.Get(284424434);
        this.label10.Size = new Size(62, 13);
        this.label10.TabIndex = 3;
        this.label10.Text = StringTable.Get(284424333);
        // 
        // NumInfo1
        // 
        this.NumInfo1.Enabled = false;
        this.NumInfo1.InterceptArrowKeys = false;
        this.NumInfo1.Location = new Point(9, 32);
        this.NumInfo1.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
        this.NumInfo1.Name = StringTable.Get(284424349);
        this.NumInfo1.ReadOnly = true;
        this.NumInfo1.Size = new Size(92, 20);
        this.NumInfo1.TabIndex = 2;
        // 
        // label11
        // 
        this.label11.AutoSize = true;
        this.label11.Location = new Point(6, 16);
        this.label11.Name = StringTable.Get(284424382);
        this.label11.Size = new Size(77, 13);
        this.label11.TabIndex = 1;
        this.label11.Text = StringTable.Get(284425051);
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.handoff_port);
        this.groupBox1.Controls.Add(this.label6);
        this.groupBox1.Controls.Add(this.label5);
        this.groupBox1.Controls.Add(this.handoff_ip);
        this.groupBox1.Controls.Add(this.PHP_DynamicIP);
        this.groupBox1.Controls.Add(this.UsePHPSocket);
        this.groupBox1.Location = new Point(6, 6);
        this.groupBox1.Name = StringTable.Get(284425068);
        this.groupBox1.Size = new Size(158, 282);
        this.groupBox1.TabIndex = 0;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = StringTable.Get(284424964);
        // 
        // handoff_port
        // 
        this.handoff_port.Location = new Point(6, 128);
        this.handoff_port.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
        this.handoff_port.Name = StringTable.Get(284424981);
        this.handoff_port.Size = new Size(138, 20);
        this.handoff_port.TabIndex = 6;
        this.handoff_port.Value = new decimal(new int[] { 9999, 0, 0, 0 });
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new Point(6, 112);
        this.label6.Name = StringTable.Get(284425005);
        this.label6.Size = new Size(26, 13);
        this.label6.TabIndex = 5;
        this.label6.Text = StringTable.Get(284425021);
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new Point(6, 67);
        this.label5.Name = StringTable.Get(284425158);
        this.label5.Size = new Size(17, 13);
        this.label5.TabIndex = 3;
        this.label5.Text = StringTable.Get(284425172);
        // 
        // handoff_ip
        // 
        this.handoff_ip.Location = new Point(6, 83);
        this.handoff_ip.Name = StringTable.Get(284425183);
        this.handoff_ip.Size = new Size(138, 20);
        this.handoff_ip.TabIndex = 2;
        // 
        // PHP_DynamicIP
        // 
        this.PHP_DynamicIP.AutoSize = true;
        this.PHP_DynamicIP.Location = new Point(6, 42);
        this.PHP_DynamicIP.Name = StringTable.Get(284425199);
        this.PHP_DynamicIP.Size = new Size(102, 17);
        this.PHP_DynamicIP.TabIndex = 1;
        this.PHP_DynamicIP.Text = StringTable.Get(284425095);
        this.PHP_DynamicIP.UseVisualStyleBackColor = true;
        // 
        // UsePHPSocket
        // 
        this.UsePHPSocket.AutoSize = true;
        this.UsePHPSocket.Location = new Point(6, 19);
        this.UsePHPSocket.Name = StringTable.Get(284425114);
        this.UsePHPSocket.Size = new Size(107, 17);
        this.UsePHPSocket.TabIndex = 0;
        this.UsePHPSocket.Text = StringTable.Get(284425138);
        this.UsePHPSocket.UseVisualStyleBackColor = true;
        // 
        // tabPage2
        // 
        this.tabPage2.Controls.Add(this.pictureBox8);
        this.tabPage2.Controls.Add(this.transfer_url);
        this.tabPage2.Controls.Add(this.label17);
        this.tabPage2.Controls.Add(this.base_url);
        this.tabPage2.Controls.Add(this.label12);
        this.tabPage2.Controls.Add(this.label7);
        this.tabPage2.Controls.Add(this.upload_webservice_uri);
        this.tabPage2.Controls.Add(this.savepdfdispatch_webservice_uri);
        this.tabPage2.Controls.Add(this.label8);
        this.tabPage2.Controls.Add(this.label9);
        this.tabPage2.Controls.Add(this.savesignerprops_webservice_uri);
        this.tabPage2.Location = new Point(4, 22);
        this.tabPage2.Name = StringTable.Get(284424777);
        this.tabPage2.Padding = new Padding(3);
        this.tabPage2.Size = new Size(687, 400);
        this.tabPage2.TabIndex = 1;
        this.tabPage2.Text = StringTable.Get(284424790);
        this.tabPage2.UseVisualStyleBackColor = true;
        // 
        // pictureBox8
        // 
        this.pictureBox8.Image = ImageResources.GetBitmapResource10();
        this.pictureBox8.InitialImage = ImageResources.GetBitmapResource10();
        this.pictureBox8.Location = new Point(537, 338);
        this.pictureBox8.Name = StringTable.Get(284424806);
        this.pictureBox8.Size = new Size(142, 56);
        this.pictureBox8.SizeMode = PictureBoxSizeMode.Zoom;
        this.pictureBox8.TabIndex = 10;
        this.pictureBox8.TabStop = false;
        // 
        // transfer_url
        // 
        this.transfer_url.Location = new Point(9, 27);
        this.transfer_url.Name = StringTable.Get(284424824);
        this.transfer_url.Size = new Size(672, 20);
        this.transfer_url.TabIndex = 9;
        // 
        // label17
        // 
        this.label17.AutoSize = true;
        this.label17.Location = new Point(6, 10);
        this.label17.Name = StringTable.Get(284424726);
        this.label17.Size = new Size(109, 13);
        this.label17.TabIndex = 8;
        this.label17.Text = StringTable.Get(284424754);
        // 
        // base_url
        // 
        this.base_url.Location = new Point(9, 188);
        this.base_url.Name = StringTable.Get(284424909);
        this.base_url.Size = new Size(672, 20);
        this.base_url.TabIndex = 7;
        // 
        // label12
        // 
        this.label12.AutoSize = true;
        this.label12.Location = new Point(6, 172);
        this.label12.Name = StringTable.Get(284424930);
        this.label12.Size = new Size(66, 13);
        this.label12.TabIndex = 6;
        this.label12.Text = StringTable.Get(284424945);
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Location = new Point(6, 133);
        this.label7.Name = StringTable.Get(284424832);
        this.label7.Size = new Size(69, 13);
        this.label7.TabIndex = 5;
        this.label7.Text = StringTable.Get(284424859);
        // 
        // upload_webservice_uri
        // 
        this.upload_webservice_uri.Location = new Point(9, 149);
        this.upload_webservice_uri.Name = StringTable.Get(284424877);
        this.upload_webservice_uri.Size = new Size(672, 20);
        this.upload_webservice_uri.TabIndex = 4;
        // 
        // savepdfdispatch_webservice_uri
        // 
        this.savepdfdispatch_webservice_uri.Location = new Point(9, 110);
        this.savepdfdispatch_webservice_uri.Name = StringTable.Get(284423494);
        this.savepdfdispatch_webservice_uri.Size = new Size(672, 20);
        this.savepdfdispatch_webservice_uri.TabIndex = 3;
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.Location = new Point(6, 94);
        this.label8.Name = StringTable.Get(284423521);
        this.label8.Size = new Size(118, 13);
        this.label8.TabIndex = 2;
        this.label8.Text = StringTable.Get(284423547);
        // 
        // label9
        // 
        this.label9.AutoSize = true;
        this.label9.Location = new Point(6, 50);
        this.label9.Name = StringTable.Get(284423447);
        this.label9.Size = new Size(121, 13);
        this.label9.TabIndex = 1;
        this.label9.Text = StringTable.Get(284423471);
        // 
        // savesignerprops_webservice_uri
        // 
        this.savesignerprops_webservice_uri.Location = new Point(9, 71);
        this.savesignerprops_webservice_uri.Name = StringTable.Get(284423626);
        this.savesignerprops_webservice_uri.Size = new Size(672, 20);
        this.savesignerprops_webservice_uri.TabIndex = 0;
        // 
        // tabPage3
        // 
        this.tabPage3.Controls.Add(this.btnScanner_Run);
        this.tabPage3.Controls.Add(this.pictureBox9);
        this.tabPage3.Controls.Add(this.textBox5);
        this.tabPage3.Controls.Add(this.label22);
        this.tabPage3.Controls.Add(this.checkBox4);
        this.tabPage3.Controls.Add(this.checkBox3);
        this.tabPage3.Controls.Add(this.checkBox2);
        this.tabPage3.Controls.Add(this.checkBox1);
        this.tabPage3.Controls.Add(this.button3);
        this.tabPage3.Controls.Add(this.checkBox5);
        this.tabPage3.Controls.Add(this.checkBox6);
        this.tabPage3.Controls.Add(this.label23);
        this.tabPage3.Controls.Add(this.label24);
        this.tabPage3.Controls.Add(this.label25);
        this.tabPage3.Controls.Add(this.label26);
        this.tabPage3.Controls.Add(this.scanner_port);
        this.tabPage3.Controls.Add(this.label27);
        this.tabPage3.Controls.Add(this.image_dpi_combo_box);
        this.tabPage3.Controls.Add(this.paper_format_combo_box);
        this.tabPage3.Controls.Add(this.ImagePrint_Quality);
        this.tabPage3.Controls.Add(this.down_tm_up_bm_duplex);
        this.tabPage3.Location = new Point(4, 22);
        this.tabPage3.Name = StringTable.Get(284423652);
        this.tabPage3.Size = new Size(687, 400);
        this.tabPage3.TabIndex = 2;
        this.tabPage3.Text = StringTable.Get(284423669);
        this.tabPage3.UseVisualStyleBackColor = true;
        // 
        // btnScanner_Run
        // 
        this.btnScanner_Run.Image = ImageResources.GetScannerBitmap();
        this.btnScanner_Run.ImageAlign = ContentAlignment.MiddleLeft;
        this.btnScanner_Run.Location = new Point(12, 371);
        this.btnScanner_Run.Name = StringTable.Get(284423555);
        this.btnScanner_Run.Size = new Size(124, 23);
        this.btnScanner_Run.TabIndex = 58;
        this.btnScanner_Run.Text = StringTable.Get(284423569);
        this.btnScanner_Run.UseVisualStyleBackColor = true;
        this.btnScanner_Run.Click += new EventHandler(this.btnScanner_Run_Click);
        // 
        // pictureBox9
        // 
        this.pictureBox9.Image = ImageResources.GetBitmapResource10();
        this.pictureBox9.InitialImage = ImageResources.GetBitmapResource10();
        this.pictureBox9.Location = new Point(537, 338);
        this.pictureBox9.Name = StringTable.Get(284423588);
        this.pictureBox9.Size = new Size(142, 56);
        this.pictureBox9.SizeMode = PictureBoxSizeMode.Zoom;
        this.pictureBox9.TabIndex = 57;
        this.pictureBox9.TabStop = false;
        // 
        // textBox5
        // 
        this.textBox5.BorderStyle = BorderStyle.FixedSingle;
        this.textBox5.Location = new Point(110, 253);
        this.textBox5.Margin = new Padding(3, 4, 3, 4);
        this.textBox5.Name = StringTable.Get(284423606);
        this.textBox5.Size = new Size(295, 20);
        this.textBox5.TabIndex = 56;
        // 
        // label22
        // 
        this.label22.AutoSize = true;
        this.label22.Location = new Point(107, 236);
        this.label22.Name = StringTable.Get(284423243);
        this.label22.Size = new Size(88, 13);
        this.label22.TabIndex = 55;
        this.label22.Text = StringTable.Get(284423260);
        // 
        // checkBox4
        // 
        this.checkBox4.AutoSize = true;
        this.checkBox4.Location = new Point(109, 216);
        this.checkBox4.Name = StringTable.Get(284423285);
        this.checkBox4.Size = new Size(122, 17);
        this.checkBox4.TabIndex = 54;
        this.checkBox4.Text = StringTable.Get(284423174);
        this.checkBox4.UseVisualStyleBackColor = true;
        // 
        // checkBox3
        // 
        this.checkBox3.AutoSize = true;
        this.checkBox3.Location = new Point(109, 193);
        this.checkBox3.Name = StringTable.Get(284423201);
        this.checkBox3.Size = new Size(112, 17);
        this.checkBox3.TabIndex = 53;
        this.checkBox3.Text = StringTable.Get(284423223);
        this.checkBox3.UseVisualStyleBackColor = true;
        // 
        // checkBox2
        // 
        this.checkBox2.AutoSize = true;
        this.checkBox2.Location = new Point(110, 144);
        this.checkBox2.Name = StringTable.Get(284423374);
        this.checkBox2.Size = new Size(88, 17);
        this.checkBox2.TabIndex = 52;
        this.checkBox2.Text = StringTable.Get(284423392);
        this.checkBox2.UseVisualStyleBackColor = true;
        // 
        // checkBox1
        // 
        this.checkBox1.AutoSize = true;
        this.checkBox1.Location = new Point(110, 99);
        this.checkBox1.Name = StringTable.Get(284423412);
        this.checkBox1.Size = new Size(59, 17);
        this.checkBox1.TabIndex = 51;
        this.checkBox1.Text = StringTable.Get(284423301);
        this.checkBox1.UseVisualStyleBackColor = true;
        // 
        // button3
        // 
        this.button3.Image = ImageResources.GetBitmapResource5();
        this.button3.ImageAlign = ContentAlignment.MiddleLeft;
        this.button3.Location = new Point(110, 165);
        this.button3.Name = StringTable.Get(284423312);
        this.button3.Size = new Size(103, 23);
        this.button3.TabIndex = 50;
        this.button3.Text = StringTable.Get(284423326);
        this.button3.UseVisualStyleBackColor = true;
        // 
        // checkBox5
        // 
        this.checkBox5.AutoSize = true;
        this.checkBox5.Location = new Point(110, 122);
        this.checkBox5.Name = StringTable.Get(284423351);
        this.checkBox5.Size = new Size(77, 17);
        this.checkBox5.TabIndex = 49;
        this.checkBox5.Text = StringTable.Get(284424011);
        this.checkBox5.UseVisualStyleBackColor = true;
        // 
        // checkBox6
        // 
        this.checkBox6.AutoSize = true;
        this.checkBox6.Location = new Point(110, 76);
        this.checkBox6.Name = StringTable.Get(284424027);
        this.checkBox6.Size = new Size(81, 17);
        this.checkBox6.TabIndex = 48;
        this.checkBox6.Text = StringTable.Get(284424049);
        this.checkBox6.UseVisualStyleBackColor = true;
        // 
        // label23
        // 
        this.label23.AutoSize = true;
        this.label23.Location = new Point(9, 58);
        this.label23.Name = StringTable.Get(284423936);
        this.label23.Size = new Size(57, 13);
        this.label23.TabIndex = 47;
        this.label23.Text = StringTable.Get(284423950);
        // 
        // label24
        // 
        this.label24.AutoSize = true;
        this.label24.Location = new Point(506, 10);
        this.label24.Name = StringTable.Get(284423969);
        this.label24.Size = new Size(39, 13);
        this.label24.TabIndex = 46;
        this.label24.Text = StringTable.Get(284423983);
        // 
        // label25
        // 
        this.label25.AutoSize = true;
        this.label25.Location = new Point(12, 10);
        this.label25.Name = StringTable.Get(284423997);
        this.label25.Size = new Size(46, 13);
        this.label25.TabIndex = 43;
        this.label25.Text = StringTable.Get(284424139);
        // 
        // label26
        // 
        this.label26.AutoSize = true;
        this.label26.Location = new Point(405, 10);
        this.label26.Name = StringTable.Get(284424153);
        this.label26.Size = new Size(31, 13);
        this.label26.TabIndex = 45;
        this.label26.Text = "Tumble (Down/Up)";
        // 
        // scanner_port
        // 
        this.scanner_port.DropDownStyle = ComboBoxStyle.DropDownList;
        this.scanner_port.FormattingEnabled = true;
        this.scanner_port.Location = new Point(12, 27);
        this.scanner_port.Margin = new Padding(3, 4, 3, 4);
        this.scanner_port.Name = StringTable.Get(284424167);
        this.scanner_port.Size = new Size(288, 21);
        this.scanner_port.TabIndex = 38;
        // 
        // label27
        // 
        this.label27.AutoSize = true;
        this.label27.Location = new Point(303, 10);
        this.label27.Name = StringTable.Get(284424065);
        this.label27.Size = new Size(31, 13);
        this.label27.TabIndex = 44;
        this.label27.Text = StringTable.Get(284424079);
        // 
        // image_dpi_combo_box
        // 
        this.image_dpi_combo_box.DropDownStyle = ComboBoxStyle.DropDownList;
        this.image_dpi_combo_box.FormattingEnabled = true;
        this.image_dpi_combo_box.Location = new Point(12, 76);
        this.image_dpi_combo_box.Margin = new Padding(3, 4, 3, 4);
        this.image_dpi_combo_box.Name = StringTable.Get(284424088);
        this.image_dpi_combo_box.Size = new Size(82, 21);
        this.image_dpi_combo_box.TabIndex = 39;
        // 
        // paper_format_combo_box
        // 
        this.paper_format_combo_box.DropDownStyle = ComboBoxStyle.DropDownList;
        this.paper_format_combo_box.FormattingEnabled = true;
        this.paper_format_combo_box.Location = new Point(306, 28);
        this.paper_format_combo_box.Margin = new Padding(3, 4, 3, 4);
        this.paper_format_combo_box.Name = StringTable.Get(284424103);
        this.paper_format_combo_box.Size = new Size(95, 21);
        this.paper_format_combo_box.TabIndex = 40;
        // 
        // ImagePrint_Quality
        // 
        this.ImagePrint_Quality.Location = new Point(509, 28);
        this.ImagePrint_Quality.Margin = new Padding(3, 4, 3, 4);
        this.ImagePrint_Quality.Name = StringTable.Get(284424120);
        this.ImagePrint_Quality.Size = new Size(49, 20);
        this.ImagePrint_Quality.TabIndex = 42;
        // 
        // down_tm_up_bm_duplex
        // 
        this.down_tm_up_bm_duplex.DropDownStyle = ComboBoxStyle.DropDownList;
        this.down_tm_up_bm_duplex.FormattingEnabled = true;
        this.down_tm_up_bm_duplex.Location = new Point(408, 28);
        this.down_tm_up_bm_duplex.Margin = new Padding(3, 4, 3, 4);
        this.down_tm_up_bm_duplex.Name = StringTable.Get(284423755);
        this.down_tm_up_bm_duplex.Size = new Size(95, 21);
        this.down_tm_up_bm_duplex.TabIndex = 41;
        // 
        // tabPage4
        // 
        this.tabPage4.Controls.Add(this.label40);
        this.tabPage4.Controls.Add(this.PHP_Version);
        this.tabPage4.Controls.Add(this.label3);
        this.tabPage4.Controls.Add(this.PHP_OptionTimeout);
        this.tabPage4.Controls.Add(this.label29);
        this.tabPage4.Controls.Add(this.label30);
        this.tabPage4.Controls.Add(this.label31);
        this.tabPage4.Controls.Add(this.label32);
        this.tabPage4.Controls.Add(this.label33);
        this.tabPage4.Controls.Add(this.PHP_IP);
        this.tabPage4.Controls.Add(this.PHP_OptionReadReady);
        this.tabPage4.Controls.Add(this.PHP_Option);
        this.tabPage4.Controls.Add(this.PHP_OptionFixedWidth);
        this.tabPage4.Controls.Add(this.PHP_OptionFull);
        this.tabPage4.Controls.Add(this.button5);
        this.tabPage4.Controls.Add(this.pictureBox10);
        this.tabPage4.Controls.Add(this.handoff_server_restart_button);
        this.tabPage4.Controls.Add(this.groupBox6);
        this.tabPage4.Controls.Add(this.buttonPDF);
        this.tabPage4.Controls.Add(this.groupBox4);
        this.tabPage4.Location = new Point(4, 22);
        this.tabPage4.Name = StringTable.Get(284423775);
        this.tabPage4.Size = new Size(687, 400);
        this.tabPage4.TabIndex = 3;
        this.tabPage4.Text = StringTable.Get(284423788);
        this.tabPage4.UseVisualStyleBackColor = true;
        // 
        // label40
        // 
        this.label40.AutoSize = true;
        this.label40.Location = new Point(240, 119);
        this.label40.Name = StringTable.Get(284423684);
        this.label40.Size = new Size(95, 13);
        this.label40.TabIndex = 27;
        this.label40.Text = StringTable.Get(284423698);
        this.label40.Visible = false;
        // 
        // PHP_Version
        // 
        this.PHP_Version.FormattingEnabled = true;
        this.PHP_Version.Items.AddRange(new object[] { StringTable.Get(284425370), StringTable.Get(284423725) });
        this.PHP_Version.Location = new Point(243, 137);
        this.PHP_Version.Name = StringTable.Get(284423741);
        this.PHP_Version.Size = new Size(156, 21);
        this.PHP_Version.TabIndex = 26;
        this.PHP_Version.Text = StringTable.Get(284423725);
        this.PHP_Version.Visible = false;
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new Point(162, 119);
        this.label3.Name = StringTable.Get(284423897);
        this.label3.Size = new Size(40, 13);
        this.label3.TabIndex = 25;
        this.label3.Text = StringTable.Get(284423911);
        this.label3.Visible = false;
        // 
        // PHP_OptionTimeout
        // 
        this.PHP_OptionTimeout.Location = new Point(162, 138);
        this.PHP_OptionTimeout.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.PHP_OptionTimeout.Name = StringTable.Get(284423922);
        this.PHP_OptionTimeout.Size = new Size(75, 20);
        this.PHP_OptionTimeout.TabIndex = 24;
        this.PHP_OptionTimeout.Value = new decimal(new int[] { 2, 0, 0, 0 });
        this.PHP_OptionTimeout.Visible = false;
        // 
        // label29
        // 
        this.label29.AutoSize = true;
        this.label29.Location = new Point(486, 160);
        this.label29.Name = StringTable.Get(284423820);
        this.label29.Size = new Size(56, 13);
        this.label29.TabIndex = 23;
        this.label29.Text = StringTable.Get(284423834);
        this.label29.Visible = false;
        // 
        // label30
        // 
        this.label30.AutoSize = true;
        this.label30.Location = new Point(402, 161);
        this.label30.Name = StringTable.Get(284423851);
        this.label30.Size = new Size(15, 13);
        this.label30.TabIndex = 22;
        this.label30.Text = StringTable.Get(284421661);
        this.label30.Visible = false;
        // 
        // label31
        // 
        this.label31.AutoSize = true;
        this.label31.Location = new Point(321, 161);
        this.label31.Name = StringTable.Get(284423862);
        this.label31.Size = new Size(18, 13);
        this.label31.TabIndex = 21;
        this.label31.Text = StringTable.Get(284421781);
        this.label31.Visible = false;
        // 
        // label32
        // 
        this.label32.AutoSize = true;
        this.label32.Location = new Point(240, 161);
        this.label32.Name = StringTable.Get(284422469);
        this.label32.Size = new Size(14, 13);
        this.label32.TabIndex = 20;
        this.label32.Text = StringTable.Get(284421797);
        this.label32.Visible = false;
        // 
        // label33
        // 
        this.label33.AutoSize = true;
        this.label33.Location = new Point(162, 161);
        this.label33.Name = StringTable.Get(284422480);
        this.label33.Size = new Size(14, 13);
        this.label33.TabIndex = 19;
        this.label33.Text = StringTable.Get(284421789);
        this.label33.Visible = false;
        // 
        // PHP_IP
        // 
        this.PHP_IP.Location = new Point(489, 176);
        this.PHP_IP.Name = StringTable.Get(284422495);
        this.PHP_IP.Size = new Size(192, 20);
        this.PHP_IP.TabIndex = 18;
        this.PHP_IP.Visible = false;
        // 
        // PHP_OptionReadReady
        // 
        this.PHP_OptionReadReady.Location = new Point(405, 177);
        this.PHP_OptionReadReady.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        this.PHP_OptionReadReady.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
        this.PHP_OptionReadReady.Name = StringTable.Get(284422520);
        this.PHP_OptionReadReady.Size = new Size(75, 20);
        this.PHP_OptionReadReady.TabIndex = 17;
        this.PHP_OptionReadReady.Value = new decimal(new int[] { 10, 0, 0, 0 });
        this.PHP_OptionReadReady.Visible = false;
        // 
        // PHP_Option
        // 
        this.PHP_Option.Location = new Point(324, 177);
        this.PHP_Option.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        this.PHP_Option.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
        this.PHP_Option.Name = StringTable.Get(284422418);
        this.PHP_Option.Size = new Size(75, 20);
        this.PHP_Option.TabIndex = 16;
        this.PHP_Option.Value = new decimal(new int[] { 30, 0, 0, 0 });
        this.PHP_Option.Visible = false;
        // 
        // PHP_OptionFixedWidth
        // 
        this.PHP_OptionFixedWidth.Location = new Point(243, 177);
        this.PHP_OptionFixedWidth.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        this.PHP_OptionFixedWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.PHP_OptionFixedWidth.Name = StringTable.Get(284422444);
        this.PHP_OptionFixedWidth.Size = new Size(75, 20);
        this.PHP_OptionFixedWidth.TabIndex = 15;
        this.PHP_OptionFixedWidth.Value = new decimal(new int[] { 43, 0, 0, 0 });
        this.PHP_OptionFixedWidth.Visible = false;
        // 
        // PHP_OptionFull
        // 
        this.PHP_OptionFull.Location = new Point(162, 177);
        this.PHP_OptionFull.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        this.PHP_OptionFull.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.PHP_OptionFull.Name = StringTable.Get(284422598);
        this.PHP_OptionFull.Size = new Size(75, 20);
        this.PHP_OptionFull.TabIndex = 14;
        this.PHP_OptionFull.Value = new decimal(new int[] { 19, 0, 0, 0 });
        this.PHP_OptionFull.Visible = false;
        // 
        // button5
        // 
        this.button5.Location = new Point(9, 203);
        this.button5.Name = StringTable.Get(284422624);
        this.button5.Size = new Size(147, 23);
        this.button5.TabIndex = 13;
        this.button5.Text = StringTable.Get(284422650);
        this.button5.UseVisualStyleBackColor = true;
        this.button5.Visible = false;
        this.button5.Click += new EventHandler(this.button5_Click);
        // 
        // pictureBox10
        // 
        this.pictureBox10.Image = ImageResources.GetBitmapResource10();
        this.pictureBox10.InitialImage = ImageResources.GetBitmapResource10();
        this.pictureBox10.Location = new Point(537, 338);
        this.pictureBox10.Name = StringTable.Get(284422544);
        this.pictureBox10.Size = new Size(142, 56);
        this.pictureBox10.SizeMode = PictureBoxSizeMode.Zoom;
        this.pictureBox10.TabIndex = 12;
        this.pictureBox10.TabStop = false;
        // 
        // handoff_server_restart_button
        // 
        this.handoff_server_restart_button.Location = new Point(9, 174);
        this.handoff_server_restart_button.Name = StringTable.Get(284422562);
        this.handoff_server_restart_button.Size = new Size(147, 23);
        this.handoff_server_restart_button.TabIndex = 2;
        this.handoff_server_restart_button.Text = StringTable.Get(284422590);
        this.handoff_server_restart_button.UseVisualStyleBackColor = true;
        this.handoff_server_restart_button.Visible = false;
        this.handoff_server_restart_button.Click += new EventHandler(this.handoff_server_restart_button_Click);
        // 
        // groupBox6
        // 
        this.groupBox6.Controls.Add(this.button2);
        this.groupBox6.Controls.Add(this.eccPictureBox);
        this.groupBox6.Controls.Add(this.CitizenCardCertificatePictureBox);
        this.groupBox6.Controls.Add(this.label19);
        this.groupBox6.Controls.Add(this.label18);
        this.groupBox6.Location = new Point(9, 58);
        this.groupBox6.Name = StringTable.Get(284422230);
        this.groupBox6.Size = new Size(147, 110);
        this.groupBox6.TabIndex = 1;
        this.groupBox6.TabStop = false;
        this.groupBox6.Text = StringTable.Get(284422246);
        // 
        // button2
        // 
        this.button2.Image = ImageResources.GetBitmapResource12();
        this.button2.ImageAlign = ContentAlignment.MiddleLeft;
        this.button2.Location = new Point(9, 81);
        this.button2.Name = StringTable.Get(284422261);
        this.button2.Size = new Size(128, 23);
        this.button2.TabIndex = 4;
        this.button2.Text = StringTable.Get(284422160);
        this.button2.UseVisualStyleBackColor = true;
        this.button2.Click += new EventHandler(this.button2_Click);
        // 
        // eccPictureBox
        // 
        this.eccPictureBox.ErrorImage = ImageResources.GetUnavailableBitmap();
        this.eccPictureBox.Location = new Point(117, 48);
        this.eccPictureBox.Name = StringTable.Get(284422175);
        this.eccPictureBox.Size = new Size(20, 22);
        this.eccPictureBox.TabIndex = 3;
        this.eccPictureBox.TabStop = false;
        // 
        // CitizenCardCertificatePictureBox
        // 
        this.CitizenCardCertificatePictureBox.InitialImage = ImageResources.GetUnavailableBitmap();
        this.CitizenCardCertificatePictureBox.Location = new Point(117, 16);
        this.CitizenCardCertificatePictureBox.Name = StringTable.Get(284422207);
        this.CitizenCardCertificatePictureBox.Size = new Size(20, 22);
        this.CitizenCardCertificatePictureBox.TabIndex = 2;
        this.CitizenCardCertificatePictureBox.TabStop = false;
        // 
        // label19
        // 
        this.label19.AutoSize = true;
        this.label19.Location = new Point(6, 48);
        this.label19.Name = StringTable.Get(284422365);
        this.label19.Size = new Size(102, 13);
        this.label19.TabIndex = 1;
        this.label19.Text = StringTable.Get(284422376);
        // 
        // label18
        // 
        this.label18.AutoSize = true;
        this.label18.Location = new Point(6, 16);
        this.label18.Name = StringTable.Get(284422272);
        this.label18.Size = new Size(105, 13);
        this.label18.TabIndex = 0;
        this.label18.Text = StringTable.Get(284422287);
        // 
        // buttonPDF
        // 
        this.buttonPDF.Location = new Point(9, 371);
        this.buttonPDF.Name = StringTable.Get(284422312);
        this.buttonPDF.Size = new Size(75, 23);
        this.buttonPDF.TabIndex = 4;
        this.buttonPDF.Text = StringTable.Get(284422331);
        this.buttonPDF.UseVisualStyleBackColor = true;
        this.buttonPDF.Visible = false;
        this.buttonPDF.Click += new EventHandler(this.upload_Click);
        // 
        // groupBox4
        // 
        this.groupBox4.Controls.Add(this.AdobeReaderPath);
        this.groupBox4.Location = new Point(9, 3);
        this.groupBox4.Name = StringTable.Get(284422983);
        this.groupBox4.Size = new Size(675, 49);
        this.groupBox4.TabIndex = 0;
        this.groupBox4.TabStop = false;
        this.groupBox4.Text = StringTable.Get(284422999);
        // 
        // AdobeReaderPath
        // 
        this.AdobeReaderPath.Location = new Point(6, 19);
        this.AdobeReaderPath.Name = StringTable.Get(284423021);
        this.AdobeReaderPath.Size = new Size(663, 20);
        this.AdobeReaderPath.TabIndex = 0;
        // 
        // tabPage5
        // 
        this.tabPage5.Controls.Add(this.richTextBox1);
        this.tabPage5.Location = new Point(4, 22);
        this.tabPage5.Name = StringTable.Get(284422920);
        this.tabPage5.Size = new Size(687, 400);
        this.tabPage5.TabIndex = 4;
        this.tabPage5.Text = StringTable.Get(284422937);
        this.tabPage5.UseVisualStyleBackColor = true;
        // 
        // richTextBox1
        // 
        this.richTextBox1.Location = new Point(3, 3);
        this.richTextBox1.Name = StringTable.Get(284422946);
        this.richTextBox1.ReadOnly = true;
        this.richTextBox1.Size = new Size(681, 394);
        this.richTextBox1.TabIndex = 0;
        this.richTextBox1.Text = "";
        // 
        // tabPage6
        // 
        this.tabPage6.Controls.Add(this.pictureBox11);
        this.tabPage6.Controls.Add(this.buttonDispatch);
        this.tabPage6.Controls.Add(this.label34);
        this.tabPage6.Controls.Add(this.CheckNewUpdates);
        this.tabPage6.Controls.Add(this.UpdateServerURL);
        this.tabPage6.Controls.Add(this.label20);
        this.tabPage6.Location = new Point(4, 22);
        this.tabPage6.Name = StringTable.Get(284422968);
        this.tabPage6.Padding = new Padding(3);
        this.tabPage6.Size = new Size(687, 400);
        this.tabPage6.TabIndex = 5;
        this.tabPage6.Text = StringTable.Get(284423113);
        this.tabPage6.UseVisualStyleBackColor = true;
        // 
        // pictureBox11
        // 
        this.pictureBox11.Image = ImageResources.GetBitmapResource10();
        this.pictureBox11.InitialImage = ImageResources.GetBitmapResource10();
        this.pictureBox11.Location = new Point(537, 338);
        this.pictureBox11.Name = StringTable.Get(284423127);
        this.pictureBox11.Size = new Size(142, 56);
        this.pictureBox11.SizeMode = PictureBoxSizeMode.Zoom;
        this.pictureBox11.TabIndex = 11;
        this.pictureBox11.TabStop = false;
        // 
        // buttonDispatch
        // 
        this.buttonDispatch.Image = ImageResources.GetDispatchBitmap();
        this.buttonDispatch.ImageAlign = ContentAlignment.MiddleLeft;
        this.buttonDispatch.Location = new Point(542, 45);
        this.buttonDispatch.Name = StringTable.Get(284423145);
        this.buttonDispatch.Size = new Size(139, 23);
        this.buttonDispatch.TabIndex = 9;
        this.buttonDispatch.Text = StringTable.Get(284423040);
        this.buttonDispatch.UseVisualStyleBackColor = true;
        this.buttonDispatch.Click += new EventHandler(this.buttonDispatch_Click);
        // 
        // label34
        // 
        this.label34.Location = new Point(521, 7);
        this.label34.Name = StringTable.Get(284423064);
        this.label34.Size = new Size(160, 13);
        this.label34.TabIndex = 9;
        this.label34.Text = StringTable.Get(284423085);
        this.label34.TextAlign = ContentAlignment.TopRight;
        // 
        // CheckNewUpdates
        // 
        this.CheckNewUpdates.AutoSize = true;
        this.CheckNewUpdates.Location = new Point(9, 6);
        this.CheckNewUpdates.Name = StringTable.Get(284423102);
        this.CheckNewUpdates.Size = new Size(118, 17);
        this.CheckNewUpdates.TabIndex = 10;
        this.CheckNewUpdates.Text = StringTable.Get(284423040);
        this.CheckNewUpdates.UseVisualStyleBackColor = true;
        // 
        // UpdateServerURL
        // 
        this.UpdateServerURL.Location = new Point(9, 48);
        this.UpdateServerURL.Name = StringTable.Get(284422748);
        this.UpdateServerURL.Size = new Size(527, 20);
        this.UpdateServerURL.TabIndex = 9;
        // 
        // label20
        // 
        this.label20.AutoSize = true;
        this.label20.Location = new Point(6, 32);
        this.label20.Name = StringTable.Get(284422779);
        this.label20.Size = new Size(110, 13);
        this.label20.TabIndex = 8;
        this.label20.Text = StringTable.Get(284422662);
        // 
        // tabPage7
        // 
        this.tabPage7.Controls.Add(this.pictureBox12);
        this.tabPage7.Controls.Add(this.groupBox9);
        this.tabPage7.Location = new Point(4, 22);
        this.tabPage7.Name = StringTable.Get(284422689);
        this.tabPage7.Size = new Size(687, 400);
        this.tabPage7.TabIndex = 6;
        this.tabPage7.Text = StringTable.Get(284422702);
        this.tabPage7.UseVisualStyleBackColor = true;
        // 
        // pictureBox12
        // 
        this.pictureBox12.Image = ImageResources.GetBitmapResource10();
        this.pictureBox12.InitialImage = ImageResources.GetBitmapResource10();
        this.pictureBox12.Location = new Point(537, 338);
        this.pictureBox12.Name = StringTable.Get(284422719);
        this.pictureBox12.Size = new Size(142, 56);
        this.pictureBox12.SizeMode = PictureBoxSizeMode.Zoom;
        this.pictureBox12.TabIndex = 26;
        this.pictureBox12.TabStop = false;
        // 
        // groupBox9
        // 
        this.groupBox9.Controls.Add(this.comboBox_printer_A5);
        this.groupBox9.Controls.Add(this.label37);
        this.groupBox9.Controls.Add(this.comboBox_printer_port);
        this.groupBox9.Controls.Add(this.label36);
        this.groupBox9.Controls.Add(this.comboBox_printer_Docs);
        this.groupBox9.Controls.Add(this.label35);
        this.groupBox9.Controls.Add(this.comboBox_printer_labels);
        this.groupBox9.Controls.Add(this.label2);
        this.groupBox9.Location = new Point(3, 4);
        this.groupBox9.Margin = new Padding(3, 4, 3, 4);
        this.groupBox9.Name = StringTable.Get(284422865);
        this.groupBox9.Padding = new Padding(3, 4, 3, 4);
        this.groupBox9.Size = new Size(279, 206);
        this.groupBox9.TabIndex = 25;
        this.groupBox9.TabStop = false;
        this.groupBox9.Text = StringTable.Get(284422702);
        // 
        // comboBox_printer_A5
        // 
        this.comboBox_printer_A5.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBox_printer_A5.FormattingEnabled = true;
        this.comboBox_printer_A5.Location = new Point(9, 124);
        this.comboBox_printer_A5.Margin = new Padding(3, 4, 3, 4);
        this.comboBox_printer_A5.Name = StringTable.Get(284422880);
        this.comboBox_printer_A5.Size = new Size(234, 21);
        this.comboBox_printer_A5.TabIndex = 7;
        // 
        // label37
        // 
        this.label37.AutoSize = true;
        this.label37.Location = new Point(6, 107);
        this.label37.Name = StringTable.Get(284422902);
        this.label37.Size = new Size(81, 13);
        this.label37.TabIndex = 6;
        this.label37.Text = StringTable.Get(284422788);
        this.label37.TextAlign = ContentAlignment.TopRight;
        // 
        // comboBox_printer_port
        // 
        this.comboBox_printer_port.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBox_printer_port.FormattingEnabled = true;
        this.comboBox_printer_port.Location = new Point(9, 166);
        this.comboBox_printer_port.Margin = new Padding(3, 4, 3, 4);
        this.comboBox_printer_port.Name = StringTable.Get(284422810);
        this.comboBox_printer_port.Size = new Size(234, 21);
        this.comboBox_printer_port.TabIndex = 5;
        // 
        // label36
        // 
        this.label36.AutoSize = true;
        this.label36.Location = new Point(6, 149);
        this.label36.Name = StringTable.Get(284422828);
        this.label36.Size = new Size(59, 13);
        this.label36.TabIndex = 4;
        this.label36.Text = StringTable.Get(284422842);
        this.label36.TextAlign = ContentAlignment.TopRight;
        // 
        // comboBox_printer_Docs
        // 
        this.comboBox_printer_Docs.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBox_printer_Docs.FormattingEnabled = true;
        this.comboBox_printer_Docs.Location = new Point(9, 82);
        this.comboBox_printer_Docs.Margin = new Padding(3, 4, 3, 4);
        this.comboBox_printer_Docs.Name = StringTable.Get(284413263);
        this.comboBox_printer_Docs.Size = new Size(234, 21);
        this.comboBox_printer_Docs.TabIndex = 3;
        // 
        // label35
        // 
        this.label35.AutoSize = true;
        this.label35.Location = new Point(6, 61);
        this.label35.Name = StringTable.Get(284413283);
        this.label35.Size = new Size(81, 13);
        this.label35.TabIndex = 2;
        this.label35.Text = StringTable.Get(284413297);
        this.label35.TextAlign = ContentAlignment.TopRight;
        // 
        // comboBox_printer_labels
        // 
        this.comboBox_printer_labels.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBox_printer_labels.FormattingEnabled = true;
        this.comboBox_printer_labels.Location = new Point(9, 35);
        this.comboBox_printer_labels.Margin = new Padding(3, 4, 3, 4);
        this.comboBox_printer_labels.Name = StringTable.Get(284413191);
        this.comboBox_printer_labels.Size = new Size(234, 21);
        this.comboBox_printer_labels.TabIndex = 1;
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new Point(6, 18);
        this.label2.Name = StringTable.Get(284413211);
        this.label2.Size = new Size(66, 13);
        this.label2.TabIndex = 0;
        this.label2.Text = StringTable.Get(284413225);
        this.label2.TextAlign = ContentAlignment.TopRight;
        // 
        // tabPage8
        // 
        this.tabPage8.Controls.Add(this.pictureBox13);
        this.tabPage8.Controls.Add(this.checkBox8);
        this.tabPage8.Controls.Add(this.AdobeReaderCubeSoftwareDefaultPath);
        this.tabPage8.Controls.Add(this.label38);
        this.tabPage8.Location = new Point(4, 22);
        this.tabPage8.Name = StringTable.Get(284413245);
        this.tabPage8.Size = new Size(687, 400);
        this.tabPage8.TabIndex = 7;
        this.tabPage8.Text = StringTable.Get(284413386);
        this.tabPage8.UseVisualStyleBackColor = true;
        // 
        // pictureBox13
        // 
        this.pictureBox13.Image = ImageResources.GetBitmapResource10();
        this.pictureBox13.InitialImage = ImageResources.GetBitmapResource10();
        this.pictureBox13.Location = new Point(537, 338);
        this.pictureBox13.Name = StringTable.Get(284413406);
        this.pictureBox13.Size = new Size(142, 56);
        this.pictureBox13.SizeMode = PictureBoxSizeMode.Zoom;
        this.pictureBox13.TabIndex = 27;
        this.pictureBox13.TabStop = false;
        // 
        // checkBox8
        // 
        this.checkBox8.AutoSize = true;
        this.checkBox8.Location = new Point(3, 7);
        this.checkBox8.Name = StringTable.Get(284413424);
        this.checkBox8.Size = new Size(166, 17);
        this.checkBox8.TabIndex = 12;
        this.checkBox8.Text = StringTable.Get(284413335);
        this.checkBox8.UseVisualStyleBackColor = true;
        // 
        // AdobeReaderCubeSoftwareDefaultPath
        // 
        this.AdobeReaderCubeSoftwareDefaultPath.Location = new Point(3, 50);
        this.AdobeReaderCubeSoftwareDefaultPath.Name = StringTable.Get(284413367);
        this.AdobeReaderCubeSoftwareDefaultPath.Size = new Size(669, 20);
        this.AdobeReaderCubeSoftwareDefaultPath.TabIndex = 11;
        // 
        // label38
        // 
        this.label38.AutoSize = true;
        this.label38.Location = new Point(0, 34);
        this.label38.Name = StringTable.Get(284413009);
        this.label38.Size = new Size(102, 13);
        this.label38.TabIndex = 10;
        this.label38.Text = StringTable.Get(284413023);
        // 
        // label16
        // 
        this.label16.AutoSize = true;
        this.label16.Location = new Point(688, 6);
        this.label16.Name = StringTable.Get(284413046);
        this.label16.Size = new Size(74, 13);
        this.label16.TabIndex = 8;
        this.label16.Text = StringTable.Get(284412936);
        // 
        // pictureBox_isRunning
        // 
        this.pictureBox_isRunning.InitialImage = ImageResources.GetUnavailableBitmap();
        this.pictureBox_isRunning.Location = new Point(768, 6);
        this.pictureBox_isRunning.Name = StringTable.Get(284412956);
        this.pictureBox_isRunning.Size = new Size(20, 22);
        this.pictureBox_isRunning.TabIndex = 7;
        this.pictureBox_isRunning.TabStop = false;
        // 
        // buttonUpdate
        // 
        this.buttonUpdate.Image = ImageResources.GetSaveBitmap();
        this.buttonUpdate.ImageAlign = ContentAlignment.MiddleLeft;
        this.buttonUpdate.Location = new Point(713, 34);
        this.buttonUpdate.Name = StringTable.Get(284412981);
        this.buttonUpdate.Size = new Size(75, 23);
        this.buttonUpdate.TabIndex = 1;
        this.buttonUpdate.Text = StringTable.Get(284413124);
        this.buttonUpdate.UseVisualStyleBackColor = true;
        this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);
        // 
        // button1
        // 
        this.button1.Image = ImageResources.GetBitmapResource12();
        this.button1.ImageAlign = ContentAlignment.MiddleLeft;
        this.button1.Location = new Point(713, 63);
        this.button1.Name = StringTable.Get(284413137);
        this.button1.Size = new Size(75, 23);
        this.button1.TabIndex = 2;
        this.button1.Text = StringTable.Get(284413157);
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new EventHandler(this.button1_Click);
        // 
        // buttonExit
        // 
        this.buttonExit.Image = ImageResources.GetExitBitmap();
        this.buttonExit.ImageAlign = ContentAlignment.MiddleLeft;
        this.buttonExit.Location = new Point(713, 411);
        this.buttonExit.Name = StringTable.Get(284413173);
        this.buttonExit.Size = new Size(75, 23);
        this.buttonExit.TabIndex = 3;
        this.buttonExit.Text = StringTable.Get(284413060);
        this.buttonExit.UseVisualStyleBackColor = true;
        this.buttonExit.Click += new EventHandler(this.buttonExit_Click);
        // 
        // buttonUpload
        // 
        this.buttonUpload.Location = new Point(713, 92);
        this.buttonUpload.Name = StringTable.Get(284413073);
        this.buttonUpload.Size = new Size(75, 23);
        this.buttonUpload.TabIndex = 9;
        this.buttonUpload.Text = StringTable.Get(284413073);
        this.buttonUpload.UseVisualStyleBackColor = true;
        this.buttonUpload.Visible = false;
        this.buttonUpload.Click += new EventHandler(this.buttonUpload_Click);
        // 
        // Hide_docview
        // 
        this.Hide_docview.Image = ImageResources.GetHideBitmap();
        this.Hide_docview.ImageAlign = ContentAlignment.MiddleLeft;
        this.Hide_docview.Location = new Point(713, 383);
        this.Hide_docview.Name = StringTable.Get(284413087);
        this.Hide_docview.Size = new Size(75, 23);
        this.Hide_docview.TabIndex = 10;
        this.Hide_docview.Text = StringTable.Get(284413101);
        this.Hide_docview.UseVisualStyleBackColor = true;
        this.Hide_docview.Click += new EventHandler(this.Hide_docview_Click);
        // 
        // ConfigurationForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Control;
        this.BackgroundImageLayout = ImageLayout.Stretch;
        this.ClientSize = new Size(800, 450);
        this.Controls.Add(this.Hide_docview);
        this.Controls.Add(this.buttonUpload);
        this.Controls.Add(this.pictureBox_isRunning);
        this.Controls.Add(this.label16);
        this.Controls.Add(this.buttonExit);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.buttonUpdate);
        this.Controls.Add(this.tabControl);
        this.Icon = (Icon)resources.GetObject(StringTable.Get(284413113));
        this.MaximizeBox = false;
        this.Name = StringTable.Get(284413768);
        this.ShowInTaskbar = false;
        this.Text = StringTable.Get(284413787);
        this.WindowState = FormWindowState.Minimized;
        this.FormClosing += new FormClosingEventHandler(this.ConfigurationForm_FormClosing);
        this.Load += new EventHandler(this.main_form_Load);
        this.tabControl.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        ((ISupportInitialize)this.NumInfo6).EndInit();
        ((ISupportInitialize)this.pictureBox7).EndInit();
        ((ISupportInitialize)this.NumInfo5).EndInit();
        ((ISupportInitialize)this.NumInfo4).EndInit();
        ((ISupportInitialize)this.NumInfo3).EndInit();
        ((ISupportInitialize)this.NumInfo2).EndInit();
        ((ISupportInitialize)this.NumInfo1).EndInit();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        ((ISupportInitialize)this.handoff_port).EndInit();
        this.tabPage2.ResumeLayout(false);
        this.tabPage2.PerformLayout();
        ((ISupportInitialize)this.pictureBox8).EndInit();
        this.tabPage3.ResumeLayout(false);
        this.tabPage3.PerformLayout();
        ((ISupportInitialize)this.pictureBox9).EndInit();
        ((ISupportInitialize)this.ImagePrint_Quality).EndInit();
        this.tabPage4.ResumeLayout(false);
        this.tabPage4.PerformLayout();
        ((ISupportInitialize)this.PHP_OptionTimeout).EndInit();
        ((ISupportInitialize)this.PHP_OptionReadReady).EndInit();
        ((ISupportInitialize)this.PHP_Option).EndInit();
        ((ISupportInitialize)this.PHP_OptionFixedWidth).EndInit();
        ((ISupportInitialize)this.PHP_OptionFull).EndInit();
        ((ISupportInitialize)this.pictureBox10).EndInit();
        this.groupBox6.ResumeLayout(false);
        this.groupBox6.PerformLayout();
        ((ISupportInitialize)this.eccPictureBox).EndInit();
        ((ISupportInitialize)this.CitizenCardCertificatePictureBox).EndInit();
        this.groupBox4.ResumeLayout(false);
        this.groupBox4.PerformLayout();
        this.tabPage5.ResumeLayout(false);
        this.tabPage6.ResumeLayout(false);
        this.tabPage6.PerformLayout();
        ((ISupportInitialize)this.pictureBox11).EndInit();
        this.tabPage7.ResumeLayout(false);
        ((ISupportInitialize)this.pictureBox12).EndInit();
        this.groupBox9.ResumeLayout(false);
        this.groupBox9.PerformLayout();
        this.tabPage8.ResumeLayout(false);
        this.tabPage8.PerformLayout();
        ((ISupportInitialize)this.pictureBox13).EndInit();
        ((ISupportInitialize)this.pictureBox_isRunning).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
