/********************************************************************************
// COMPONENT: DataGridView.cs
//
// DESCRIPTION: This class extends the standard System.Windows.Forms.DataGridView style
// and implement all the basic GUI requirement for all Alvovio products.
*****/

using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using Alvovio.UI.Themes;

namespace Alvovio.UI.Controls
{
	public class DataGridView : System.Windows.Forms.DataGridView
	{
		#region Windows Forms Designer generated code
		//This color is used for the alternating rows in the datagrid view
		private DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
		private System.ComponentModel.IContainer components;

		public DataGridView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Defining all the other properties to match to Alvovio Standard
			SetInitialProperties();
		}

		/// <summary>
		/// The grid adds itself to the container first, so the container disposes it along with its
		/// other components. A null container throws before any setup runs.
		/// </summary>
		public DataGridView(IContainer container)
		{
			//IContainer
			container.Add(this);
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//Defining all the other properties to match to Alvovio Standard
			SetInitialProperties();
		}

		/// <summary>
		/// Sets the initial properties of the Datagrid.  The purpose of this method is
		/// to make life easier for the user.  Instead of having to set a bunch of things
		/// just to get something (hopefully) usable, we took all the common stuff and
		/// did it in here to cut down on the amount of work people have to do.
		/// </summary>
		private void SetInitialProperties()
		{
            // If themes are turned off then we don't do anything here
            // It will use all of the default stuff set through the designer
            if (Enterprise.UseSystemColors == false)
            {
                // Note that the rest of them are set through the designer
                this.BackgroundColor = Enterprise.DataGridView.BackgroundColor;
            }

            // If themes are turned off then we don't do anything here
            // It will use all of the default stuff set through the designer
            if (Enterprise.UseSystemColors == false)
            {
                // Only applied when themes are on; with system colours the alternating rows keep
                // whatever the designer set, and the style object is never assigned.
                dataGridViewCellStyle.BackColor = Enterprise.DataGridView.AlternatingBackColor;

                // Alternating rows format values with the current culture, so numbers and dates in
                // those rows look the same as in other rows, which use the default style.
                dataGridViewCellStyle.FormatProvider = CultureInfo.CurrentCulture;
                this.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            }

			// Grid specific settings

			// make sure the vertical lines are visible, but not the horizontal ones.
			// This style looks much nicer than having all borders hidden or turned 
			// on.
			CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;

			//Hide the row header
			this.RowHeadersVisible = false;

			//make sure the user can't create any new rows in the grid directly
			this.AllowUserToAddRows = false;
			
			//make sure the user can't delete rows from the grid directly
			this.AllowUserToDeleteRows = false;

			//Selection mode
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;

		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the managed container is released on an explicit dispose; the base class is
			// always called so the grid's own handles are freed on both paths.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
