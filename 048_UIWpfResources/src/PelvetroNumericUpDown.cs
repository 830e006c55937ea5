using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace UI.WpfResources
{
    /// <summary>
    /// Hosts a Windows Forms NumericUpDown inside WPF and mirrors Minimum, Maximum and Value
    /// between the WPF dependency properties and the inner control.
    /// </summary>
    public class PelvetroNumericUpDown : WindowsFormsHost
    {
        private NumericUpDown InnerNumericUpDown
        {
            get
            {
                return Child as NumericUpDown;
            }
        }

        /// <summary>
        /// The step by which the value changes on each up or down click.
        /// It maps to the Increment property of the inner NumericUpDown.
        /// </summary>
        public decimal Increment
        {
            get
            {
                return InnerNumericUpDown.Increment;
            }

            set
            {
                InnerNumericUpDown.Increment = value;
            }
        }

        /// <summary>
        /// The DependencyProperty object of the Minimum property.
        /// The DependencyProperty object enables its owner class to 
        /// support this property as a dependency property in WPF. 
        /// Its backing store is provided by the WPF property system.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(int),
            typeof(PelvetroNumericUpDown),
            new FrameworkPropertyMetadata(0,
                FrameworkPropertyMetadataOptions.None,
                new PropertyChangedCallback(MinimumChangedCallback)));

        /// <summary>
        /// The Callback function of updating the inner NumericUpDown's Minimum value.
        /// </summary>
        /// <param name="d">sender object</param>
        /// <param name="e">the object contains value changed information</param>
        private static void MinimumChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PelvetroNumericUpDown upDown = (PelvetroNumericUpDown)d;
            // The inner control checks Minimum against its Maximum and current Value, so the order
            // in which Minimum and Maximum are set from markup can matter.
            upDown.InnerNumericUpDown.Minimum = (int)e.NewValue;
        }

        /// <summary>
        /// The minimum number that can be set for the NumericUpDown control. 
        /// It wraps the DP MinimumProperty.
        /// </summary>
        public int Minimum
        {
            get
            {
                return (int)GetValue(MinimumProperty);
            }
            set
            {
                SetValue(MinimumProperty, value);
            }
        }

        /// <summary>
        /// The DependencyProperty object of the Maximum property.
        /// The DependencyProperty object enables its owner class to 
        /// support this property as a dependency property in WPF. 
        /// Its backing store is provided by the WPF property system.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(int),
            typeof(PelvetroNumericUpDown),
            new FrameworkPropertyMetadata(100000,
                FrameworkPropertyMetadataOptions.None,
                new PropertyChangedCallback(MaximumChangedCallback)));

        /// <summary>
        /// The Callback function of updating the inner NumericUpDown's Maximum value.
        /// </summary>
        /// <param name="d">sender object</param>
        /// <param name="e">the object contains value changed information</param>
        private static void MaximumChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PelvetroNumericUpDown upDown = (PelvetroNumericUpDown)d;
            upDown.InnerNumericUpDown.Maximum = (int)e.NewValue;
        }

        /// <summary>
        /// The maximum number that can be set for the NumericUpDown control. 
        /// It wraps the DP MaximumProperty.
        /// </summary>
        public int Maximum
        {
            get
            {
                return (int)GetValue(MaximumProperty);
            }
            set
            {
                SetValue(MaximumProperty, value);
            }
        }

        /// <summary>
        /// The current selected number of the numeric up down control. 
        /// It wraps the DP ValueProperty.
        /// </summary>
        public int Value
        {
            get
            {
                return (int)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// The DependencyProperty object of the Value property.
        /// The DependencyProperty object enables its owner class to 
        /// support this property as a dependency property in WPF. 
        /// Its backing store is provided by the WPF property system.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(int),
            typeof(PelvetroNumericUpDown),
            new FrameworkPropertyMetadata(new PropertyChangedCallback(ValueChangedCallback)));

        /// <summary>
        /// The Callback function of updating the inner NumericUpDown's Value value.
        /// </summary>
        /// <param name="d">sender object</param>
        /// <param name="e">the object contains value changed information</param>
        private static void ValueChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PelvetroNumericUpDown upDown = (PelvetroNumericUpDown)d;
            // The inner control rejects a Value outside its Minimum to Maximum range, so a bound
            // value that is out of range reaches it as a failure rather than being clamped.
            upDown.InnerNumericUpDown.Value = (decimal)(int)e.NewValue;
        }


        /// <summary>
        /// Create a PelvetroNumericUpDown object.
        /// </summary>
        public PelvetroNumericUpDown()
            : base()
        {
            Child = new NumericUpDown();
            InnerNumericUpDown.Maximum = Maximum;
            // Name is read in the constructor, before markup has set it, so the inner name is
            // built from the Name at construction time.
            InnerNumericUpDown.Name = string.Format("{0}_InnerNumericUpDown",this.Name);
            InnerNumericUpDown.ValueChanged += new EventHandler(InnerNumericUpDown_ValueChanged);
        }

        /// <summary>
        /// Update the value of self when inner NumericUpDown's value is changed.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">arguments of the NumericUpDown value changed</param>
        private void InnerNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Writing Value back re-enters ValueChangedCallback, which sets the inner control to
            // the same number; the property system raises no change when the value is unchanged,
            // so the loop stops there. Fractional inner values are truncated to an int.
            Value = (int)InnerNumericUpDown.Value;
        }
    }
}
