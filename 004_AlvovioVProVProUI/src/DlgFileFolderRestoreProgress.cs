/*
 * Shows a progress dialog for a file restore run by a FileRestore object, with a second list mode
 * that steps through a fixed list of text entries. In restore mode, Load starts DoRestore on a
 * worker thread, which totals the files, shows the destination and blocks in Restore. Meanwhile
 * timer1 polls the restore status on the UI thread every 500 ms to update the labels and progress
 * bar and to answer prompts. The worker reaches the controls only through the Invoke-based
 * helpers, and it closes the dialog when it ends. Callers read Cancelled, Error, FileCount and
 * Success after the dialog closes.
 */
namespace Alvovio.VPro.VProUI
{
    using FileBackup;
    using Alvovio.Resources;
    using Alvovio.UI.Controls;
    using Alvovio.UI.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using Timer = System.Windows.Forms.Timer;

    public class DlgFileFolderRestoreProgress : BaseDialog
    {
        /// <summary>
        /// One-shot veto read by the FormClosing handler: when true, the next close is refused and
        /// the flag resets.
        /// </summary>
        private bool m_bCancelClose;
        private bool m_bCancelled;
        /// <summary>
        /// Set by TimerStop and ReadList. Once true, Cancel_Click only closes the dialog and
        /// DoRestore does nothing.
        /// </summary>
        private bool m_bDoneRestoring;
        private bool m_bListMode;
        private bool m_bSuccess;
        /// <summary>
        /// True when no destination folder was given, so timer1 shows each restored file's own
        /// directory in the path label.
        /// </summary>
        private bool m_bUpdateFolder;
        private FileRestore m_fr;
        private int m_iFileCount;
        /// <summary>
        /// Index of the next list entry to show. It is one past the visible entry, because
        /// timer2_Tick increments after displaying.
        /// </summary>
        private int m_iListPos;
        private string[] m_list;
        /// <summary>
        /// Button from the last MouseDown on the picture. Click events carry no button, so
        /// pictureBox1_Click reads it from here.
        /// </summary>
        private MouseButtons m_mbLastClick;
        private string m_sLastFileName;
        private string m_strError;
        private string m_strOperation;
        /// <summary>
        /// Worker thread running DoRestore. It is created in the Load handler, so it is null in
        /// list mode.
        /// </summary>
        private Thread m_DoRestore;
        private IContainer components;
        private Alvovio.UI.Controls.SymButton m_btnCancel;
        private Label m_lblFilename;
        private PictureBox pictureBox1;
        private Label m_lblPath;
        private ProgressBar m_progress;
        private Timer timer2;
        private Timer timer1;

        [DllImport("user32.dll")]
        private static extern short GetKeyState(Keys nVirtKey);

        /// <summary>
        /// Leaves m_strOperation null. That value is passed unchanged to the password prompt.
        /// </summary>
        public DlgFileFolderRestoreProgress(FileRestore fr)
        {
            this.m_fr = fr;
            this.InitializeComponent();
            this.m_progress.Minimum = 0;
            this.m_progress.Maximum = 100;
            this.timer1.Interval = 500;
            this.LoadStrings();
        }

        /// <summary>
        /// strOperation is kept only to be passed to DlgFileFolderPasswordPrompt when a password is
        /// required.
        /// </summary>
        public DlgFileFolderRestoreProgress(FileRestore fr, string strOperation)
        {
            this.m_fr = fr;
            this.m_strOperation = strOperation;
            this.InitializeComponent();
            this.m_progress.Minimum = 0;
            this.m_progress.Maximum = 100;
            this.timer1.Interval = 500;
            this.LoadStrings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Closes in every case. When the restore is still running, it first stops polling, aborts
        /// the worker and calls Cancel on the restore object. m_bCancelled is set only when a
        /// restore object exists.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
            if (!this.m_bDoneRestoring)
            {
                this.TimerStop();
                if (this.m_DoRestore.IsAlive)
                {
                    this.m_DoRestore.Abort();
                    this.m_DoRestore = null;
                }
                if (this.m_fr != null)
                {
                    // Pumps pending window messages before the cancel request is sent to the
                    // restore object.
                    Application.DoEvents();
                    this.m_bCancelled = true;
                    this.m_fr.Cancel();
                }
            }
            this.Close();
        }

