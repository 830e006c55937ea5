/*
 * Shows the progress of an operation made of a list of tasks. Either a top bar shows overall
 * progress and a bottom bar shows the current task, or only the bottom bar shows overall progress.
 * PerformStep and the TaskValue, DoShow and Completed setters only change fields, under
 * progressLock, and raise change flags. A 50 ms UI timer reads those flags, shows the form once,
 * copies values into the bars and labels, and closes the form when Completed is set after it has
 * been shown. Cancel and pause clicks are passed on to the CancelClick and PauseClick delegates.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace UI.Forms
{
	internal class ProgressBox : BaseDialog
	{
		internal delegate void CancelClickEventHandler(object sender, System.EventArgs e);
		/// <summary>
		/// Invoked by the cancel button's click handler; when null, a click does nothing beyond the
		/// button's DialogResult.
		/// </summary>
		internal CancelClickEventHandler CancelClick;
		
		internal delegate void PauseClickEventHandler(object sender, System.EventArgs e);
		internal PauseClickEventHandler PauseClick;
		
		/// <summary>
		/// Guards the counters, the task index and the change flags shared by the update methods
		/// and the timer tick.
		/// </summary>
		private object progressLock = new object();
		private int nonContentAreaWidth;
		
		/// <summary>
		/// The overall range is counted in task steps: the minimum is 0 and the maximum is the sum
		/// of every task's step count.
		/// </summary>
		private int operationStep;
		private int operationValue;
		private int operationMax;
		private int operationMin;
	
		/// <summary>
		/// Can reach tasks.Count once the last task finishes, so every index into tasks first
		/// checks it against Count.
		/// </summary>
		private int currentTaskIndex;
		/// <summary>
		/// This flag and operationValueChanged are set by the update methods and cleared by the
		/// timer tick once the controls are refreshed.
		/// </summary>
		private bool currentTaskChanged;
		
		private bool showTaskProgress;
		private bool showStepXofY;
		private bool operationValueChanged;

		/// <summary>
		/// show is requested through DoShow, shown records that the timer has displayed the form,
		/// and completed lets the timer close it.
		/// </summary>
		private bool show;
		private bool shown;
		private bool completed;
				
		private System.Collections.ArrayList tasks;
		private ProgressDialog.ProgressControlStyle operationProgressStyle;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelOperation;
		private System.Windows.Forms.ProgressBar progressBarTop;
		private System.Windows.Forms.Label labelStep;
		private System.Windows.Forms.Label labelTask;
		private UI.Controls.PelvetroButton buttonPause;
		private UI.Controls.PelvetroButton buttonCancel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMaster;
		private System.Windows.Forms.ProgressBar progressBarBottom;
		private System.Windows.Forms.Timer timer;
	
		internal ProgressBox( string progressDescription, ProgressDialog.ProgressControlStyle progressControlStyle, System.Collections.ArrayList taskList, 
			bool showTaskProgressBar, bool showTaskStepXofY, bool showPauseButton, bool showCancelButton )
		{		
			InitializeComponent();
	
			this.CancelClick = null;
			this.PauseClick = null;

			this.show		= false;
			this.shown		= false;
			this.completed	= false;	

			this.labelOperation.Text	= progressDescription;
			this.operationProgressStyle		= progressControlStyle;
			
			this.tasks				= taskList;
			this.showTaskProgress	= showTaskProgressBar;
			this.showStepXofY		= showTaskStepXofY;
			this.buttonPause.Visible = showPauseButton;
			this.buttonCancel.Visible = showCancelButton;

			this.currentTaskIndex	= 0;
			this.currentTaskChanged	= false;						
			
			this.operationStep		= 1;
			this.operationMin		= 0;
			this.operationMax		= 0;
			this.operationValue		= 0;
			this.operationValueChanged = false;
			
			// The step count is rounded: a task from 0 to 10 with Step 4 gives 2.5, which
			// Math.Round rounds to even, so it adds 2.
			foreach ( ProgressDialog.Task t in taskList )
				this.operationMax += (int)Math.Round( (float)(t.Maximum - t.Minimum) / (float)t.Step );				
										
			// Every control update happens on this timer's ticks, not in the calls that change the
			// values.
			this.timer.Interval = 50;
			this.timer.Start();
			
			// let's not localize the cancel and pause buttons, since we're doing it via code in this form
			this.ExcludeControlFromLocalization( this.buttonPause );
			this.ExcludeControlFromLocalization( this.buttonCancel );
		}

		/// <summary>
		/// Button texts come from the string table; OnButtonPause_Click compares against the same
		/// pause string to decide which text to show next.
		/// </summary>
		public override void LocalizeText()
		{
			buttonCancel.Text = Resources.StringTable.GetString( "PROGRESSBOX_CANCEL_BUTTON" );
			buttonPause.Text = Resources.StringTable.GetString( "PROGRESSBOX_PAUSE_BUTTON" );

			UI.Controls.ButtonAligner aligner = new UI.Controls.ButtonAligner();
			aligner.AddControl( buttonCancel );
			aligner.AddControl( buttonPause );
			aligner.Layout();
		}

		private void OnProgressBox_Load( object sender, EventArgs e )
		{
			this.labelStep.Visible			= this.showStepXofY;
			this.progressBarTop.Visible			= this.showTaskProgress;

			this.labelOperation.Font		= Themes.Enterprise.ProgressDialog.OperationFont;
			this.labelTask.Font				= Themes.Enterprise.ProgressDialog.TaskFont;
			this.labelStep.Font				= Themes.Enterprise.ProgressDialog.TaskFont;
			
			this.nonContentAreaWidth		= (this.Size.Width - this.ContentArea.Width);    

		
			// Reading tasks[0] here means at least one task is needed when the task bar is shown.
			if ( showTaskProgress )
			{
				progressBarTop.Minimum		= operationMin;
				progressBarTop.Maximum		= operationMax;
				progressBarTop.Step			= operationStep;
				progressBarTop.Value		= operationValue;
			
				progressBarBottom.Minimum		= ((ProgressDialog.Task)tasks[currentTaskIndex]).Minimum;
				progressBarBottom.Maximum		= ((ProgressDialog.Task)tasks[currentTaskIndex]).Maximum;
				progressBarBottom.Step			= ((ProgressDialog.Task)tasks[currentTaskIndex]).Step;
				progressBarBottom.Value			= ((ProgressDialog.Task)tasks[currentTaskIndex]).Value;

				if ( ((ProgressDialog.Task)tasks[currentTaskIndex]).Style == ProgressDialog.ProgressControlStyle.Indeterminate )
					progressBarBottom.Style		= ProgressBarStyle.Marquee;
				else
					progressBarBottom.Style		= ProgressBarStyle.Blocks;
			}
			else 
			{
				progressBarBottom.Minimum		= operationMin;
				progressBarBottom.Maximum		= operationMax;
				progressBarBottom.Step			= operationStep;
				progressBarBottom.Value			= operationValue;
			}
		
			
			// Column 0 is measured before SetTaskText replaces the "Step X of Y" text. If
			// labelStep's preferred width were 78, then 465 − 6 − 78 − 6 − 0 = 375, which leaves
			// 465 − 6 − 375 = 84 for column 1.
			this.tableLayoutPanelMaster.ColumnStyles[0].Width = 
				this.tableLayoutPanelMaster.Width - this.tableLayoutPanelMaster.Padding.Horizontal - 
				this.labelStep.PreferredWidth - this.labelStep.Margin.Horizontal - this.labelStep.Padding.Horizontal;	

			this.tableLayoutPanelMaster.ColumnStyles[1].Width = 
				this.tableLayoutPanelMaster.Width - this.tableLayoutPanelMaster.Padding.Horizontal - this.tableLayoutPanelMaster.ColumnStyles[0].Width;	


			// SetTaskText also recomputes the form height, so it runs after the column widths are
			// set.
			if ( showStepXofY )
				SetTaskText();
			else this.labelStep.Text		= "";
			
			// Marquee goes on whichever bar shows overall progress; the timer then leaves that
			// bar's Value untouched.
			if ( operationProgressStyle == ProgressDialog.ProgressControlStyle.Indeterminate )
			{
				if ( this.showTaskProgress )
					this.progressBarTop.Style	= ProgressBarStyle.Marquee;
				else 
					this.progressBarBottom.Style	= ProgressBarStyle.Marquee;				
			}
		}

		private void OnButtonCancel_Click( object sender, EventArgs e )
		{
			if ( CancelClick != null )
				CancelClick( sender, e );
		}

		private void OnButtonPause_Click( object sender, EventArgs e )
		{
			// Both texts alternate on each click, but PauseClick fires every time, so the
			// subscriber must track the paused state itself.
			if ( this.buttonPause.Text.Equals( Resources.StringTable.GetString( "PROGRESSBOX_PAUSE_BUTTON" ) ) )
				this.buttonPause.Text = Resources.StringTable.GetString( "PROGRESSBOX_CONTINUE_BUTTON" );
			else 
				this.buttonPause.Text = Resources.StringTable.GetString( "PROGRESSBOX_PAUSE_BUTTON" );

			if ( PauseClick != null )
				PauseClick( sender, e );		
		}

		private void OnTimer_Tick( object sender, EventArgs e )
	    {																
		    // The timer is disabled during the tick and re-enabled in finally, except after Close,
		    // where re-enabling would restart the stopped timer.
		    bool closed = false;
		    try
			{
		    this.timer.Enabled	= false;
		   
		    if ( !shown && show )
		    {
			    shown = true;
			    this.Show();
		    }
		    
		    // The bottom bar is first filled to the finished task's Maximum, then loaded with the
		    // next task's range. After the last task it stays full.
		    if ( currentTaskChanged )
		    {
			    lock ( progressLock )
			    {
				    if ( this.showTaskProgress )
					    this.progressBarBottom.Value		= this.progressBarBottom.Maximum;
			    
				    currentTaskChanged	= false;						
					
				    if ( this.showTaskProgress && currentTaskIndex < tasks.Count )
				    {					
					    progressBarBottom.Minimum		= ((ProgressDialog.Task)tasks[currentTaskIndex]).Minimum;
					    progressBarBottom.Maximum		= ((ProgressDialog.Task)tasks[currentTaskIndex]).Maximum;
					    progressBarBottom.Step			= ((ProgressDialog.Task)tasks[currentTaskIndex]).Step;
					    progressBarBottom.Value			= ((ProgressDialog.Task)tasks[currentTaskIndex]).Value;

					    if ( ((ProgressDialog.Task)tasks[currentTaskIndex]).Style == ProgressDialog.ProgressControlStyle.Indeterminate )
						    progressBarBottom.Style		= ProgressBarStyle.Marquee;
					    else
						    progressBarBottom.Style		= ProgressBarStyle.Blocks;
				    }
			    }
		    }
		    			    
		    // The overall value is pushed to whichever bar shows it, and in task mode the current
		    // task's value as well.
		    if ( operationValueChanged )
		    {
			    lock ( progressLock )
			    {
				    operationValueChanged = false;
				   									
				    if ( this.showTaskProgress )
				    {
						if ( this.progressBarTop.Style != ProgressBarStyle.Marquee )
							this.progressBarTop.Value		= operationValue;

					    if ( currentTaskIndex < tasks.Count )
					    {
						    progressBarBottom.Value			= ((ProgressDialog.Task)tasks[currentTaskIndex]).Value;
					    }
				    }
				    else
				    {
						if ( this.progressBarBottom.Style != ProgressBarStyle.Marquee )
							this.progressBarBottom.Value		= operationValue;
					}

				    SetTaskText();
			    }
			    this.timer.Enabled	= true;

				
		    }

			// Closing waits until the form has been shown. A Completed set before DoShow keeps the
			// timer ticking, and the form then opens and closes on the same tick.
			if ( completed && this.shown )
			{
				closed = true;
				this.Close();
				this.timer.Stop();			
			}
			}
			finally
			{
		    if ( !closed )
			    this.timer.Enabled	= true;
			}
		}		
		
		#region Internals
		
		/// <summary>
		/// Adds one overall step and one task step. The task moves to the next one only when its
		/// Value equals its Maximum exactly.
		/// </summary>
		internal void PerformStep()
		{
			lock ( progressLock )
			{			
				// The Value setter takes progressLock again, which C# lock allows on the same
				// thread.
				this.Value++;
				if ( currentTaskIndex < tasks.Count  )
				{							
					((ProgressDialog.Task)tasks[currentTaskIndex]).PerformStep();
					if ( ((ProgressDialog.Task)tasks[currentTaskIndex]).Value == ((ProgressDialog.Task)tasks[currentTaskIndex]).Maximum )
					{					
						currentTaskIndex++;
						currentTaskChanged	= true;
					}
				}									
			}
		}

		/// <summary>
		/// The change flag is raised only when the value really changes, so repeated equal values
		/// cause no refresh.
		/// </summary>
		private int Value
		{
			get { return operationValue; }
			set
			{
				if ( operationValue != value )
				{
					lock ( progressLock )
					{
						operationValue			= value;
						operationValueChanged	= true;
					}
				}
			}
		}
		
		/// <summary>
		/// Once all tasks are done the getter returns the last task's value; with an empty list
		/// tasks[-1] throws ArgumentOutOfRangeException.
		/// </summary>
		internal int TaskValue
		{
			get 
			{ 
				if ( currentTaskIndex < tasks.Count )			
					return ((ProgressDialog.Task)tasks[currentTaskIndex]).Value;			
				else return ((ProgressDialog.Task)tasks[tasks.Count - 1]).Value;
			}

			// The value is clamped to the current task's range. The overall value is the step
			// count of each finished task plus the steps done in this task. After all tasks
			// finish, setting it does nothing.
			set
			{ 
				if ( currentTaskIndex < tasks.Count  )
				{
					lock ( progressLock )
					{
						int taskValue	= value;

						if ( taskValue > ((ProgressDialog.Task)tasks[currentTaskIndex]).Maximum )
							taskValue = ((ProgressDialog.Task)tasks[currentTaskIndex]).Maximum;
						else if ( taskValue < ((ProgressDialog.Task)tasks[currentTaskIndex]).Minimum )
							taskValue = ((ProgressDialog.Task)tasks[currentTaskIndex]).Minimum;
					
						int operationBaseValue = 0;
						for ( int i=0; i < currentTaskIndex ; i++ )
							operationBaseValue  += 
								(((ProgressDialog.Task)tasks[i]).Maximum - ((ProgressDialog.Task)tasks[i]).Minimum) / 
									((ProgressDialog.Task)tasks[i]).Step;
							
						// The division is done in int before the cast, so it already truncates.
						// Example: a first task from 0 to 10 with Step 2 gives 5, and a value of 7
						// in a second task with Step 3 gives 7 / 3 = 2, so the overall value is 7.
						operationBaseValue += (int)Math.Truncate((float)((taskValue - 
							((ProgressDialog.Task)tasks[currentTaskIndex]).Minimum) / 
								((ProgressDialog.Task)tasks[currentTaskIndex]).Step));

						Value = operationBaseValue;
						((ProgressDialog.Task)tasks[currentTaskIndex]).Value = taskValue;

						if ( ((ProgressDialog.Task)tasks[currentTaskIndex]).Value == ((ProgressDialog.Task)tasks[currentTaskIndex]).Maximum )
						{
							currentTaskIndex++;						
							currentTaskChanged	= true;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Setting this only marks the request; the form appears on the next timer tick.
		/// </summary>
		internal bool DoShow
		{
			get { return show; }
			set { show = value; }
		}
		
		internal bool Completed
		{
			get { return completed; }
			set { completed = value; }
		}

		/// <summary>
		/// Sets the step and description labels and resizes the form to the title bar and borders,
		/// the button bar and each visible row. MinimumSize and MaximumSize keep the height between
		/// 100 and 500.
		/// </summary>
		private void SetTaskText()
		{			
			if ( currentTaskIndex < tasks.Count )
			{
				this.SuspendLayout();
				
				// The index is zero-based, so one is added to show "step 1 of n" for the first
				// task.
				labelStep.Text = Resources.StringTable.Format( "PROGRESSBOX_STEP", currentTaskIndex + 1, this.tasks.Count );
				labelTask.Text = ((ProgressDialog.Task)tasks[currentTaskIndex]).Description;

				int newHeight = this.Height - this.ClientRectangle.Height;
				
				newHeight += this.BaseButtonBar.Height;
				newHeight += this.labelOperation.Height + this.labelOperation.Margin.Vertical + this.labelOperation.Padding.Vertical;

				if ( showTaskProgress )
					newHeight += this.progressBarTop.Height + this.progressBarTop.Margin.Vertical;

				// The step label shares a row with the task label, so its height counts only when
				// the task label has no height.
				if ( this.labelTask.Height > 0 )
					newHeight += this.labelTask.Height + this.labelTask.Margin.Vertical + this.labelTask.Padding.Vertical;
				else
					if ( this.showStepXofY )
						newHeight += this.labelStep.Height + this.labelStep.Margin.Vertical + this.labelStep.Padding.Vertical;
					
				newHeight += this.progressBarBottom.Height + this.progressBarBottom.Margin.Vertical;

				newHeight += this.tableLayoutPanelMaster.Margin.Vertical + this.tableLayoutPanelMaster.Padding.Vertical;
				
				// Height is assigned only when it differs, so an unchanged value causes no extra
				// layout.
				if ( this.Height != newHeight )
					this.Height = newHeight;
					
				this.ResumeLayout();			
			}
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
				components.Dispose();

			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout: a 2-column, 4-row table in which the task and step labels share row 2
		/// and both bars span both columns. Load and SetTaskText later change the column widths and
		/// the form height.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelOperation = new System.Windows.Forms.Label();
			this.progressBarTop = new System.Windows.Forms.ProgressBar();
			this.labelTask = new System.Windows.Forms.Label();
			this.labelStep = new System.Windows.Forms.Label();
			this.buttonCancel = new UI.Controls.PelvetroButton();
			this.buttonPause = new UI.Controls.PelvetroButton();
			this.tableLayoutPanelMaster = new System.Windows.Forms.TableLayoutPanel();
			this.progressBarBottom = new System.Windows.Forms.ProgressBar();
			this.timer = new System.Windows.Forms.Timer( this.components );
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.tableLayoutPanelMaster.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add( this.buttonPause );
			this.BaseButtonBar.Controls.Add( this.buttonCancel );
			this.BaseButtonBar.Location = new System.Drawing.Point( 0, 114 );
			this.BaseButtonBar.Size = new System.Drawing.Size( 465, 27 );
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add( this.tableLayoutPanelMaster );
			this.ContentArea.Size = new System.Drawing.Size( 465, 114 );
			// 
			// labelOperation
			// 
			this.labelOperation.AutoSize = true;
			this.tableLayoutPanelMaster.SetColumnSpan( this.labelOperation, 2 );
			this.labelOperation.Font = new System.Drawing.Font( "Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.labelOperation.Location = new System.Drawing.Point( 6, 6 );
			this.labelOperation.Margin = new System.Windows.Forms.Padding( 3 );
			this.labelOperation.Name = "labelOperation";
			this.labelOperation.Size = new System.Drawing.Size( 218, 16 );
			this.labelOperation.TabIndex = 0;
			this.labelOperation.Text = "Overall Operation Description";
			// 
			// progressBarTop
			// 
			this.progressBarTop.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right );
			this.progressBarTop.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tableLayoutPanelMaster.SetColumnSpan( this.progressBarTop, 2 );
			this.progressBarTop.Location = new System.Drawing.Point( 6, 28 );
			this.progressBarTop.Name = "progressBarTop";
			this.progressBarTop.Size = new System.Drawing.Size( 453, 20 );
			this.progressBarTop.TabIndex = 1;
			this.progressBarTop.Value = 100;
			this.progressBarTop.Visible = false;
			// 
			// labelTask
			// 
			this.labelTask.AutoSize = true;
			this.labelTask.Font = new System.Drawing.Font( "Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.labelTask.Location = new System.Drawing.Point( 6, 54 );
			this.labelTask.Margin = new System.Windows.Forms.Padding( 3 );
			this.labelTask.Name = "labelTask";
			this.labelTask.Size = new System.Drawing.Size( 177, 16 );
			this.labelTask.TabIndex = 2;
			this.labelTask.Text = "Individual Task Description";
			// 
			// labelStep
			// 
			this.labelStep.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right );
			this.labelStep.AutoSize = true;
			this.labelStep.Font = new System.Drawing.Font( "Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.labelStep.Location = new System.Drawing.Point( 381, 54 );
			this.labelStep.Margin = new System.Windows.Forms.Padding( 3 );
			this.labelStep.Name = "labelStep";
			this.labelStep.Size = new System.Drawing.Size( 78, 16 );
			this.labelStep.TabIndex = 3;
			this.labelStep.Text = "Step X of Y";
			// 
			// buttonCancel
			// 
			this.BaseButtonBar.SetAutoResize508Button( this.buttonCancel, true );
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = new System.Drawing.Font( "Arial", 8.25F );
			this.buttonCancel.Location = new System.Drawing.Point( 293, 2 );
			this.buttonCancel.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size( 80, 24 );
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler( this.OnButtonCancel_Click );
			// 
			// buttonPause
			// 
			this.BaseButtonBar.SetAutoResize508Button( this.buttonPause, true );
			this.buttonPause.AutoSize = true;
			this.buttonPause.Font = new System.Drawing.Font( "Arial", 8.25F );
			this.buttonPause.Location = new System.Drawing.Point( 379, 2 );
			this.buttonPause.Margin = new System.Windows.Forms.Padding( 3, 2, 6, 2 );
			this.buttonPause.Name = "buttonPause";
			this.buttonPause.Size = new System.Drawing.Size( 80, 24 );
			this.buttonPause.TabIndex = 2;
			this.buttonPause.Text = "Pause";
			this.buttonPause.UseVisualStyleBackColor = false;
			this.buttonPause.Click += new System.EventHandler( this.OnButtonPause_Click );
			// 
			// tableLayoutPanelMaster
			// 
			this.tableLayoutPanelMaster.ColumnCount = 2;
			this.tableLayoutPanelMaster.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 370F ) );
			this.tableLayoutPanelMaster.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 89F ) );
			this.tableLayoutPanelMaster.Controls.Add( this.labelOperation, 0, 0 );
			this.tableLayoutPanelMaster.Controls.Add( this.progressBarTop, 0, 1 );
			this.tableLayoutPanelMaster.Controls.Add( this.labelStep, 1, 2 );
			this.tableLayoutPanelMaster.Controls.Add( this.labelTask, 0, 2 );
			this.tableLayoutPanelMaster.Controls.Add( this.progressBarBottom, 0, 3 );
			this.tableLayoutPanelMaster.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMaster.Location = new System.Drawing.Point( 0, 0 );
			this.tableLayoutPanelMaster.Name = "tableLayoutPanelMaster";
			this.tableLayoutPanelMaster.Padding = new System.Windows.Forms.Padding( 3 );
			this.tableLayoutPanelMaster.RowCount = 4;
			this.tableLayoutPanelMaster.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.tableLayoutPanelMaster.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.tableLayoutPanelMaster.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.tableLayoutPanelMaster.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.tableLayoutPanelMaster.Size = new System.Drawing.Size( 465, 114 );
			this.tableLayoutPanelMaster.TabIndex = 5;
			// 
			// progressBarBottom
			// 
			this.progressBarBottom.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right );
			this.progressBarBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tableLayoutPanelMaster.SetColumnSpan( this.progressBarBottom, 2 );
			this.progressBarBottom.Location = new System.Drawing.Point( 6, 76 );
			this.progressBarBottom.Name = "progressBarBottom";
			this.progressBarBottom.Size = new System.Drawing.Size( 453, 20 );
			this.progressBarBottom.TabIndex = 4;
			this.progressBarBottom.Value = 50;
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler( this.OnTimer_Tick );
			// 
			// ProgressBox
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size( 465, 141 );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size( 471, 500 );
			this.MinimumSize = new System.Drawing.Size( 471, 100 );
			this.Name = "ProgressBox";
			this.Text = "Progress...";
			this.Load += new System.EventHandler( this.OnProgressBox_Load );
			this.BaseButtonBar.ResumeLayout( false );
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout( false );
			this.tableLayoutPanelMaster.ResumeLayout( false );
			this.tableLayoutPanelMaster.PerformLayout();
			this.ResumeLayout( false );
		}

	}
}
