/*
 * Holds one set of feedback: free-text comments, contact details and six integer ratings, each
 * exposed as a plain get/set property with no checks.
 */
namespace UI.Forms
{
	/// <summary>
	/// Summary description for FeedbackData.
	/// </summary>
	public class FeedbackData
	{
		/// <summary>
		/// The string fields stay null until set, since the constructor assigns nothing.
		/// </summary>
		private string comments;
		private string company;
		private string customerName;
		private string email;
		/// <summary>
		/// Each rating starts at 10, so an untouched instance reports 10 for all six; the setters
		/// accept any int, so any range must be kept by the caller.
		/// </summary>
		private int easeOfUse = 10;
		private int performance = 10;
		private int scalability = 10;
		private int security = 10;
		private int robustness = 10;
		private int install = 10;

		private string phone;

		public FeedbackData() {}

		public string Comments 
		{
			get { return comments; }
			set { comments = value; }
		}

		public string Company 
		{
			get { return company; }
			set { company = value; }
		}

		public string CustomerName 
		{
			get { return customerName; }
			set { customerName = value; }
		}

		public string Email 
		{
			get { return email; }
			set { email = value; }
		}

		public string Phone 
		{
			get { return phone; }
			set { phone = value; }
		}

		public int EaseOfUse 
		{
			get { return easeOfUse; }
			set { easeOfUse = value; }
		}

		public int Performance 
		{
			get { return performance; }
			set { performance = value; }
		}


		public int Scalability 
		{
			get { return scalability; }
			set { scalability = value; }
		}


		public int Security 
		{
			get { return security; }
			set { security = value; }
		}

		public int Robustness 
		{
			get { return robustness; }
			set { robustness = value; }
		}

		public int Install 
		{
			get { return install; }
			set { install = value; }
		}
	}
}
