/*
 * A home page that shows four panes in a table: recovery-point schedule, storage history,
 * shortcuts and feedback. While disconnected it swaps in a reconnect pane instead. A connection
 * given to the page is handed on to each pane. Job and volume change notices refresh the schedule
 * and history panes. If the page is hidden when a notice arrives, the refresh waits and runs once
 * the page becomes visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;
using Alvovio.VPro.VProUI;
using Alvovio.Resources;
using Alvovio.VPro.VProConsole.Properties;

namespace Alvovio.VPro.VProConsole
{
	public class PageHome : PageBase
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel pnlTblLayout;
		private Alvovio.VPro.VProUI.PaneSchedule paneSchedule1;
		private PaneHistory paneHistory1;
		private PaneShortcuts paneShortcuts1;
		private PaneReconnect paneReconnect;
		private PaneFeedback paneFeedback;
		public Control m_Container;
		/// <summary>
		/// Set when a job or volume change arrives while the page is hidden, so the missed refresh
		/// runs on the next show.
		/// </summary>
		private bool m_bUpdatePieces;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The grid has two 50% columns and rows of 50/33/17%. The schedule spans both columns of
		/// row 0, history fills column 0 of rows 1–2, and shortcuts and feedback stack in column 1.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlTblLayout = new System.Windows.Forms.TableLayoutPanel();
			this.paneSchedule1 = new Alvovio.VPro.VProUI.PaneSchedule();
			this.paneHistory1 = new Alvovio.VPro.VProConsole.PaneHistory();
			this.paneShortcuts1 = new Alvovio.VPro.VProConsole.PaneShortcuts();
			this.paneFeedback = new Alvovio.VPro.VProConsole.PaneFeedback();
			this.pnlTblLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTblLayout
			// 
			this.pnlTblLayout.ColumnCount = 2;
			this.pnlTblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.pnlTblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.pnlTblLayout.Controls.Add(this.paneSchedule1, 0, 0);
			this.pnlTblLayout.Controls.Add(this.paneHistory1, 0, 1);
			this.pnlTblLayout.Controls.Add(this.paneShortcuts1, 1, 1);
			this.pnlTblLayout.Controls.Add(this.paneFeedback, 1, 2);
			this.pnlTblLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTblLayout.Location = new System.Drawing.Point( 0, 0 );
			this.pnlTblLayout.Name = "pnlTblLayout";
			this.pnlTblLayout.Padding = new System.Windows.Forms.Padding( 12 );
			this.pnlTblLayout.RowCount = 3;
			this.pnlTblLayout.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
			this.pnlTblLayout.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 33F ) );
			this.pnlTblLayout.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 17F ) );
			this.pnlTblLayout.Size = new System.Drawing.Size( 542, 400 );
			this.pnlTblLayout.TabIndex = 0;
			// 
			// paneSchedule1
			// 
			this.paneSchedule1.BackColor = System.Drawing.Color.White;
			this.pnlTblLayout.SetColumnSpan( this.paneSchedule1, 2 );
			this.paneSchedule1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneSchedule1.HeaderText = "Recovery Point Schedule";
			this.paneSchedule1.Location = new System.Drawing.Point( 15, 15 );
			this.paneSchedule1.Name = "paneSchedule1";
			this.paneSchedule1.Size = new System.Drawing.Size( 512, 182 );
			this.paneSchedule1.TabIndex = 0;
			// 
			// paneHistory1
			// 
			this.paneHistory1.BackColor = System.Drawing.Color.White;
			this.paneHistory1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneHistory1.HeaderText = "Recovery Point Storage";
			this.paneHistory1.Location = new System.Drawing.Point( 15, 203 );
			this.paneHistory1.Name = "paneHistory1";
			this.pnlTblLayout.SetRowSpan( this.paneHistory1, 2 );
			this.paneHistory1.Size = new System.Drawing.Size( 253, 182 );
			this.paneHistory1.TabIndex = 1;
			// 
			// paneShortcuts1
			// 
			this.paneShortcuts1.BackColor = System.Drawing.Color.White;
			this.paneShortcuts1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneShortcuts1.HeaderText = "HEADER_SHORTCUTS";
			this.paneShortcuts1.Location = new System.Drawing.Point( 274, 203 );
			this.paneShortcuts1.Name = "paneShortcuts1";
			this.paneShortcuts1.Size = new System.Drawing.Size( 253, 118 );
			this.paneShortcuts1.TabIndex = 2;
			// 
			// paneFeedback
			// 
			this.paneFeedback.BackColor = System.Drawing.Color.White;
			this.paneFeedback.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneFeedback.HeaderText = "HEADER_PRODUCT_FEEDBACK";
			this.paneFeedback.Location = new System.Drawing.Point( 274, 327 );
			this.paneFeedback.Name = "paneFeedback";
			this.paneFeedback.Size = new System.Drawing.Size( 253, 58 );
			this.paneFeedback.TabIndex = 2;
			// 
			// PageHome
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size( 542, 400 );
			this.Controls.Add( this.pnlTblLayout );
			this.Name = "PageHome";
			this.VisibleChanged += new System.EventHandler( this.PageHome_VisibleChanged );
			this.Load += new System.EventHandler( this.PageHome_Load );
			this.pnlTblLayout.ResumeLayout( false );
			this.ResumeLayout( false );
		}


		public PageHome( Control container, VProConnection vProConn )
			: base( container, vProConn )
		{
			m_Container = container;

			InitializeComponent();

			Text = StringTable.GetString( "TITLE_PAGEHOME" );

			// The reconnect pane is only created here; it joins the page's controls when
			// SetDisconnected runs.
			paneReconnect = new PaneReconnect( this );

			paneSchedule1.HeaderText = StringTable.GetString( "HOME_PAGE_SCHEDULE_HDR" );
			paneHistory1.HeaderText = StringTable.GetString( "HOME_PAGE_STORAGE_HDR" );
		}


		/// <summary>
		/// Replaces the whole table with the reconnect pane and turns off the shortcut and feedback
		/// actions; SetConnected reverses both steps.
		/// </summary>
		public void SetDisconnected( string sComputerName )
		{
			paneReconnect.BackColor = Color.White;
			paneReconnect.Dock = DockStyle.Fill;
			paneReconnect.Location = new System.Drawing.Point( 3, 173 );
			paneReconnect.Name = "paneReconnect";
			paneReconnect.Size = new System.Drawing.Size( 253, 165 );
			paneReconnect.TabIndex = 1;

			paneReconnect.SetComputerName( sComputerName );

			Controls.Remove( pnlTblLayout );
			Controls.Add( paneReconnect );

			paneShortcuts1.SetConnected( false );
			paneFeedback.SetConnected( false );
		}


		public void SetConnected()
		{
			Controls.Remove( paneReconnect );
			Controls.Add( pnlTblLayout );

			paneShortcuts1.SetConnected( true );
			paneFeedback.SetConnected( true );
		}


		private void PageHome_Load( object sender, EventArgs e )
		{
		}


		/// <summary>
		/// These handlers let other parts of the console start a shortcut action, but only when
		/// ValidateConnection returns true; the null arguments are not read by the shortcut pane.
		/// </summary>
		public void m_llBackupMyComputerNow_Click( object sender, EventArgs e )
		{
			if( ValidateConnection() )
			{
				paneShortcuts1.RunBackup_LinkClicked( null, null );
			}
		}


		public void m_llRecoveryMyComputer_Click( object sender, EventArgs e )
		{
			if( ValidateConnection() )
			{
				paneShortcuts1.RecoverDrives_LinkClicked( null, null );
			}
		}


		public void m_llRecoverMyFiles_Click( object sender, EventArgs e )
		{
			if( ValidateConnection() )
			{
				paneShortcuts1.RecoverFiles_LinkClicked( null, null );
			}
		}


		public override VProConnection Connection
		{
			set
			{
				base.Connection = value;

				// Schedule and history only receive non-null connections, so after a null they
				// keep the previous one. Shortcuts and feedback always get the new value, and a
				// null disables the shortcut links.
				if( Connection != null )
				{
					paneSchedule1.Connection = Connection;
					paneHistory1.Connection = Connection;
				}

				paneShortcuts1.Connection = Connection;
				paneFeedback.Connection = Connection;
			}
		}


		public string SetDisconnectedComputerName
		{
			set
			{
				if( paneReconnect != null )
					paneReconnect.SetComputerName( value );
			}
		}


		public override void JobsChanged()
		{
			UpdatePagePieces();
		}


		public override void VolumesChanged()
		{
			UpdatePagePieces();
		}


		private void PageHome_VisibleChanged( object sender, EventArgs e )
		{
			if( Visible && m_bUpdatePieces )
			{
				m_bUpdatePieces = false;
				UpdatePagePieces();
			}
		}


		/// <summary>
		/// Hidden pages only set the flag. For example, three change notices while hidden set it
		/// three times and cause one refresh when the page is next shown.
		/// </summary>
		private void UpdatePagePieces()
		{
			if( Visible )
			{
				paneSchedule1.UpdateStatusIcon();
				paneHistory1.UpdateHistory();
			}
			else
			{
				m_bUpdatePieces = true;
			}
		}
	}
}
