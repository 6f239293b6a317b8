/*
 * Abstract base for tasks that solve a linear equation system, where DataCount is the number of
 * equations. It fixes the settings a host framework reads: a count range of 10 to 500 with step
 * 100, a menu position, and 2D-only display. The constructor sets a default count of 20 and adds
 * two theme colors. SetTaskProperties lets the user change the count in a dialog, and MakeClone
 * copies it into a new instance of the runtime subtype.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ParaLab
{
    /// <summary>
    /// Main module of the task family "Linear equation system solver"
    /// </summary>
    [Serializable]
    public abstract class LinearSystemTask : Task
    {
        /// <summary>
        /// See <see cref="Task.TaskName"/>
        /// </summary>
        public override string TaskName
        {
            get { return Properties.Resources.TaskName; }
        }

        /// <summary>
        /// MinDataCount, MaxDataCount and DataCountStep are passed to the properties dialog in
        /// SetTaskProperties, so they bound what the user can pick there.
        /// </summary>
        public override int MinDataCount
        {
            get { return 10; }
        }

        public override int MaxDataCount
        {
            get { return 500; }
        }

        public override int DataCountStep
        {
            get { return 100; }
        }

        public override double MenuOrder
        {
            get { return 3.0; }
        }

        public override bool IsUsing2DVisualization
        {
            get { return true; }
        }

        public override bool IsUsing3DVisualization
        {
            get { return false; }
        }

        public override string DataStateDescription
        {
            get { return Properties.Resources.DataStateDescription; }
        }

        public override SummaryElement[] Summary
        {
            get
            {
                // Built fresh on each read, so the single entry always shows the current DataCount
                // as text, e.g. "20" after construction.
                SummaryElement[] summaryElements = new SummaryElement[1];

                summaryElements[0].Name = Properties.Resources.NumEquations;
                summaryElements[0].Value = DataCount.ToString();

                return summaryElements;
            }
        }

        public override bool IsNeedDescriptionAfterCompleting
        {
            get { return false; }
        }

        public override bool IsGraphProcessingTask
        {
            get { return false; }
        }

        public override int MaxWayOffset
        {
            get { return 0; }
        }

        public LinearSystemTask(int numComputers, int numProcessors, int numCores)
            : base(numComputers, numProcessors, numCores)
        {
            // The default of 20 lies inside the 10 to 500 range reported above.
            DataCount = 20;

            ColorTheme.Add("LightColor", new ColorThemeElement(Properties.Resources.LightColorName, Color.FromArgb(56, 168, 241)));
            ColorTheme.Add("DarkColor", new ColorThemeElement(Properties.Resources.DarkColorName, Color.FromArgb(0, 77, 115)));
        }

        /// <summary>
        /// See <see cref="Task.MakeClone"/>
        /// </summary>
        public override Task MakeClone(int newNumComputers, int newNumProcessors, int newNumCores)
        {
            // GetType() makes the clone the concrete subclass, which therefore needs a public
            // constructor taking three ints, or Activator throws. Theme colors come from that
            // constructor; only DataCount is copied over.
            LinearSystemTask newTask = (LinearSystemTask)Activator.CreateInstance(GetType(), newNumComputers, newNumProcessors, newNumCores);

            newTask.DataCount = DataCount;

            return newTask;
        }

        /// <summary>
        /// See <see cref="Task.SetTaskProperties"/>
        /// </summary>
        public override DialogResult SetTaskProperties()
        {
            DialogResult result = DialogResult.None;

            FormTaskProperties form = new FormTaskProperties(MinDataCount, MaxDataCount,
                DataCountStep, 1, true);

            form.Header = Properties.Resources.NumEquations;
            form.Comment = Properties.Resources.SelectedNumEquations;
            form.DataCount = DataCount;

            // Only OK writes back the chosen count; any other result leaves DataCount unchanged.
            if (form.ShowDialog() == DialogResult.OK)
            {
                DataCount = form.DataCount;
            }

            // The result is read before Dispose, which releases the dialog.
            result = form.DialogResult;
            form.Dispose();

            return result;
        }

        /// <summary>
        /// See <see cref="Task.RestoreAfterDeserialization"/>
        /// </summary>
        public override void RestoreAfterDeserialization()
        {
            // No state beyond the base class needs rebuilding.
            base.RestoreAfterDeserialization();
        }



    }
}
