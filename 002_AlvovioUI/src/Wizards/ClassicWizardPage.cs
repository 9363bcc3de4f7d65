/*
 * A wizard page built on RandomAccessOrWizardBasePage, whose page properties all pass straight
 * through to the base class and are hidden from the designer's property grid. The constructor runs
 * designer setup, resets the inherited page state and then applies the theme's wizard back color.
 * Back, Next and Finish each return true unconditionally, so this page does no checks of its own
 * when asked to navigate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Alvovio.UI;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;

namespace Alvovio.UI.Wizards
{
	/// <summary>
	/// Summary description for ClassicWizardPage.
	/// </summary>
	public class ClassicWizardPage :  RandomAccessOrWizardBasePage 
	{
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose ( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Windows.Forms Designer Region

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "ClassicWizardPage";
			this.Size = new System.Drawing.Size(294, 258);
		}

		#endregion

		/// <summary>
		/// InitializeComponent must run first: it sets BackColor to the system Window color, and
		/// the last line then replaces that with the theme color. The field assignments between
		/// them start every page clean, disabled, untitled, ungrouped and without exit validation.
		/// </summary>
		public ClassicWizardPage():base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Defining all the other properties to match to Alvovio Standard
			isDirty = false;
			dialogParent = null;
			enablePage = false;
			pageTitle = string.Empty;
			pageGroup = string.Empty;
			validateOnPageExit = false;
			this.BackColor = Enterprise.Wizards.BackColor;
		}


		#region Properties

		/// <summary>
		/// Overrides only forward to the base, so the base class keeps the value; Browsable(false)
		/// keeps it out of the property grid.
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("Whether to enable this page for user input."),
		Browsable(false)]
		public override bool PageEnabled
		{
			get { return base.PageEnabled; }
			set { base.PageEnabled = value; }
		}

		[Category("Dialog Page: Random Access Dialog"),
		Description("This title is displayed in the page list at the " +
		"left of the dialog."),
		Browsable(false)]
		public override string PageTitle
		{
			get { return base.PageTitle; }
			set { base.PageTitle = value; }
		}

		/// <summary>
		/// Declared without override, so it hides the base member; code that holds the page as the
		/// base type uses the base member directly, which stores the same value.
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("The RandomAccessDialog object which contains this " +
		"RandomAccessOrWizardBasePage."),
		Browsable(false)]
		public RandomAccessDialog DlgParent
		{
			get { return base.DlgParent; }
			set { base.DlgParent = value; }
		}

		/// <summary>
		/// Also hides rather than overrides the base member, so it reaches the same stored group
		/// either way.
		/// </summary>
		[Category("Dialog Page: Random Access Dialog"),
		Description("Page Group. Dialog pages will be grouped by these " +
		"values in the page listview of the parent RandomAccessDialog."),
		Browsable(false)]
		public string PageGroup
		{
			get { return base.PageGroup; }
			set { base.PageGroup = value; }
		}

		[Category("Dialog Page: Random Access Dialog")]
		[Description("Determines whether to call the page's Validate " +
		"method before advancing to another dialog page."),
		Browsable(false)]
		public override bool ValidateOnPageExit
		{
			get { return base.ValidateOnPageExit; }
			set { base.ValidateOnPageExit = value; }
		}

		/// <summary>
		/// Hides the base member, as PageGroup does; the flag itself lives in the base.
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("Flag indicating whether the page contents have been modified.")]
		[Browsable(false)]
		public bool Dirty
		{
			get { return base.Dirty; }
			set { base.Dirty = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns true without looking at the page's content, as Next and Finish do.
		/// </summary>
		public override bool Back()
		{
			return true;
		}

		public override bool Next()
		{
			return true;
		}

		public override bool Finish()
		{
			return true;
		}

		#endregion
	}
} // end of namespace