        /// <summary>
        /// Applies the m_bCancelClose veto at most once, because the flag resets on every close
        /// attempt.
        /// </summary>
        private void DlgFileFolderRestoreProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = this.m_bCancelClose;
            this.m_bCancelClose = false;
        }

        /// <summary>
        /// Can be called from the worker thread. It re-enters itself on the UI thread through
        /// Invoke, because Close must run on the thread that owns the form.
        /// </summary>
        private void DoClose()
        {
            if (base.InvokeRequired)
            {
                DoCloseCallback method = new DoCloseCallback(this.DoClose);
                base.Invoke(method);
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Runs on the worker thread. Any outcome, whether success, error or cancel, ends in
        /// TimerStop and DoClose, so the dialog always closes once the restore returns or throws.
        /// </summary>
        private void DoRestore()
        {
            int num = 0;
            if (!this.m_bDoneRestoring)
            {
                if (this.m_fr != null)
                {
                    try
                    {
                        num = 0;
                        // Sums the backed-up file ids over every selector to get the total file
                        // count. Selectors with no id array add nothing; for example, id arrays of
                        // 3, null and 4 give 7.
                        Array restoreSelectorArray = (Array)this.m_fr.GetSelectors();
                        Array array;
                        foreach (RestoreSelector restoreSelector in restoreSelectorArray)
                        {
                            array = (Array)restoreSelector.GetBackedUpFileIds();
                            if (array != null)
                            {
                                num += array.Length;
                            }
                        }
                        // With a destination, the path label is set once here and per-file folder
                        // updates are turned off. Without one, timer1 fills the label from each
                        // file's directory.
                        if ((this.m_fr.Destination != null) && (this.m_fr.Destination.Length > 0))
                        {
                            this.m_bUpdateFolder = false;
                            this.DoSetText(this.m_lblPath, UIMainUtils.NormalizePath(this.m_fr.Destination));
                        }
                        else
                        {
                            this.m_bUpdateFolder = true;
                        }
                        this.m_iFileCount = num;
                        // Blocks until the restore finishes. m_bSuccess is set only when Restore
                        // returns without throwing.
                        this.m_fr.Restore();
                        this.m_bSuccess = true;
                    }
                    catch (COMException exception)
                    {
                        // For this one COM error code, no error is recorded and polling is not
                        // stopped here. The TimerStop and DoClose after the try still run.
                        if (exception.ErrorCode != -2147023673L)
                        {
                            this.TimerStop();
                            this.m_strError = exception.Message;
                        }
                    }
                    catch (Exception exception2)
                    {
                        this.TimerStop();
                        this.m_strError = exception2.Message;
                    }
                }
                this.TimerStop();
                this.DoClose();
            }
        }

        /// <summary>
        /// Sets a control's text from any thread by marshalling the call to the UI thread through
        /// Invoke, using the same pattern as DoClose.
        /// </summary>
        private void DoSetText(Control c, string sText)
        {
            if (base.InvokeRequired)
            {
                DoSetTextCallback method = new DoSetTextCallback(this.DoSetText);
                base.Invoke(method, new object[] { c, sText });
            }
            else
            {
                c.Text = sText;
            }
        }

        /// <summary>
        /// Sets the dialog's visibility from any thread through Invoke.
        /// </summary>
        private void DoVisible(bool bShow)
        {
            if (base.InvokeRequired)
            {
                DoVisibleCallback method = new DoVisibleCallback(this.DoVisible);
                base.Invoke(method, new object[] { bShow });
            }
            else
            {
                this.Visible = bShow;
            }
        }

        /// <summary>
        /// SetListMode must be called before the dialog loads, because this handler reads the flag
        /// only once. In list mode no worker thread or status polling is started.
        /// </summary>
        private void FileFolderRestoreProgress_Load(object sender, EventArgs e)
        {
            if (this.m_bListMode)
            {
                this.ReadList();
            }
            else
            {
                ThreadStart start = new ThreadStart(this.DoRestore);
                this.m_DoRestore = new Thread(start);
                this.m_DoRestore.Start();
                this.timer1.Start();
            }
        }

        /// <summary>
        /// Builds the controls: a cancel button in the button bar, and a picture, two labels and a
        /// progress bar in the content area. It wires the click, paint, timer and form events used
        /// by the rest of the class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_lblFilename = new Label();
            this.pictureBox1 = new PictureBox();
            this.timer2 = new Timer(this.components);
            this.m_lblPath = new Label();
            this.m_progress = new ProgressBar();
            this.timer1 = new Timer(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            base.SuspendLayout();
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new Point(0, 0x97);
            this.BaseButtonBar.Size = new Size(0x188, 40);
            this.ContentArea.Controls.Add(this.m_lblFilename);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Controls.Add(this.m_lblPath);
            this.ContentArea.Controls.Add(this.m_progress);
            this.ContentArea.Size = new Size(0x188, 0x97);
            this.m_btnCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = DialogResult.Cancel;
            this.m_btnCancel.Location = new Point(0x136, 10);
            this.m_btnCancel.Margin = new Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new Size(0x4b, 0x17);
            this.m_btnCancel.TabIndex = 0x10;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new EventHandler(this.Cancel_Click);
            this.m_lblFilename.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblFilename.Location = new Point(8, 0x40);
            this.m_lblFilename.Name = "m_lblFilename";
            this.m_lblFilename.Size = new Size(0x178, 15);
            this.m_lblFilename.TabIndex = 10;
            this.m_lblFilename.Text = "*Filename";
            this.pictureBox1.Image = Alvovio.VPro.VProUI.Properties.Resources.ani_fldr2fldr;
            this.pictureBox1.Location = new Point(0x68, 0x10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0xba, 0x25);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new EventHandler(this.pictureBox1_Click);
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.timer2.Tick += new EventHandler(this.timer2_Tick);
            this.m_lblPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblPath.Location = new Point(8, 0x58);
            this.m_lblPath.Name = "m_lblPath";
            this.m_lblPath.Size = new Size(0x178, 15);
            this.m_lblPath.TabIndex = 11;
            this.m_lblPath.Text = "*Path";
            this.m_lblPath.Paint += new PaintEventHandler(this.m_lblPath_Paint);
            this.m_progress.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.m_progress.Location = new Point(8, 0x70);
            this.m_progress.Name = "m_progress";
            this.m_progress.Size = new Size(0x174, 0x17);
            this.m_progress.TabIndex = 8;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            base.AutoScaleMode = AutoScaleMode.None;
            base.CancelButton = this.m_btnCancel;
            base.ClientSize = new Size(0x188, 0xbf);
            base.ControlBox = false;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.Name = "DlgFileFolderRestoreProgress";
            this.Text = "*Restoring Files";
            base.Load += new EventHandler(this.FileFolderRestoreProgress_Load);
            base.FormClosing += new FormClosingEventHandler(this.DlgFileFolderRestoreProgress_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Reads the Ctrl key's state value from GetKeyState and returns true only when bit 0x1000
        /// of that value is set.
        /// </summary>
        public static bool IsKeyTriggered()
        {
            bool flag;
            short num = 0x1000;
            if ((GetKeyState(Keys.ControlKey) & num) == num)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with localized ones and clears both labels. If
        /// a lookup throws, the rest of the assignments are skipped and the exception is swallowed.
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                this.Text = StringTable.GetString("TITLE_RESTORE_FILES");
                this.m_lblPath.Text = "";
                this.m_lblFilename.Text = "";
                this.m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Erases the area with the label's background colour, then redraws the text on one line.
        /// Path ellipsis trimming keeps the start and end of a long path and puts the ellipsis in
        /// the middle.
        /// </summary>
        public void MakePathElliptical_OnPaint(Label lbl, Graphics graphics)
        {
            using (SolidBrush brush = new SolidBrush(lbl.BackColor))
            {
                graphics.FillRectangle(brush, graphics.ClipBounds);
            }
            RectangleF layoutRectangle = new RectangleF(0f, 0f, (float)lbl.Width, (float)lbl.Height);
            Brush brush2 = new SolidBrush(lbl.ForeColor);
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.Trimming = StringTrimming.EllipsisPath;
            graphics.DrawString(lbl.Text, lbl.Font, brush2, layoutRectangle, format);
            brush2.Dispose();
        }

        /// <summary>
        /// Called after the label's own paint, so the fill in MakePathElliptical_OnPaint covers the
        /// normally drawn text before the trimmed version is drawn.
        /// </summary>
        private void m_lblPath_Paint(object sender, PaintEventArgs e)
        {
            this.MakePathElliptical_OnPaint(this.m_lblPath, e.Graphics);
        }

        /// <summary>
        /// Handles both Click and DoubleClick in list mode. Left jumps to the next entry now, right
        /// steps back one entry, and middle pauses or resumes. Stopping and restarting timer2 makes
        /// the next automatic step a full interval away.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (this.m_bListMode)
            {
                switch (this.m_mbLastClick)
                {
                    case MouseButtons.Left:
                        this.timer2.Stop();
                        this.timer2_Tick(null, null);
                        this.timer2.Start();
                        return;

                    case MouseButtons.Right:
                        this.timer2.Stop();
                        // m_iListPos already points one past the visible entry, so going back two
                        // shows the previous entry. For example, if entry 5 is shown, the position
                        // is 6; subtracting two gives 4, and the tick shows entry 4 and leaves the
                        // position at 5.
                        this.m_iListPos -= 2;
                        if (this.m_iListPos < 0)
                        {
                            this.m_iListPos = 0;
                        }
                        this.timer2_Tick(null, null);
                        this.timer2.Start();
                        return;

                    case MouseButtons.Middle:
                        break;

                    default:
                        return;
                }
                if (this.timer2.Enabled)
                {
                    this.timer2.Stop();
                }
                else
                {
                    this.timer2.Start();
                }
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.m_bListMode)
            {
                this.m_mbLastClick = e.Button;
            }
        }

        /// <summary>
        /// Marks the dialog as done so Cancel only closes it, because no worker thread exists in
        /// this mode. It fills the list, sets the bar's range to the entry indexes and shows the
        /// first entry at once; timer2 then advances every 2000 ms.
        /// </summary>
        private void ReadList()
        {
            this.m_bDoneRestoring = true;
            this.Text = "Thanks for using " + UIMainUtils.GetProductName();
            // Each entry is two parts split by a tab. timer2_Tick puts the first part in the
            // filename label and the second in the path label.
            this.m_list = new string[] { 
                string.Format("Presenting the Product Development Team for\t{0}", UIMainUtils.GetProductName()), string.Format("Presenting the Product Development Team for\t{0}", UIMainUtils.GetProductName()), string.Format("Presenting the Product Development Team for\t{0}", UIMainUtils.GetProductName()), "Arlo P.\tDevelopment Management", "Wren T.\tDevelopment Management", "Cass N.\tDevelopment Management", "Milo F.\tDevelopment Management", "Bram Q.\tDevelopment Management", "Ivo D.\tDevelopment Management", "Lars V.\tDevelopment Management", 
                "Otto R.\tDevelopment Management", "Nils C.\tDevelopment Management", "Quill A.\tDevelopment Management", "Juno E.\tDevelopment Management Assistant", "Petra G.\tDevelopment Management Assistant", "Yara L.\tDevelopment Management Assistant", "Odile K.\tQuality Assurance Management", "Hugo B.\tQuality Assurance Management", "Tess Z.\tQuality Assurance Management", "Rafe O.\tQuality Assurance Management", 
                "Emil U.\tInformation Dev Management", "Varun Q.\tDevelopment Management", "Mira J.\tDevelopment Mangament", "Soren W.\tDocumentation", "Felix N.\tDocumentation", "Rafe O.\tLocalization", "Gus Y.\tLocalization", "Leif H.\tUI Designer", "Anselm P.\tUI Designer", "Liora M.\tUsabitlity", 
                "Nadia F.\tUsability", "Abel K.\tDevelopment", "Ishan D.\tDevelopment ", "Alvin R.\tDevelopment", "Arjun QX\tDevelopment", "Devesh P.\tDevelopment", "Harish T.\tDevelopment", "Kunal W.\tDevelopment", "Basil O.\tDevelopment", "Meera J.\tDevelopment", 
                "Tarun S.\tDevelopment", "Rose Lee K.\tDevelopment", "Cole V.\tDevelopment", "Gideon E.\tDevelopment", "Hollis F.\tDevelopment", "Jasper G.\tDevelopment", "Knox H.\tDevelopment", "Lucan I.\tDevelopment", "Mack J.\tDevelopment", "Niles K.\tDevelopment", 
                "Pranav L.\tDevelopment", "Orrin M.\tDevelopment", "Pierce N.\tDevelopment", "Quentin O.\tDevelopment", "Raghav P.\tDevelopment", "Vikas Mohan R.\tDevelopment", "Royce S.\tDevelopment", "Silas T.\tDevelopment", "Thane U.\tDevelopment", "Yash V.\tDevelopment", 
                "Ulric W.\tDevelopment", "Vance X.\tDevelopment", "Wynne Y.\tDevelopment", "Xander Z.\tDevelopment", "Nikhil A.\tDevelopment", "Yuri B.\tDevelopment", "Zane C.\tDevelopment", "Sunil Dev D.\tDevelopment", "Ada E.\tDevelopment", "Rohan F.\tDevelopment", 
                "Lata G.\tDevelopment", "Girish H.\tDevelopment", "Boyd I.\tDevelopment#", "Clay J.\tDevelopment", "Drew K.\tDevelopment", "Akhil L.\tDevelopment", "Earl M.\tDevelopment", "Sourav N.\tDevelopment", "Senthil O.\tDevelopment", "Ford P.\tDevelopment", 
                "Kavya Q.\tDevelopment", "Tejas R.\tDevelopment", "HemantRaj S.\tDevelopment", "Venu Babu T.\tDevelopment", "Anand Gopal U.\tDevelopment", "Mohit V.\tDevelopment", "Naveen W.\tDevelopment", "Selvam X\tDevelopment", "Grant Y.\tDevelopment", "Heath Z.\tDevelopment", 
                "Soren W.\tDevelopment", "Pavan A\tDevelopment", "Lyle B.\tDevelopment", "Neil C.\tDevelopment", "Gokul Hari D.\tDevelopment", "Chetan E.\tDevelopment", "Debabrata F.\tDevelopment", "Wade G.\tDevelopment", "Jomon KP\tDevelopment", "Brent H.\tDevelopment", 
                "Padmanabhan I.\tDevelopment", "Vinod J.\tDevelopment", "Ganesh K.\tDevelopment", "Ketan L.\tDevelopment", "Axel M.\tDevelopment", "Caspar N.\tDevelopment", "Reed O.\tDevelopment", "Manoj P.\tDevelopment", "Ravishankar CD\tDevelopment", "Sandeep Q.\tDevelopment", 
                "Rex R.\tDevelopment", "Arvind S.\tDevelopment", "Murugan T.\tDevelopment", "Clint U.\tConfiguration Management", "Ned V.\tConfiguration Management", "Hans W.\tConfiguration Management", "Siddharth X.\tConfiguration Management", "Kannan Y.\tConfiguration Management", "Aniruddha Z.\tConfiguration Management", "Barrett A.\tConfiguration Mangament", 
                "Pallavi B.\tQuality Assurance", "Mallikarjun C.\tQuality Assurance", "Skip D.\tQuality Assurance", "Troy E.\tQuality Assurance", "Owen F.\tQuality Assurance", "Glen G.\tQuality Assurance", "Surya Mohan HS\tQuality Assurance", "Edgar H.\tQuality Assurance", "Forrest I.\tQuality Assurance", "Gordon J.\tQuality Assurance", 
                "Harold K.\tQuality Assurance", "Irving L.\tQuality Assurance", "Rekha M.\tQuality Assurance", "Jethro N.\tQuality Assurance", "Kishore O.\tQuality Assurance", "Leland P.\tQuality Assurance", "Marlon Q.\tQuality Assurance", "Nitin R.\tQuality Assurance", "Norris S.\tQuality Assurance", "Orson T.\tQuality Assurance", 
                "Pelle U.\tQuality Assurance", "Quincy V.\tQuality Assurance", "Balamurugan W\tQuality Assurance", "Sachin X.\tQuality Assurance", "Fern Y.\tQuality Assurance", "Shobha Z.\tQuality Assurance", "Shivaraj Hanumant B.\tQuality Assurance", "Nagesh C.\tQuality Assurance", "Rowan D.\tQuality Assurance", "Shruti Anil E.\tQuality Assurance", 
                "Stuart F.\tQuality Assurance", "Sneha G.\tQuality Assurance", "Ashok H.\tQuality Assurance", "Vinay KR\tQuality Assurance", "Sajan Mathew I.\tQuality Assurance", "Sharath MN\tQuality Assurance", "Anita J.\tQuality Assurance", "Mukesh P L.\tQuality Assurance", "Gopi K.\tQuality Assurance", "Terrence L.\tQuality Assurance", 
                "Usha M.\tQuality Assurance", "Amol N.\tQuality Assurance", "Yogesh O\tQuality Assurance", "Nilesh P.\tQuality Assurance", "Wes Q.\tQuality Assurance", "Milind R.\tQuality Assurance", "Ketaki S.\tQuality Assurance", "Abhay T.\tQuality Assurance", "Kamal U.\tQuality Assurance", "Jyoti V.\tQuality Assurance", 
                "Ramana\tQuality Assurance", "Rakesh Lal W.\tQuality Assurance", "Lavanya X\tQuality Assurance", "Basavanna Y.\tQuality Assurance", "Bibhuti Z.\tQuality Assurance", "Rupa A.\tQuality Assurance", "Geeta B\tQuality Assurance", "Vamsi TK\tQuality Assurance", "Ellis C.\tQuality Assurance", "Reuben D.\tQuality Assurance", 
                "Lokesh M N\tQuality Assurance", "Ranjan\tQuality Assurance", "Girija E.\tQuality Assurance", "Asha F.\tQuality Assurance", "Ramanathan G\tQuality Assurance", "Vera H.\tQuality Assurance", "Blake I.\tQuality Assurance", "Subhash J.\tQuality Assurance", "Ramegouda K.\tQuality Assurance", "Srinivasa Mohan L.\tQuality Assurance", 
                "Lalitha M.\tQuality Assurance", "Kavitha N.\tQuality Assurance", "Prasad O.\tQuality Assurance", "Harsha P.\tQuality Assurance", "We hope you enjoy this product!\tThe SSR Development Project Team Rocks!"
             };
            this.m_progress.Minimum = 0;
            // The maximum is the last index, so the bar is full when the final entry is displayed.
            this.m_progress.Maximum = this.m_list.Length - 1;
            this.timer2.Interval = 0x7d0;
            this.m_iListPos = 0;
            this.timer2_Tick(null, null);
            this.timer2.Start();
        }

        /// <summary>
        /// Switches the dialog to the list display instead of a restore. It has an effect only if
        /// called before the dialog loads.
        /// </summary>
        public void SetListMode()
        {
            this.m_bListMode = true;
        }

        /// <summary>
        /// Stops itself on entry and re-enables at the end. The modal alert and password dialogs
        /// pump messages, so without this, further ticks could fire while one is still being
        /// handled. Any exception from the status read or UI updates is swallowed and polling
        /// simply continues.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Stop();
            if (this.m_fr != null)
            {
                try
                {
                    FBStatus status = new FBStatusClass();
                    this.m_fr.UpdateStatus(status);
                    FileInfo info;
                    // The restore is waiting for the user. OK resumes it; any other answer cancels
                    // it and marks the dialog as cancelled.
                    if (status.OperationStatus == eSTATUS.STATUS_INTERACTION_REQD)
                    {
                        if (AlertDialog.Show(this, status.Operation, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                        {
                            this.m_fr.Resume();
                        }
                        else
                        {
                            this.m_bCancelled = true;
                            this.m_fr.Cancel();
                        }
                    }
                    else if (status.OperationStatus == eSTATUS.STATUS_PASSWORD_REQD)
                    {
                        // fBeenHere tells the prompt that the same file name is asking again right
                        // after a previous prompt for it.
                        bool fBeenHere = false;
                        if ((this.m_sLastFileName != null) && (this.m_sLastFileName == status.FileName))
                        {
                            fBeenHere = true;
                        }
                        DlgFileFolderPasswordPrompt prompt = new DlgFileFolderPasswordPrompt(this.m_strOperation, status.FileName, fBeenHere);
                        this.m_sLastFileName = status.FileName;
                        if (prompt.ShowDialog(this) == DialogResult.OK)
                        {
                            this.m_fr.ResumeWithInput(prompt.Password);
                        }
                        else
                        {
                            this.m_bCancelled = true;
                            this.m_fr.Cancel();
                        }
                    }
                    else if (status.OperationStatus == eSTATUS.STATUS_RUNNING)
                    {
                        uint progress = status.Progress;
                        // A progress of zero leaves the bar and labels unchanged. Nonzero values
                        // are written to the 0–100 bar as they are.
                        if (progress != 0)
                        {
                            this.m_progress.Value = (int)progress;
                            info = new FileInfo(status.FileName);
                            this.m_lblFilename.Text = StringTable.Format("UIM_MSG_RESTORING_FILE_X", new object[] { info.Name });
                            if (this.m_bUpdateFolder)
                            {
                                this.m_lblPath.Text = info.DirectoryName;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// Does nothing outside list mode. Entries that do not split into exactly two parts still
        /// move the bar but leave the labels unchanged.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (this.m_bListMode)
            {
                if (this.m_iListPos < this.m_list.Length)
                {
                    string[] strArray = this.m_list[this.m_iListPos].Split(new char[] { '\t' });
                    if (strArray.Length == 2)
                    {
                        this.m_lblPath.Text = strArray[1];
                        this.m_lblFilename.Text = strArray[0];
                    }
                    this.m_progress.Value = this.m_iListPos;
                }
                this.m_iListPos++;
                // The timer stops only one tick after the last entry. For a list of N entries,
                // entry N-1 is shown and the position becomes N; the next tick shows nothing and
                // the position reaches N+1, which is past N. The picture is then disabled, so
                // clicks no longer step.
                if (this.m_iListPos > this.m_list.Length)
                {
                    this.timer2.Stop();
                    this.m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
                    this.pictureBox1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Setting the done flag here is what makes later Cancel clicks skip the thread abort and
        /// cancel calls.
        /// </summary>
        private void TimerStop()
        {
            this.timer1.Stop();
            this.m_bDoneRestoring = true;
        }

        /// <summary>
        /// True when the user cancelled from the Cancel button, the interaction alert or the
        /// password prompt while a restore object existed.
        /// </summary>
        public bool Cancelled
        {
            get
            {
                return this.m_bCancelled;
            }
        }

        /// <summary>
        /// Message of the exception that ended the restore. It stays null on success and for the
        /// one COM error code that DoRestore ignores.
        /// </summary>
        public string Error
        {
            get
            {
                return this.m_strError;
            }
        }

        /// <summary>
        /// Total number of backed-up file ids counted before the restore started. It stays 0 if
        /// counting failed or the dialog ran in list mode.
        /// </summary>
        public int FileCount
        {
            get
            {
                return this.m_iFileCount;
            }
        }

        public bool Success
        {
            get
            {
                return this.m_bSuccess;
            }
        }

        /// <summary>
        /// The delegates below let the worker-thread helpers re-invoke themselves on the UI thread
        /// through Control.Invoke.
        /// </summary>
        private delegate void DoCloseCallback();

        private delegate void DoSetTextCallback(Control c, string sText);

        private delegate void DoVisibleCallback(bool bShow);
    }
}
