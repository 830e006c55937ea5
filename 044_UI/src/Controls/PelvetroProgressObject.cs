using System;

namespace UI.Controls {
    /// <summary>
    /// Implemntion of the progress object used by all Enterprise Tiles
    /// </summary>
    public class PelvetroProgressObject {
        #region Fields

        private int minValue;
        private int maxValue = 100;
        private int currentValue;

        #endregion

        #region Methods

        /// <summary>
        /// Pads to three digits, e.g. 7 gives "007%" and 100 gives "100%".
        /// </summary>
        public override string ToString() {
            return string.Format("{0}%", currentValue.ToString("D3"));
        }
        #endregion

        #region Properties

        /// <summary>
        /// The minimum value of the progress meter, which corresponds to the left end of the Progress Bar.
        /// </summary>
        public int Minimum {
            get { return minValue; }
            set {
                if (value < 0)
                    minValue = 0;
                // A minimum above the maximum drags the maximum up with it, e.g. Minimum = 150
                // while Maximum is 100 makes both 150.
                if (value > maxValue)
                    maxValue = value;

                minValue = value;
                // Keeps Value from falling below the new minimum.
                if (currentValue < minValue)
                    currentValue = minValue;
            }

        }
        //---------------------------------------------------------------------
        /// <summary>
        /// The maximum value of the progress meter. 
        /// When the Value property is set to this maximum value, the meter is completely full,
        /// and the right end of the Progress Bar is reached.
        /// </summary>
        public int Maximum {
            get {
                return maxValue;
            }
            set {
                // A maximum below the minimum pulls the minimum down with it; Value is then
                // clamped, e.g. Maximum = 20 with Value 50 leaves Value 20.
                if (value < minValue)
                    minValue = value;

                maxValue = value;
                if (currentValue > maxValue)
                    currentValue = maxValue;
            }
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Specifies the value of the ProgressBar.
        /// </summary>
        public int Value {
            set {
                // Out-of-range values are clamped, not rejected, so Value stays within
                // Minimum..Maximum.
                if (value < minValue) {
                    // Setting a value below the minimum value
                    currentValue = minValue;
                } else if (value > maxValue) {
                    // Setting a value greater than the maximum value
                    currentValue = maxValue;
                } else {
                    // Setting a valid value within the min and max range
                    currentValue = value;
                }
            }
            get {
                return currentValue;
            }
        }

        #endregion

    }
}
