/*
 * Holds shared helpers for the application. ExecutableInfo reads name, configuration, description
 * and version from assembly attributes once, in its static constructor. FormSizeTracker follows a
 * form's normal-state bounds through its events, stores them through CRegKeyBT when the form
 * closes, and can restore them at construction. ResourceManagerHelper wraps a ResourceManager with
 * empty-string fallbacks and singular/plural lookup. WebVersion downloads a version string on a
 * background worker, compares it with ExecutableInfo.Version, and reports the result with
 * ResourceManagerHelper strings; MyPolicy is the certificate policy installed for that download.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Net;
using System.Security.Cryptography.X509Certificates;

using BlueDorvidorNET;
using BlueDorvidorGUI;





// Help functions parte 2:
namespace BlueShared
{
/// <summary>
/// The static constructor fills every field once, before first use, and the properties below only
/// format those fields.
/// </summary>
public sealed class ExecutableInfo
{
    public static String FullName;
    public static String TinyName;
    public static String Compile;
    public static String Comment;
    public static Version Version;

    public static String NameVersion { get { return string.Format("{0} v{1}", FullName, Version); } }
    public static String DebugName { get { return string.Format("{0} v{1} ({2})", FullName, Version, Compile); } }
    public static String DebugVersion { get { return string.Format("v{0} ({1})", Version, Compile); } }

    static ExecutableInfo()
    {
        String part_FullName = String.Empty, part_TinyName = String.Empty;
        String part_Compile = String.Empty, part_Comment = String.Empty;
        // An empty Version is 0.0, the value kept when no assembly is found.
        Version part_Version = new Version();
        // GetExecutingAssembly is the assembly that holds this code, so the values describe that
        // assembly, which need not be the one that started the process.
        System.Reflection.Assembly currAssembly = System.Reflection.Assembly.GetExecutingAssembly();
        if (currAssembly != null)
        {
            // Only the first attribute of each kind is used, and inherited attributes are not
            // searched (false).
            object[] AssemblyTitleValue = currAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);
            if ((AssemblyTitleValue != null) && (AssemblyTitleValue.Length > 0))
                part_FullName = ((System.Reflection.AssemblyTitleAttribute)AssemblyTitleValue[0]).Title;
            object[] AssemblyProductValue = currAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
            if ((AssemblyProductValue != null) && (AssemblyProductValue.Length > 0))
                part_TinyName = ((System.Reflection.AssemblyProductAttribute)AssemblyProductValue[0]).Product;

            object[] AssemblyConfigurationValue = currAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyConfigurationAttribute), false);
            if ((AssemblyConfigurationValue != null) && (AssemblyConfigurationValue.Length > 0))
                part_Compile = ((System.Reflection.AssemblyConfigurationAttribute)AssemblyConfigurationValue[0]).Configuration;
            object[] AssemblyDescrizion = currAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyDescriptionAttribute), false);
            if ((AssemblyDescrizion != null) && (AssemblyDescrizion.Length > 0))
                part_Comment = ((System.Reflection.AssemblyDescriptionAttribute)AssemblyDescrizion[0]).Description;
            part_Version = currAssembly.GetName().Version;
        }
        // The fields are assigned together at the end, so a missing attribute leaves string.Empty
        // instead of null.
        TinyName = part_TinyName;
        FullName = part_FullName;
        Compile = part_Compile;
        Comment = part_Comment;
        Version = part_Version;
    }
}



//////////////////////////////////////////////////////////////////////////





public class FormSizeTracker
{
    //
    // Private campi:
    //

    private CRegKeyBT regx;
    /// <summary>
    /// Holds the last normal-state width in X and height in Y; it is a size, not a point.
    /// </summary>
    private Point ws;
    /// <summary>
    /// Holds the last normal-state left in X and top in Y.
    /// </summary>
    private Point wp;



    //
    // Public methods:
    //

    public FormSizeTracker(Form form, CRegKeyBT registry, bool loadFromRegistry)
    {
        // With a null form no events are hooked and nothing is saved; with a null registry regx
        // stays null, so nothing is loaded or saved.
        if (form != null)
        {
            form.Shown += new EventHandler(FORM_Shown);
            form.SizeChanged += new EventHandler(FORM_SizeChanged);
            form.LocationChanged += new EventHandler(FORM_LocationChanged);
            form.FormClosed += new FormClosedEventHandler(FORM_FormClosed);
        }
        if (registry != null)
        {
            string[] MyKeyPath = new string[] { };
            regx = new CRegKeyBT(registry, MyKeyPath);
        }
        // Loading runs before the form is shown, so the stored bounds and StartPosition take
        // effect on first display.
        if (loadFromRegistry && (form != null) && (regx != null))
        {
            this.LoadFromRegx(form);
        }
    }



    //////////////////////////////////////////////////////////////////////////
    //
    // Private methods:
    //

    private void FORM_Shown(object sender, EventArgs e)
    {
        // Records the bounds the form has when it first appears, so closing it without a move or
        // resize still saves real values.
        this.FORM_SizeChanged(sender, e);
        this.FORM_LocationChanged(sender, e);
    }

    private void FORM_SizeChanged(object sender, EventArgs e)
    {
        Form me = sender as Form;
        if (me != null)
        {
            // Bounds are recorded only in the normal state, so maximizing or minimizing does not
            // overwrite the size to restore; the location handler follows the same rule.
            if (me.WindowState == FormWindowState.Normal)
            {
                ws.X = me.Width;
                ws.Y = me.Height;
            }
        }
    }

    private void FORM_LocationChanged(object sender, EventArgs e)
    {
        Form me = sender as Form;
        if (me != null)
        {
            if (me.WindowState == FormWindowState.Normal)
            {
                wp.X = me.Left;
                wp.Y = me.Top;
            }
        }
    }

    private void FORM_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Saving happens once, on close, and needs both regx and a Form as the sender.
        if (regx != null)
        {
            Form me = sender as Form;
            if (me != null)
            {
                this.SaveIntoRegx(me);
            }
        }
    }

    /// <summary>
    /// Each of the four values is applied on its own, and -1, the default passed to getDWord, is
    /// read as "not stored". The result tells whether any position or size was found; the
    /// constructor ignores it.
    /// </summary>
    private bool LoadFromRegx(Form form)
    {
        ws.X = regx.getDWord("ww", -1);
        if (ws.X != -1)
        {
            form.Width = ws.X;
        }
        ws.Y = regx.getDWord("wh", -1);
        if (ws.Y != -1)
        {
            form.Height = ws.Y;
        }

        wp.X = regx.getDWord("wl", -1);
        if (wp.X != -1)
        {
            form.Left = wp.X;
        }
        wp.Y = regx.getDWord("wt", -1);
        if (wp.Y != -1)
        {
            form.Top = wp.Y;
        }

        int state = regx.getDWord("ws", -1);
        if (state != -1)
        {
            // Only Normal and Maximized are restored; a saved Minimized state is skipped, so the
            // form opens in its designed state instead.
            if ((state == (int)FormWindowState.Normal) || (state == (int)FormWindowState.Maximized))
            {
                form.WindowState = (FormWindowState)state;
            }
        }

        bool position = (this.wp.X != -1) || (this.wp.Y != -1);
        bool size = (this.ws.X != -1) || (this.ws.Y != -1);
        // A manual start position stops Windows Forms from replacing the restored Left and Top
        // with its default placement.
        if (position)
        {
            form.StartPosition = FormStartPosition.Manual;
        }
        return position || size;
    }

    private void SaveIntoRegx(Form form)
    {
        this.regx.setDWord("ww", this.ws.X);
        this.regx.setDWord("wh", this.ws.Y);

        this.regx.setDWord("wl", this.wp.X);
        this.regx.setDWord("wt", this.wp.Y);

        // Because ws and wp keep the last normal-state values, a form closed maximized saves its
        // restore bounds together with the maximized state.
        this.regx.setDWord("ws", (int)form.WindowState);
    }
}





//////////////////////////////////////////////////////////////////////////





/** Classe incapsulante la gestione delle stringhe risorsa.
  * Il nome risorsa deve essere formattato opportunamente 
  * tenendo conto dell'aspetto multilingua.
 **/
