/*
 * Defines the page controls hosted by a random access dialog or a classic wizard.
 * RandomAccessOrWizardBasePage keeps per-page settings in protected fields that plain virtual
 * properties read and write. It also offers virtual hooks that return true unless a derived page
 * overrides them. RandomAccessDialogPage narrows it to dialog use: its constructor turns the
 * wizard button flags off and clears the wizard parent, and it hides those properties from the
 * designer while still forwarding them to the base fields. Both constructors apply the theme
 * background colour and magnified data font after designer setup, so the theme replaces the
 * designer's colour.
 */
namespace Alvovio.UI.Forms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Alvovio.UI.Controls;
	using Alvovio.UI.Wizards;
	using Alvovio.UI.Localization;
	using Alvovio.UI.Themes;

	/// <summary>
	/// Settings live in protected fields, so derived classes can change them directly without going
	/// through the virtual properties; RandomAccessDialogPage's constructor does exactly that.
	/// </summary>
	public class RandomAccessOrWizardBasePage : SymUserControl
	{
		protected string headerTitle = "";
		protected string headerDescription = "";
		protected bool showHeader = true;
		protected bool showPage = true;
		/// <summary>
		/// Both indexes start at -1, which no list position uses, until they are set through the
		/// internal PageIndex and ListViewIndex properties.
		/// </summary>
		protected int pageIndex = -1;
		protected int listViewIndex = -1;
		protected bool enablePage = true;
		protected string pageTitle = "";
		protected string pageGroup = "";
		protected bool validateOnPageExit = true;
		protected bool enableButtonBack = true;
		protected bool showButtonNext = true;
		protected bool showButtonCancel = true;
		protected bool enableButtonNext = true;
        /// <summary>
        /// Starts false and changes only through Dirty or through derived code writing the field.
        /// </summary>
        protected bool isDirty;
        /// <summary>
        /// dialogParent and wizardParent only refer to the host; this control does not dispose
        /// them.
        /// </summary>
        protected RandomAccessDialog dialogParent;
		protected bool showButtonFinish = false;
		protected ClassicWizard wizardParent;

		/// <summary>
		/// Runs once before the type is first used and registers the two header properties with
		/// ControlLocalizer by type and name string, so renaming either property means changing its
		/// string here too.
		/// </summary>
		static RandomAccessOrWizardBasePage()
		{
			ControlLocalizer.AddLocalizablePropertyName(typeof(RandomAccessOrWizardBasePage), "HeaderTitle");
			ControlLocalizer.AddLocalizablePropertyName(typeof(RandomAccessOrWizardBasePage), "HeaderDescription");
		}

		private System.ComponentModel.IContainer components;	
		public RandomAccessOrWizardBasePage()
		{
			// InitializeComponent sets a white background first, and the theme colour set next
			// replaces it, so designer setup must come before the theme.
			InitializeComponent();

			this.BackColor = Enterprise.RandomAccessDialogPage.BackColor;
            // The font is built from the theme's font family at the default data point size,
            // passed through GetMagnifiedFont.
            this.Font = Enterprise.GetMagnifiedFont(Enterprise.FontFamily, Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
		}

        #region Custom Properties
        #region Base Page

        /// <summary>
        /// Each property below passes straight through to its protected field, with no validation
        /// or change notification; Category and Description only shape how the designer's property
        /// grid lists it.
        /// </summary>
        [Category("Dialog Page: Base Page")]
		[Description("Whether to show the header when this page is active.")]
		public virtual bool ShowHeader
		{
			get { return showHeader; }
			set { showHeader = value; }
		}

        [Category("Dialog Page: Base Page")]
		[Description("Whether to show this page or skip it.")]
		public virtual bool ShowPage
		{
			get { return showPage; }
			set { showPage = value; }
		}

        [Category("Dialog Page: Base Page")]
		[Description("If the header is visible, this text is displayed in the header as a page title.")]
		public virtual string HeaderTitle
		{
			get { return headerTitle; }
			set { headerTitle = value; }
		}

        [Category("Dialog Page: Base Page")]
        [Description("If the header is visible, this text is displayed in the header.")]
		public virtual string HeaderDescription
		{
			get { return headerDescription; }
			set { headerDescription = value; }
		}

		#endregion

		#region Random Access Dialog Page
        
        [Category("Dialog Page: Random Access Dialog")]
        [Description("Whether to enable this page for user input.")]
        public virtual bool PageEnabled
        {
            get { return enablePage; }
            set { enablePage = value; }
        }

        [Category("Dialog Page: Random Access Dialog")]
        [Description("This title is displayed in the page list at the left of the dialog.")]
        public virtual string PageTitle
        {
            get { return pageTitle; }
            set { pageTitle = value; }
        }

        [Category("Dialog Page: Random Access Dialog")]
        [Description("The RandomAccessDialog object which contains this RandomAccessOrWizardBasePage.")]
        public RandomAccessDialog DlgParent
        {
            get { return dialogParent; }
            set { dialogParent = value; }
        }

        /// <summary>
        /// Being internal keeps these indexes out of reach of code outside this assembly.
        /// </summary>
        [Category("Dialog Page: Random Access Dialog")]
        [Description("Index of this page in the dialog's page collection.  Intended for internal use only.")]
        internal int PageIndex
        {
            get { return pageIndex; }
            set { pageIndex = value; }
        }

        [Category("Dialog Page: Random Access Dialog")]
        [Description("Index of this page in the dialog's listview.  Intended for internal use only.")]
        internal int ListViewIndex
        {
            get { return listViewIndex; }
            set { listViewIndex = value; }
        }

        [Category("Dialog Page: Random Access Dialog")]
        [Description("Page Group. Dialog pages will be grouped by these values in the page listview of the parent RandomAccessDialog.")]
        public string PageGroup
        {
            get { return pageGroup; }
            set { pageGroup = value; }
        }

        [Category("Dialog Page: Random Access Dialog")]
        [Description("Determines whether to call the page's Validate method before advancing to another dialog page.")]
        public virtual bool ValidateOnPageExit
        {
            get { return validateOnPageExit; }
            set { validateOnPageExit = value; }
        }

        [Category("Dialog Page: Random Access Dialog")]
        [Description("Flag indicating whether the page contents have been modified.")]
        public bool Dirty
		{
			get { return isDirty; }
			set { isDirty = value;}
		}

        #endregion

        #region Classic Wizard

        [Category("Dialog Page: Classic Wizard")]
        [Description("Whether to enable the Back button when this page is active.")]
        public virtual bool EnableButtonBack
        {
            get { return enableButtonBack; }
            set { enableButtonBack = value; }
        }

        [Category("Dialog Page: Classic Wizard")]
        [Description("Whether to show the Next button when this page is active.")]
        public virtual bool ShowButtonNext
        {
            get { return showButtonNext; }
            set { showButtonNext = value; }
        }

        [Category("Dialog Page: Classic Wizard")]
        [Description("Whether to enable the Next button when this page is active.")]
        public virtual bool EnableButtonNext
        {
            get { return enableButtonNext; }
            set { enableButtonNext = value; }
        }

        [Category("Dialog Page: Classic Wizard")]
        [Description("Whether to the Finish button when this page is active.")]
        public virtual bool ShowButtonFinish
        {
            get
            {
                return showButtonFinish;
            }
            set
            {
                showButtonFinish = value;
            }
        }

        [Category("Dialog Page: Classic Wizard")]
        [Description("Whether to show the Cancel button when this page is active.")]
        public virtual bool ShowButtonCancel
        {
            get { return showButtonCancel; }
            set { showButtonCancel = value;}
        }

        [Category("Dialog Page: Classic Wizard")]
        [Description("ClassicWizard which contains this ClassicWizardPage")]
        public ClassicWizard WizParent
        {
            get { return wizardParent; }
            set { wizardParent = value; }
        }

        #endregion
        #endregion

        #region Overrides
        /// <summary>
        /// In the base, Activate does nothing, and each hook below does no work and returns true; a
        /// derived page overrides only the ones it needs.
        /// </summary>
        public virtual void Activate()
		{
			
		}
		
		public virtual bool Apply()
		{
			return true;
		}
		
		public virtual bool ValidatePage()
		{
			return true;
		}
		
		public virtual bool Cancel()
		{
			return true;
        }

		public virtual bool Back()
		{
			return true;
        }

		public virtual bool Next()
		{
			return true;
        }

		public virtual bool Finish()
        {
			return true;
        }
        #endregion

        #region Component Designer generated code

        #region Dispose
        /// <summary>
        /// components may be null, so it is checked first; base.Dispose runs whether disposing is
        /// true or false, so the control's own resources are released on both paths.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion // Dispose

        #region Initialize Control Layout
        /// <summary>
        /// SuspendLayout and ResumeLayout(false) batch these changes without forcing a layout pass.
        /// AutoScaleMode.None turns off automatic font or DPI scaling, although AutoScaleDimensions
        /// is still recorded.
        /// </summary>
        private void InitializeComponent()
		{
			this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
			this.Name = "RandomAccessOrWizardBasePage";
			this.ResumeLayout(false);

		} // InitializeComponent
        #endregion // Initialize Control Layout

        #endregion // Component Designer generated code

	} // RandomAccessOrWizardBasePage


	/// <summary>
	/// Base class for all the pages of the dialog.
	/// </summary>
	public class RandomAccessDialogPage : RandomAccessOrWizardBasePage
	{
		/// <summary>
		/// The base components field is private, so this class has its own, and each class's
		/// Dispose releases only its own container.
		/// </summary>
		private System.ComponentModel.IContainer components;

        #region Custom Properties
        
        #region Classic Wizard

        /// <summary>
        /// These overrides change no behaviour: they forward to the base property, and
        /// Browsable(false) hides the wizard settings from the property grid for dialog pages.
        /// </summary>
        [Category("Dialog Page: Classic Wizard")]
        [Browsable(false)]
        [Description("Whether to enable the Back button when this page is active.")]
        public override bool EnableButtonBack
        {
            get { return base.EnableButtonBack; }
            set { base.EnableButtonBack = value; }
        }

        [Category("Dialog Page: Classic Wizard")]
        [Browsable(false)]
        [Description("Whether to show the Next button when this page is active.")]
        public override bool ShowButtonNext
        {
            get { return base.ShowButtonNext; }
            set { base.ShowButtonNext = value; }
        }

        [Category("Dialog Page: Classic Wizard")]
        [Browsable(false)]
        [Description("Whether to enable the Next button when this page is active.")]
        public override bool EnableButtonNext
        {
            get { return base.EnableButtonNext; }
            set { base.EnableButtonNext = value; }
        }

        [Category("Dialog Page: Classic Wizard")]
        [Browsable(false)]
        [Description("Whether to the Finish button when this page is active.")]
        public override bool ShowButtonFinish
        {
            get { return base.ShowButtonFinish; }
            set { base.ShowButtonFinish = value; }
        }

        [Category("Dialog Page: Classic Wizard")]
        [Browsable(false)]
        [Description("Whether to show the Cancel button when this page is active.")]
        public override bool ShowButtonCancel
        {
            get { return base.ShowButtonCancel; }
            set { base.ShowButtonCancel = value; }
        }

        /// <summary>
        /// WizParent is not virtual in the base, so it is hidden with new rather than overridden; a
        /// caller holding a base-typed reference reaches the base property, which reads the same
        /// field.
        /// </summary>
        [Category("Dialog Page: Classic Wizard")]
        [Browsable(false)]
        [Description("ClassicWizard which contains this ClassicWizardPage")]
        public new ClassicWizard WizParent
        {
            get { return base.WizParent; }
            set { base.WizParent = value; }
        }

        #endregion // Classic Wizard
        #endregion // Custom Properties

        #region Overrides
        /// <summary>
        /// These overrides behave like the base versions; Back, Next and Finish are not overridden
        /// and keep the base behaviour of returning true.
        /// </summary>
        public override void Activate()
		{
			
        }

		public override bool Apply()
		{
			return true;
        }

		public override bool ValidatePage()
		{
			return true;
        }

		public override bool Cancel()
        {
			return true;
        }
        #endregion // Overrides

        #region Component Designer generated code

        #region Dispose
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes only this class's components; base.Dispose then handles the base class's
			// container and the control itself.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion // Dispose

        #region Initialize Control Layout
        /// <summary>
        /// This private method is separate from the base's private InitializeComponent, so both
        /// run: the base constructor calls its own before this constructor calls this one.
        /// AutoScroll with a 10 by 10 margin adds scroll bars when child controls extend past the
        /// visible area.
        /// </summary>
        private void InitializeComponent()
		{
			this.SuspendLayout();
			
			this.AutoScroll = true;
			this.AutoScrollMargin = new System.Drawing.Size(10, 10);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "RandomAccessDialogPage";
			this.Size = new System.Drawing.Size(294, 258);
			this.ResumeLayout(false);

		} // InitializeComponent
        #endregion // Initialize Control Layout

        #endregion // Component Designer generated code

        /// <summary>
        /// ": base()" runs the whole base constructor first, so the theme colour and font are set
        /// before this body runs.
        /// </summary>
        public RandomAccessDialogPage() : base()
        {
            
		    InitializeComponent();

   			// since these are all attributes for Wizards, forcibly disable
   			//   them from here, just to be safe...
			enableButtonBack = false;
            // Writing the fields directly means no property override in a further derived class
            // runs during construction; PageEnabled, ShowHeader and the other dialog settings keep
            // their base defaults.
            showButtonNext = false;
            showButtonFinish = false;
            showButtonCancel = false;
            enableButtonNext = false;
            // WizParent reads null after construction until something assigns it.
            wizardParent = null;
            // Trace of BackColor: the base constructor sets white and then the theme colour, this
            // class's InitializeComponent sets SystemColors.Window, and this line restores the
            // theme colour.
            this.BackColor = Enterprise.RandomAccessDialogPage.BackColor;
            this.Font = Enterprise.GetMagnifiedFont(Enterprise.FontFamily, Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
		}

	} // class RandomAccessDialogPage : RandomAccessOrWizardBasePage

} // namespace Alvovio.UI.Forms
