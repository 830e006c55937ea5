/*
 * Abstract base for app-wide theme settings. It holds a nested version record (name, author, text
 * and release date) and the button border widths for high-contrast and standard display.
 */
using System;

namespace UI.Themes
{
	/// <summary>
	/// App-wide theme settings - in color, font, etc
	/// </summary>
	public abstract class Theme
	{
		protected Theme()
		{}

		public class VersionInfo
		{
			private string mName;
			private DateTime mReleaseDate;
			private string mText;
			private string mAuthor;

			public VersionInfo(string name, string author, string text, int year, int month, int day)
			{
				mName = name;
				mAuthor = author;
				mText = text;
				// The date parts go straight to DateTime, so an impossible date such as month 13
				// throws ArgumentOutOfRangeException here.
				mReleaseDate = new DateTime(year,month,day);
			}

			public string Name
			{
				get { return mName; }
			}

			public DateTime ReleaseDate
			{
				get { return mReleaseDate; }
			}

			public string Author
			{
				get { return mAuthor; }
			}

			public string Text
			{
				get { return mText; }
			}

			public override string ToString()
			{
				return Name + " -- by " + Author + ", version " + Text + ", published " + ReleaseDate.ToLongDateString();
			}
		}

		public const int buttonBorderSizeHiContrast	= 4;
		public const int buttonBorderSizeStandard	= 2;
	}
}