public class ResourceManagerHelper
{
    //
    // Private campi:
    //

    private ResourceManager rm;



    //
    // Public methods:
    //

    public ResourceManagerHelper(string resourceRoot)
    {
        // resourceRoot is the base name of resources embedded in the assembly that holds this
        // code; lookups use the current UI culture.
        rm = new ResourceManager(resourceRoot, System.Reflection.Assembly.GetExecutingAssembly());
    }



    //////////////////////////////////////////////////////////////////////////
    //
    // Metodi GetString
    //

    /** Returns the value of the specified string resource. 
     * Args:
     *    name    Name of the resource to retrieve. 
     * Returns:
     *   The resource value, or string.Empty if it can't find the resource.
     **/
    public string GetString(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return string.Empty;
        }
        // ResourceManager returns null for an unknown name, and that becomes string.Empty.
        return rm.GetString(name) ?? string.Empty;
    }

    /** Returns the value of the count string resource.
     * Args:
     *    count     value to evaluate for plural and singular.
     *    baseName  base name for the string resource. 
     * Returns:
     *   The resource value, or string.Empty if it can't find the resource.
     **/
    public string CountString(uint count, string baseName)
    {
        if (string.IsNullOrEmpty(baseName))
        {
            return string.Empty;
        }
        // A count of 1 picks the "_1" entry, and any other count, zero included, picks "_X"; for
        // example CountString(3, "Files") formats the "Files_X" text with 3 as {0}.
        string msg = baseName + ((count == 1) ? "_1" : "_X");
        return string.Format(GetString(msg), count);
    }


    /** Returns the text to display given its name.
     * Args:
     *    Message    The resource text to retrieve.
     *    Arguments  An Object array.
     * Returns:
     *    A localized string.
    */
    public string FormatMex(string Message, object[] Arguments)
    {
        if (string.IsNullOrEmpty(Message))
        {
            return string.Empty;
        }
        // This overload calls the ResourceManager directly, so an unknown name is not turned into
        // string.Empty as it is in GetString.
        return string.Format(rm.GetString(Message), Arguments);
    }

    /** Returns the text to display given its name.
     * Args:
     *   Message The resource text to retrieve.
     * Returns:
     *   A localized string.
    */
    public string FormatMex(string Message)
    {
        if (string.IsNullOrEmpty(Message))
        {
            return string.Empty;
        }
        // Unknown names return null here, not string.Empty.
        return rm.GetString(Message);
    }
}





