using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// The splash form that SplashScreen shows on its own thread: a background image with the
	/// product name, a detail line, the copyright and the company logo. It stays at least
	/// MinDisplayTime milliseconds and, in FadeMode, fades in and out. Its setters may be called
	/// from another thread.
	/// </summary>
	public class SSFrm : Form
	{
		/// <summary>
		/// The background image for the next splash form, handed over to the splash thread.
		/// </summary>
		public static Image initBackgroundImage = null;

		private const int TIMER_INTERVAL = 50;
		private const double FADE_STEP = 0.1;

		private Label lblAppName;
		private Label lblDetailLine;
		private Label lblCopyrightInfo;
		private PictureBox pbLogo;
		private Timer timer;

		private int minDisplayTime = 1000;
		private bool fadeMode = false;
		private bool allowCloseOnClick = false;
		private volatile bool fadingIn = false;
		private volatile bool fadingOut = false;
		private DateTime shownAt = DateTime.MaxValue;

		public SSFrm(Image backgroundImage)
		{
			InitializeComponent();
			if (backgroundImage != null)
			{
				this.BackgroundImage = backgroundImage;
				this.ClientSize = backgroundImage.Size;
			}
			// The handle is made here on the splash thread, so the setters called from another
			// thread find InvokeRequired true and post their work to this thread.
			IntPtr handle = this.Handle;
		}

		#region Properties

		public Image UILogoImage
		{
			set { OnFormThread(delegate { pbLogo.Image = value; }); }
		}

		public string UIAppName
		{
			set { OnFormThread(delegate { lblAppName.Text = value; }); }
		}

		public string UICopyrightInfo
		{
			set { OnFormThread(delegate { lblCopyrightInfo.Text = value; }); }
		}

		public string UIDetailLine
		{
			set { OnFormThread(delegate { lblDetailLine.Text = value; }); }
		}

		public Point ProductNameLocation
		{
			set { OnFormThread(delegate { lblAppName.Location = value; }); }
		}

		public Point DetailLocation
		{
			set { OnFormThread(delegate { lblDetailLine.Location = value; }); }
		}

		public Point CopyrightInfoLocation
		{
			set { OnFormThread(delegate { lblCopyrightInfo.Location = value; }); }
		}

		public int MinDisplayTime
		{
			get { return minDisplayTime; }
			set { minDisplayTime = value; }
		}

		public bool FadeMode
		{
			get { return fadeMode; }
			set { fadeMode = value; }
		}

		public bool AllowCloseOnClick
		{
			get { return allowCloseOnClick; }
			set { allowCloseOnClick = value; }
		}

		public bool IsFadingIn
		{
			get { return fadingIn; }
		}

		public bool IsFadingOut
		{
			get { return fadingOut; }
		}

		#endregion

		/// <summary>
		/// Starts showing the form: faded in from transparent in FadeMode, at once otherwise.
		/// </summary>
		public void FadeIn()
		{
			fadingIn = fadeMode;
			OnFormThread(delegate
			{
				if (fadingIn)
				{
					this.Opacity = 0;
				}
			});
		}

		/// <summary>
		/// Closes the form once it has been shown for MinDisplayTime, fading it out in FadeMode.
		/// IsFadingOut stays true until the form is closed.
		/// </summary>
		public void FadeOut()
		{
			fadingOut = true;
		}

		private void OnFormThread(MethodInvoker method)
		{
			if (InvokeRequired)
			{
				BeginInvoke(method);
			}
			else
			{
				method();
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			shownAt = DateTime.Now;
			timer.Start();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			if (fadingIn)
			{
				this.Opacity = Math.Min(1.0, this.Opacity + FADE_STEP);
				if (this.Opacity >= 1.0)
				{
					fadingIn = false;
				}
				return;
			}
			if (!fadingOut || (DateTime.Now - shownAt).TotalMilliseconds < minDisplayTime)
			{
				return;
			}
			if (fadeMode && this.Opacity > 0)
			{
				this.Opacity = Math.Max(0.0, this.Opacity - FADE_STEP);
				if (this.Opacity > 0)
				{
					return;
				}
			}
			CloseSplash();
		}

		private void CloseSplash()
		{
			timer.Stop();
			this.Close();
			fadingOut = false;
		}

		private void SSFrm_Click(object sender, EventArgs e)
		{
			if (allowCloseOnClick)
			{
				CloseSplash();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				timer.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblAppName = new Label();
			this.lblDetailLine = new Label();
			this.lblCopyrightInfo = new Label();
			this.pbLogo = new PictureBox();
			this.timer = new Timer();
			this.SuspendLayout();
			// 
			// lblAppName
			// 
			this.lblAppName.AutoSize = true;
			this.lblAppName.BackColor = Color.Transparent;
			this.lblAppName.Font = new Font("Tahoma", 14F, FontStyle.Bold);
			this.lblAppName.Location = new Point(20, 90);
			this.lblAppName.Name = "lblAppName";
			this.lblAppName.Click += new EventHandler(this.SSFrm_Click);
			// 
			// lblDetailLine
			// 
			this.lblDetailLine.AutoSize = true;
			this.lblDetailLine.BackColor = Color.Transparent;
			this.lblDetailLine.Location = new Point(20, 200);
			this.lblDetailLine.Name = "lblDetailLine";
			this.lblDetailLine.Click += new EventHandler(this.SSFrm_Click);
			// 
			// lblCopyrightInfo
			// 
			this.lblCopyrightInfo.AutoSize = true;
			this.lblCopyrightInfo.BackColor = Color.Transparent;
			this.lblCopyrightInfo.Location = new Point(20, 230);
			this.lblCopyrightInfo.Name = "lblCopyrightInfo";
			this.lblCopyrightInfo.Click += new EventHandler(this.SSFrm_Click);
			// 
			// pbLogo
			// 
			this.pbLogo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.pbLogo.BackColor = Color.Transparent;
			this.pbLogo.Location = new Point(300, 210);
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new Size(90, 40);
			this.pbLogo.SizeMode = PictureBoxSizeMode.Zoom;
			this.pbLogo.Click += new EventHandler(this.SSFrm_Click);
			// 
			// timer
			// 
			this.timer.Interval = TIMER_INTERVAL;
			this.timer.Tick += new EventHandler(this.timer_Tick);
			// 
			// SSFrm
			// 
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.ClientSize = new Size(400, 260);
			this.Controls.Add(this.lblAppName);
			this.Controls.Add(this.lblDetailLine);
			this.Controls.Add(this.lblCopyrightInfo);
			this.Controls.Add(this.pbLogo);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "SSFrm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Click += new EventHandler(this.SSFrm_Click);
			this.ResumeLayout(false);
		}
	}
}
