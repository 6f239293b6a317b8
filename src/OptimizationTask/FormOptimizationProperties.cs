/*
 * Edits the six settings of an optimization run through text boxes, each mirrored by a private
 * field. Every setter stores the value and writes it back into its text box, so the box always
 * shows the last accepted value in normalized form. When a box loses focus, its Leave handler
 * parses the text and replaces unparsable or out-of-range input with a fixed value. It shows at
 * most one warning and stores the result through the property. On closing, the same six checks run
 * again in order, and if any value had to be corrected the close is cancelled so the user sees the
 * corrected values.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace ParaLab
{
    public partial class FormOptimizationProperties : Form
    {
        #region Private fields

        /// <summary>
        /// Backing fields for the properties. They change only through the property setters, so
        /// they hold zero until the caller assigns the properties or a Leave or FormClosing handler
        /// stores a checked value.
        /// </summary>
        private int functionIndex;
        private int numConstraints;
        private double epsilon;
        private int maxIterations;
        private double methodParameter;
        private double reservation;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the function index
        /// </summary>
        public int FunctionIndex 
        {
            get
            {
                return this.functionIndex;
            }
            set
            {
                this.functionIndex = value;
                // Writing the text box keeps box and field in step. The Leave handlers rely on
                // this to show the clamped value in place of bad input, e.g. "250" is shown again
                // as "100".
                textBoxFunctionIndex.Text = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the number of constraints
        /// </summary>
        public int NumConstraints 
        {
            get
            {
                return this.numConstraints;
            }
            set
            {
                this.numConstraints = value;
                textBoxNumConstraints.Text = value.ToString();
            }  
        }

        /// <summary>
        /// Gets the flag value indicating whether need to regenerate problem or not
        /// </summary>
        public bool RegenerateConstraints
        {
            get
            {
                // There is no backing field: the value is read live from the check box, which the
                // designer checks by default.
                return this.checkBoxRegenerate.Checked;
            }
        }

        /// <summary>
        /// Gets or sets the precision of solution with which the method stops its work
        /// </summary>
        public double Epsilon
        {
            get
            {
                return this.epsilon;
            }
            set
            {
                this.epsilon = value;
                // Invariant culture writes '.' as the decimal separator, matching the invariant
                // parse in the Leave and FormClosing handlers, so the text round-trips whatever
                // the user's regional settings are.
                textBoxEpsilon.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of iterations performed, 
        /// reaching of which leads to method stoping
        /// </summary>
        public int MaxIterations
        {
            get
            {
                return this.maxIterations;
            }
            set
            {
                this.maxIterations = value;
                textBoxMaxIterations.Text = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the value of method parameter that conditions convergence speed
        /// </summary>
        public double MethodParameter
        {
            get
            {
                return this.methodParameter;
            }
            set
            {
                this.methodParameter = value;
                // Written with the invariant culture like Epsilon, so a value such as 1.5
                // reappears as "1.5".
                textBoxMethodParameter.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Gets or sets trial points reservation
        /// </summary>
        public double Reservation
        {
            get
            {
                return this.reservation;
            }
            set
            {
                this.reservation = value;
                textBoxReservation.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the FormOptimizationProperties class
        /// </summary>
        public FormOptimizationProperties()
        {
            // InitializeComponent must run before any property setter, since every setter writes
            // into a text box it creates.
            InitializeComponent();
        }

        #endregion

        #region Events handlers

        /// <summary>
        /// "Help" button hendler
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">Clicking arguments</param>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checks the function index when its box loses focus and keeps the result within 1 to 100.
        /// For example, "abc" becomes 1 with the invalid-value message, "0" becomes 1 with the
        /// too-small message and "250" becomes 100 with the too-large message.
        /// </summary>
        private void textBoxFunctionIndex_Leave(object sender, EventArgs e)
        {
            int value = 0;
            // The flag is set once a message has been shown. It stops a second message for the
            // same input, so a parse failure that falls back to a default never also reports a
            // range problem.
            bool errorMessageShown = false;
            try
            {
                // Int32.Parse uses the current culture and accepts surrounding white space; any
                // failure, including a number beyond the Int32 range, lands in the catch.
                value = Int32.Parse(textBoxFunctionIndex.Text);
            }
            catch (Exception)
            {
                value = 1;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (value < 1)
            {
                value = 1;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }
            if (value > 100)
            {
                value = 100;
                if (errorMessageShown == false)
                {
                    Tools.ShowLargeValueMessage();
                    errorMessageShown = true;
                }
            }

            // Stores through the property so the text box is rewritten with the accepted value.
            FunctionIndex = value;
        }

        /// <summary>
        /// Same pattern for the constraint count, kept within 0 to 3: "-2" becomes 0 with the
        /// too-small message, "7" becomes 3 with the too-large message, and unparsable text becomes
        /// 0.
        /// </summary>
        private void textBoxNumConstraints_Leave(object sender, EventArgs e)
        {
            int value = 0;
            bool errorMessageShown = false;
            try
            {
                value = Int32.Parse(textBoxNumConstraints.Text);
            }
            catch (Exception)
            {
                value = 0;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (value < 0)
            {
                value = 0;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }
            if (value > 3)
            {
                value = 3;
                if (errorMessageShown == false)
                {
                    Tools.ShowLargeValueMessage();
                    errorMessageShown = true;
                }
            }

            NumConstraints = value;  
        }

        /// <summary>
        /// The method parameter must exceed 1.0; anything at or below it, and unparsable text, is
        /// replaced by 1.5. For example, "1" fails the strict test and becomes 1.5 with the
        /// too-small message, while "1.01" is kept. There is no upper limit.
        /// </summary>
        private void textBoxMethodParameter_Leave(object sender, EventArgs e)
        {
            double value = 0;
            bool errorMessageShown = false;
            try
            {
                // Parsed with the invariant culture, so the decimal separator is '.' (or a comma).
                value = Tools.ParseDouble(textBoxMethodParameter.Text);
            }
            catch (Exception)
            {
                value = 1.5;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (value <= 1.0)
            {
                value = 1.5;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }

            MethodParameter = value;
        }

        /// <summary>
        /// Reservation has only a lower bound: negative values and unparsable text become 0, and
        /// any non-negative number is kept.
        /// </summary>
        private void textBoxReservation_Leave(object sender, EventArgs e)
        {
            double value = 0;
            bool errorMessageShown = false;
            try
            {
                value = Tools.ParseDouble(textBoxReservation.Text);
            }
            catch (Exception)
            {
                value = 0;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (value < 0.0)
            {
                value = 0.0;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }

            Reservation = value;
        }

        /// <summary>
        /// Epsilon must be strictly positive. Unparsable text falls back to 0.01, whereas zero or a
        /// negative number falls back to the smaller 0.00001, so "x" gives 0.01 and "0" gives
        /// 0.00001.
        /// </summary>
        private void textBoxEpsilon_Leave(object sender, EventArgs e)
        {
            double value = 0;
            bool errorMessageShown = false;
            try
            {
                value = Tools.ParseDouble(textBoxEpsilon.Text);
            }
            catch (Exception)
            {
                value = 0.01;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (value <= 0.0)
            {
                value = 0.00001;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }

            Epsilon = value;
        }

        /// <summary>
        /// The iteration limit must be positive. Unparsable text, including numbers beyond the
        /// Int32 range, gives 2000; zero or a negative number gives 1, e.g. "-5" becomes 1.
        /// </summary>
        private void textBoxMaxIterations_Leave(object sender, EventArgs e)
        {
            int value = 0;
            bool errorMessageShown = false;
            try
            {
                value = Int32.Parse(textBoxMaxIterations.Text);
            }
            catch (Exception)
            {
                value = 2000;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (value <= 0)
            {
                value = 1;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }

            MaxIterations = value;
        }

        /// <summary>
        /// Runs the six checks of the Leave handlers again in the same order, with the same
        /// defaults and limits, because text typed without leaving its box (for example when Enter
        /// triggers the accept button) has not been checked yet. The handler runs however the form
        /// closes, including through the Cancel button.
        /// </summary>
        private void FormOptimizationProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            int intValue = 0;
            double doubleValue = 0;
            // One flag serves all six checks, so only the first correction in the form produces a
            // message and later corrections are applied silently.
            bool errorMessageShown = false;

            try
            {
                intValue = Int32.Parse(textBoxFunctionIndex.Text);
            }
            catch (Exception)
            {
                intValue = 1;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (intValue < 1)
            {
                intValue = 1;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }
            if (intValue > 100)
            {
                intValue = 100;
                if (errorMessageShown == false)
                {
                    Tools.ShowLargeValueMessage();
                    errorMessageShown = true;
                }
            }
            // Each value is stored as soon as it is checked, so the text boxes show corrected
            // values even when the close is cancelled below.
            FunctionIndex = intValue;



            try
            {
                intValue = Int32.Parse(textBoxNumConstraints.Text);
            }
            catch (Exception)
            {
                intValue = 0;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (intValue < 0)
            {
                intValue = 0;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }
            if (intValue > 3)
            {
                intValue = 3;
                if (errorMessageShown == false)
                {
                    Tools.ShowLargeValueMessage();
                    errorMessageShown = true;
                }
            }
            NumConstraints = intValue;



            try
            {
                doubleValue = Tools.ParseDouble(textBoxMethodParameter.Text);
            }
            catch (Exception)
            {
                doubleValue = 1.5;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (doubleValue <= 1.0)
            {
                doubleValue = 1.5;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }
            MethodParameter = doubleValue;



            try
            {
                doubleValue = Tools.ParseDouble(textBoxReservation.Text);
            }
            catch (Exception)
            {
                doubleValue = 0;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (doubleValue < 0.0)
            {
                doubleValue = 0.0;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }
            Reservation = doubleValue;



            try
            {
                doubleValue = Tools.ParseDouble(textBoxEpsilon.Text);
            }
            catch (Exception)
            {
                doubleValue = 0.01;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (doubleValue <= 0.0)
            {
                doubleValue = 0.00001;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }
            Epsilon = doubleValue;



            try
            {
                intValue = Int32.Parse(textBoxMaxIterations.Text);
            }
            catch (Exception)
            {
                intValue = 2000;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (intValue <= 0)
            {
                intValue = 1;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }
            MaxIterations = intValue;



            // Any correction keeps the dialog open so the user can see the replaced values.
            // Pressing OK again then closes it, since the text now passes every check.
            if (errorMessageShown == true)
                e.Cancel = true;
        }

        #endregion
	}
}
