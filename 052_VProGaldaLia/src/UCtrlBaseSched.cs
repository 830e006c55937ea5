using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Base class for all user controls that implement a specific schedule.
	/// </summary>
	public class UCtrlBaseSched : UserControl
	{
        /// <summary>
        /// Raised with this control as sender and empty arguments, whichever child control changed,
        /// so handlers cannot tell which field moved.
        /// </summary>
        public event System.EventHandler ControlValueChanged; 

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public UCtrlBaseSched()
		{
		}


        /// <summary>
        /// Use this function to fire this event when a control is changed on your
        /// custom schedule control.
        /// </summary>
        /// <param name="sender">Control changed</param>
        /// <param name="e">Usually a NULL</param>
        public virtual void OnChanged(Object sender, EventArgs e)
        {
            // With no subscribers the delegate is null, and invoking it would throw.
            if (ControlValueChanged != null)
            {
                ControlValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Override this method only if you have created a custom class derived from this one.
        /// Note that the return value determines if you can create the new schedule and close
        /// the dialog or not.  The Task object has been created before entering this method
        /// and this control should fill in all the relavant data that is not set in ALL tasks.
        /// NOTE: The start time saved in the schedule is UTC+0 time.  You must convert the
        /// actual selected start time to UTC+0 using UniversalTime property.
        /// </summary>
        /// <param name="task">The task object to supply all the task information.</param>
        /// <returns>Returns true if ok or false if an error has occurred and the 
        /// dialog must not be closed.</returns>
        public virtual bool GetTaskProperties(ref VProScheduler.Task task)
		{
			// The base schedule accepts as is, so the dialog may close. Derived controls return
			// false to keep it open.
			return true;
		}

        /// <summary>
        /// Override this method only if you have created a custom class derived from this one.
        /// Fill in all your controls with the currently set values in the task.  NOTE:
        /// all values stored in a task object are in UTC+0.  You must convert all
        /// values for date/time to LocalTime.
        /// </summary>
        /// <param name="task">The task to supply all the task information.</param>
        public virtual void SetTaskProperties(VProScheduler.Task task)
        {
        }

    	/// <summary> 
		/// Clean up any resources being used.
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
			// Runs whether or not disposing is true, so the UserControl's own cleanup always
			// happens.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // UCtrlBaseSched
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "UCtrlBaseSched";
            this.Size = new System.Drawing.Size(357, 224);
            this.ResumeLayout(false);

		}


		#endregion
    }
}
