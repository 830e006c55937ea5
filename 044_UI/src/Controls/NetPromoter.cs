/*
 * Keeps a score clamped to 0..10 on every assignment and builds, once in the static constructor, a
 * table mapping each score to a color from red through yellow to green, plus a helper that
 * lightens or darkens a color.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace UI.Controls
{
	public class NetPromoter
	{
		public int Value
		{
			get { return mValue; }
			set { mValue = ConstrainValue( value ); }
		}
		private int mValue = MAX_VALUE;

		public enum Shift
		{
			Lighter, Darker
		}
		public const int MIN_VALUE = 0;
		public const int MAX_VALUE = 10;
		public const int NEUTRAL_VALUE = 5;
		/// <summary>
		/// Eleven slots, one per score from 0 through 10 inclusive.
		/// </summary>
		public const int RANGE = MAX_VALUE + 1;

		public const int POSITIVE_COLOR_INCREMENT = 51;
		public const int NEGATIVE_COLOR_INCREMENT = 51;

		public const int DEFAULT_VALUE = MAX_VALUE;

		public NetPromoter()
		{
			Value = DEFAULT_VALUE;
		} // end constructor

		public NetPromoter( int val )
		{
			Value = val;
		} // end constructor
		
		public static int ConstrainValue( int value )
		{
			// Clamps instead of throwing, e.g. 12 becomes 10 and -3 becomes 0.
			return Math.Max( MIN_VALUE, Math.Min( MAX_VALUE, value ) );
		} // end method, ConstrainValue

		public static readonly Color[] ColorForValue;

		static NetPromoter()
		{
			ColorForValue = new Color[ RANGE ];
			for ( int val = 0; val <= MAX_VALUE; val++ )
			{
				int red = 255;
				int green = 255;

				// Above 5 red drops 51 per step, otherwise green does, so 10 gives (0,255,0), 5
				// yellow and 0 (255,0,0).
				if ( val > NEUTRAL_VALUE )
				{
					red = 255 - ( POSITIVE_COLOR_INCREMENT * ( val - NEUTRAL_VALUE ) );
				} // end if
				else
				{
					green = 255 - ( NEGATIVE_COLOR_INCREMENT * ( NEUTRAL_VALUE - val ) );
				} // end else

				ColorForValue[ val ] = Color.FromArgb( red, green, 0 );
			} // end for each val value
		} // end method, static constructor

		public static Color ShiftColor( Color c, Shift direction )
		{
			// Scales each channel by 1.45 or 0.55, capping at 255 and keeping alpha; e.g. 200
			// lightens to 255.
			double multiplier = 1 + ( ( direction == Shift.Lighter ) ? .45 : -.45 );
			return Color.FromArgb( c.A, Math.Min( (int)( c.R * multiplier ), 255 ), Math.Min( (int)( c.G * multiplier ), 255 ), Math.Min( (int)( c.B * multiplier ), 255 ) );
		}
	} // end class, NetPromoter
}
