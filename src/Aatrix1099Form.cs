/*
 * A base WinForms form whose constructors first run the Aatrix update check through Setup, which
 * can throw and so abort construction. They then take the shared task title as the caption, create
 * two tooltips and extract the running executable's small icon. base_Load applies that icon when
 * it is wired as a Load handler. Disposal frees the managed icon and tooltips only on an explicit
 * dispose, but frees the native icon handle on either path. ValidateFEIN checks the shape of a tax
 * ID and reports failure text through its ref message.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
 
namespace Sage.MINOVIO.AatrixIntegration
{
    /// <summary>
    /// This is a base class that Aatrix requires for each form.
    /// </summary>
    [global::System.CLSCompliant(true)]
    public class Aatrix1099Form : System.Windows.Forms.Form
    {
        #region Constructor/Destructor

        public Aatrix1099Form()
        {
            Initialize();
            // The parameterless constructor leaves the country undefined, so derived forms must
            // handle that value.
            this.m_Country = AatrixCountryCode.UNDEFINED;
        }

        ~Aatrix1099Form()
        {
            // The finalizer passes false, so only the native icon handle is released here, not the
            // managed objects.
            Dispose(false);
        }

        public Aatrix1099Form(AatrixCountryCode country)
        {
            Initialize();
            
            this.m_Country = country;
        }
        #endregion

        #region Initialization
        /// <summary>
        /// When the class invokes this object, this routine is called to setup the object.
        /// This object will call Update() to configure Aatrix in the event that Aatrix has 
        /// not been initialized.
        /// </summary>
        private void Initialize()
        {
            Setup.UpdateAatrixIfNecessary();
            this.Text = Setup.TaskTitle;
            this._historyButton1099ToolTip = new ToolTip();
            this._generateButton1099ToolTip = new ToolTip();
            // Load the Icon for the application that is using this object.
            IntPtr[] phIconSmall = new IntPtr[1] { IntPtr.Zero };
            // This asks for one small icon at index 0 of the executable and passes null for large
            // icons. If the file has no icon, the slot stays IntPtr.Zero and no Icon is built.
            ExtractIconEx(
                System.Windows.Forms.Application.ExecutablePath,
                0,
                null,
                phIconSmall,
                1);
            if (phIconSmall[0] != IntPtr.Zero)
            {
                _hIcon = phIconSmall[0];
                // Icon.FromHandle does not take ownership of the handle, so the handle is kept and
                // destroyed separately in Dispose(bool).
                _icon = System.Drawing.Icon.FromHandle(_hIcon);
            }
        }

        /// <summary>
        /// Extracts an icon from a file
        /// </summary>
        [DllImport("Shell32", CharSet = CharSet.Auto)]
        internal static extern int ExtractIconEx([MarshalAs(UnmanagedType.LPTStr)]
                                                 string lpszFile,
                                                 int nIconIndex,
                                                 IntPtr[] phIconLarge,
                                                 IntPtr[] phIconSmall,
                                                 int nIcons);


        /// <summary>
        /// Releases handle allocated to create icon
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern bool DestroyIcon(IntPtr phIcon);
        #endregion

        #region Tool Tip Implementation
        public void SetHistoryButtonToolTip(Control histButton, string histText)
        {
            this._historyButton1099ToolTip.SetToolTip(histButton, histText);
        }

        public void SetGenerateButtonToolTip(Control genButton, string genText)
        {
            this._generateButton1099ToolTip.SetToolTip(genButton, genText);
        }

        #endregion

        #region Load (Set Icon for the Form)
        /// <summary>
        /// This routine will set the icon used by the application that contains
        /// this object.
        /// </summary>
        protected void base_Load(System.Object sender, System.EventArgs e)
        {
            if (_icon != null)
                this.Icon = _icon;
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            // The flag makes repeated calls harmless and suppresses the finalizer once the cleanup
            // has run.
            if (!_disposed)
            {
                Dispose(true);
                _disposed = true;
                GC.SuppressFinalize(this);
            }
        }
        protected  override  void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_icon != null)
                {
                    _icon.Dispose();
                    _icon = null;
                }
                _historyButton1099ToolTip.Dispose();
                _generateButton1099ToolTip.Dispose();
            }
            // This runs whether or not disposing is true, so the native handle is freed from the
            // finalizer too, and zeroing it stops a second destroy.
            if (_hIcon != IntPtr.Zero)
            {
                DestroyIcon(_hIcon);
                _hIcon = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Instance Variables

        private bool _disposed;
        protected AatrixCountryCode m_Country;
        private System.Drawing.Icon _icon = null;
        private System.Windows.Forms.ToolTip _historyButton1099ToolTip;
        private System.Windows.Forms.ToolTip _generateButton1099ToolTip;
        private IntPtr _hIcon = IntPtr.Zero;

        #endregion
        
        #region ValidateFEIN
        protected bool ValidateFEIN(string ein, bool isCanadaEIN, bool isForeignEntity, ref string message)
        {
            // F2683 : Equivalent of 'StringService::ValidateFEIN' in R4CNA/ COMMON

            bool success = false;
            // Hyphens fall into none of the counters, so they never count against an ID.
            int letters = 0, digits = 0, others = 0;


            foreach (char c in ein)
            {
                if (Char.IsDigit(c))
                    digits++;
                else if (Char.IsLetter(c))
                    letters++;
                else if (c != '-')
                    others++;
            }

            // A foreign entity always fails with a fixed message, whatever the ID contains.
            if (isForeignEntity == true)
            {
                success = false;

                // See if they are aware this isn't finished yet..if not they will see the default behavior steaole
                message = "App message : Foreign Payer";
            }
            else if (isCanadaEIN == true)
            {
                // A Canadian ID needs 15 letters and digits combined and no other characters. The
                // positional test then reads ein[0] to ein[14] directly. For example,
                // "123456789RT0001" passes: nine digits, two letters, then four digits.
                if (((digits + letters) == 15) && others == 0)
                {
                
                    if (Char.IsDigit(ein[0]) && Char.IsDigit(ein[1]) && Char.IsDigit(ein[2]) &&
                        Char.IsDigit(ein[3]) && Char.IsDigit(ein[4]) && Char.IsDigit(ein[5]) &&
                        Char.IsDigit(ein[6]) && Char.IsDigit(ein[7]) && Char.IsDigit(ein[8]) &&
                        Char.IsLetter(ein[9]) && Char.IsLetter(ein[10]) && Char.IsDigit(ein[11]) &&
                        Char.IsDigit(ein[12]) && Char.IsDigit(ein[13]) && Char.IsDigit(ein[14]))
                    {
                        success = true;
                    }
                    else
                    {
                        message = Properties.Resources.IDS_CANADA_FEIN;
                    }
                }
                else
                {
                    message = Properties.Resources.IDS_CANADA_FEIN;
                }
            }
            else
            {
                // A US ID needs exactly nine digits, no letters and nothing but hyphens beside
                // them. For example, "12-3456789" counts 9 digits and passes, while "12345678"
                // fails with the US message.
                if ((digits == 9) && letters == 0 && others == 0)
                {
                    success = true;
                }
                else
                {
                    message = Properties.Resources.IDS_US_FEIN;
                }
            }
    
	        // On success, message is left as the caller passed it.
	        return success;
        }
        #endregion
    }
}
