/*
 * Replaces the DateTimePicker's own drop-down with a separate MonthCalendar that the control
 * creates itself and adds to its parent's controls. Clicks near the right edge open this calendar
 * below the picker. Picking or changing a date in the calendar copies the date into Value and
 * raises DateSelected. Any change to Value is copied back into the calendar. The calendar hides
 * itself when a date is selected, when it loses focus, or when the parent is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;


namespace VPro.GaldaLia
{
	public class UCtrlDateTimePickerEx : System.Windows.Forms.DateTimePicker
	{
		/// <summary>
		/// Windows message for the left mouse button going down.
		/// </summary>
		private const int WM_LBUTTONDOWN = 0x201;
		private MonthCalendar calendar = null;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Raised after a calendar date change, with the calendar as sender and its
		/// DateRangeEventArgs as the arguments.
		/// </summary>
		public event EventHandler DateSelected;
	
		[Browsable(false)]
		public MonthCalendar Calendar
		{
			get
			{
				return calendar;
			}
		}

		/// <summary>
		/// Reads and writes the calendar's bolded dates directly. The calendar exists from the
		/// constructor onward, even before it is ever shown.
		/// </summary>
		public DateTime[] BoldDates 
		{
			get
			{
				return Calendar.BoldedDates;
			}
			set
			{
				Calendar.BoldedDates=value;
			}
		}

		public UCtrlDateTimePickerEx()
		{
			InitializeComponent();

			calendar = new MonthCalendar();
	
			calendar.DateSelected += new DateRangeEventHandler(this.DateSelectedHandler);
			Calendar.Leave+=new EventHandler(Calendar_LostFocus);
			this.LocationChanged +=new EventHandler(UCtrlDateTimePickerEx_LocationChanged);
			this.ParentChanged +=new EventHandler(UCtrlDateTimePickerEx_ParentChanged);
			Calendar.DateChanged += new DateRangeEventHandler(Calendar_DateChanged);
			this.ValueChanged +=new EventHandler(UCtrlDateTimePickerEx_ValueChanged);
		}

		/// <summary>
		/// The click lParam holds x in its low 16 bits and y in its high 16 bits. For example,
		/// 0x00200050 gives x = 80.
		/// </summary>
		private int LoWord(int val)
		{
			return val & 0xFFFF;
		}

		private int HiWord(int val)
		{
			return val >> 16 & 0xFFFF;
		}

		private void DateSelectedHandler(object sender,DateRangeEventArgs e)
		{
			Calendar.Visible =false;
		}

		private void Calendar_LostFocus(object sender, EventArgs e)
		{
			Calendar.Visible =false;
		}

		/// <summary>
		/// If assigning Value throws, for example because the date is outside the picker's allowed
		/// range, Value stays as it was, but DateSelected is still raised.
		/// </summary>
		private void Calendar_DateChanged(object sender,DateRangeEventArgs e)
		{
			try
			{
				Value = e.Start;
			}
			catch
			{}

			if (DateSelected!=null)
			{
				DateSelected(sender,e);
			}
		}

		private void UCtrlDateTimePickerEx_ParentChanged(object sender, EventArgs e)
		{
			// Clicking on the parent's own surface hides the calendar.
			if(Parent!=null)
			{
				Parent.Click += new EventHandler(Calendar_LostFocus);
			}
		}

		

		private void UCtrlDateTimePickerEx_ValueChanged(object sender, EventArgs e)
		{
			Calendar.SetDate(Value);
		}

		/// <summary>
		/// Keeps the calendar lined up with the picker's left edge or right edge, following
		/// DropDownAlign.
		/// </summary>
		private void UCtrlDateTimePickerEx_LocationChanged(object sender, EventArgs e)
		{
			if(DropDownAlign==LeftRightAlignment.Left)
				calendar.Left = this.Left;
			else
				calendar.Left = this.Right - calendar.Width;
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand)]
		protected override void WndProc(ref Message m) 
		{
			if (m.Msg==WM_LBUTTONDOWN)
			{
				int xPos = LoWord(m.LParam.ToInt32());
				int yPos = HiWord(m.LParam.ToInt32());

				// Only clicks in the rightmost 20 pixels are kept from the base control and open
				// the custom calendar instead. With a width of 120, a click at x = 105 opens it,
				// while a click at x = 90 is handled normally.
				if(xPos < (Width-20))
				{
					base.WndProc(ref m);
				}
				else
				{
					DropDownCalendar();
				}
			}
			else
			{
				base.WndProc(ref m);
			}
		}	
			
		private void DropDownCalendar()
		{
			// The picker's calendar styling is copied over each time the calendar opens, so
			// changes made since the last opening take effect.
			Calendar.Font = CalendarFont;
			Calendar.ForeColor = CalendarForeColor;
			Calendar.BackColor = CalendarMonthBackground;
			Calendar.TitleBackColor = CalendarTitleBackColor;
			Calendar.TitleForeColor = CalendarTitleForeColor;
			Calendar.TrailingForeColor=CalendarTrailingForeColor;

			if((Parent != null) && (Calendar.Parent == null))
			{
				// The calendar joins the parent's controls only once, placed at the top of the
				// z-order, so it can extend below the picker instead of being clipped to
				// it.
				Parent.Controls.Add(Calendar);
				Parent.Controls.SetChildIndex(Calendar,0);
			}

			// Places the calendar directly below the picker.
			if(DropDownAlign == LeftRightAlignment.Left)
				Calendar.Location = new Point(Left,Top + Height);
			else
				Calendar.Location = new Point(Right - calendar.Width,Top + Height);

			Calendar.SetDate(Value);
			Calendar.Visible = true;
			// Focus is needed so that Leave fires, and hides the calendar, once the user moves
			// focus elsewhere.
			Calendar.Focus();
		}	

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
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

	}
}