//////////////////////////////////////////////////////////////////////////





public partial class WebVersion
{
    /// <summary>
    /// Cleared after the first completion, so the completed handler shows its messages only once
    /// per instance.
    /// </summary>
    ResourceManagerHelper rm;

    /// <summary>
    /// Each call creates its own instance and worker, and suppress travels to WorkUpdate_DoWork as
    /// the worker argument. The completed handler runs on the thread that called Check when that
    /// thread has a Windows Forms synchronization context.
    /// </summary>
    public static void Check(ResourceManagerHelper rmh, bool suppress)
    {
        WebVersion me = new WebVersion(rmh);

        System.ComponentModel.BackgroundWorker bwUpdate = new System.ComponentModel.BackgroundWorker();
        bwUpdate.DoWork += new System.ComponentModel.DoWorkEventHandler(me.WorkUpdate_DoWork);
        bwUpdate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(me.WorkUpdate_RunWorkerCompleted);
        bwUpdate.RunWorkerAsync(suppress);
    }


    //////////////////////////////////////////////////////////////////////////
    //
    // Private methods: 
    //
    private WebVersion(ResourceManagerHelper rmh)
    {
        this.rm = rmh;
    }

    /// <summary>
    /// Reads the newest version from the address in the appSettings entry VersionUrl. The result
    /// is that version when it is newer than this one; otherwise an empty Version when suppress
    /// was asked, so nothing is shown, and null, which shows NewVersionNone. A missing setting, a
    /// failed download or text that is no version counts as not newer.
    /// </summary>
    private void WorkUpdate_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
        // CertificatePolicy is process-wide, so MyPolicy also applies to later web requests, not
        // only to this download.
        ServicePointManager.CertificatePolicy = new MyPolicy();
        Version VersionWeb = null;
        try
        {
            string url = System.Configuration.ConfigurationManager.AppSettings["VersionUrl"];
            using (WebClient client = new WebClient())
            {
                // Trim removes surrounding whitespace and line breaks, so "1.2.3\r\n" parses as
                // 1.2.3.
                VersionWeb = new Version(client.DownloadString(url).Trim());
            }
        }
        catch (Exception)
        {
            // Not newer: VersionWeb stays null.
        }
        // If ExecutableInfo found no assembly its Version is 0.0, and any downloaded version then
        // counts as newer.
        if ((VersionWeb != null) && (VersionWeb > ExecutableInfo.Version))
        {
            e.Result = VersionWeb;
        }
        else
        {
            e.Result = ((bool)e.Argument) ? new Version() : null;
        }
    }

    private void WorkUpdate_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
        if (rm != null)
        {
            string title = ExecutableInfo.FullName;
            string location = @"https://apps.example/native/windows/blueftp/";

            Version VersionWeb = e.Result as Version;
            if (VersionWeb != null)
            {
                // Major 0 marks the suppressed case, so a downloaded version whose major number is
                // 0 is treated the same way and shows nothing.
                if (VersionWeb.Major > 0)
                {
                    // Siamo in grado di confrontare;
                    object[] args = new object[2] { title, VersionWeb };
                    // The resource receives FullName as {0} and the new version as {1}, and any
                    // backslash-n sequences written in it become real line breaks.
                    string msg = rm.FormatMex("NewVersionFound", args).Replace(@"\n", "\r\n");
                    DialogResult result = MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.Yes)
                    {
                        // Yes opens the page with the system's default handler for the address.
                        System.Diagnostics.Process.Start(location);
                    }
                }
            }
            else
            {
                MessageBox.Show(rm.GetString("NewVersionNone"), title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            rm = null;
        }
    }
}





//////////////////////////////////////////////////////////////////////////





class MyPolicy: ICertificatePolicy
{
    public virtual bool CheckValidationResult(ServicePoint srvPoint, X509Certificate certificate,
                                              WebRequest request, int certificateProblem)
    {
        // A certificate is accepted only when the reported problem code is 0, meaning validation
        // found no problem.
        return certificateProblem == 0;
    }
}
}
