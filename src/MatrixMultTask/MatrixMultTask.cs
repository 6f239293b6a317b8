/*
 * Describes a matrix multiplication task: its theme colors, matrix sizes from 100 to 5000 in steps
 * of 100, a dialog that sets the size, a one-row summary, a sequential-time estimate and cloning.
 * The constructor sets DataCount to the minimum size. The dialog and MakeClone can then change or
 * copy DataCount, and the summary and time estimate read it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ParaLab.Properties;

namespace ParaLab
{
    [Serializable]
    public abstract class MatrixMultTask : Task
    {
        #region Construction

        public MatrixMultTask(int numComputers, int numProcessors, int numCores)
            : base(numComputers, numProcessors, numCores)
        {
            ColorTheme.Add("LightColor", new ColorThemeElement(ParaLab.Properties.Resources.LightColorName, Color.FromArgb(56, 168, 241)));
            ColorTheme.Add("DarkColor", new ColorThemeElement(ParaLab.Properties.Resources.DarkColorName, Color.FromArgb(0, 77, 115)));
            ColorTheme.Add("SelectionColor", new ColorThemeElement(ParaLab.Properties.Resources.SelectionColorName, Color.FromArgb(255, 170, 50)));

            // A new task begins at the smallest allowed matrix.
            DataCount = MinDataCount;
        }

        #endregion

        #region Properties

        public override string DataStateDescription
        {
            get { return ParaLab.Properties.Resources.MatrixMultResult; }
        }

        public override bool IsGraphProcessingTask
        {
            get { return false; }
        }
        public override string TaskName
        {
            get { return ParaLab.Properties.Resources.TaskName; }
        }
        public override double MenuOrder
        {
            get { return 2; }
        }
        public override int MinDataCount
        {
            get { return 100; }
        }
        public override int MaxDataCount
        {
            get { return 5000; }
        }
        public override int DataCountStep
        {
            get { return 100; }
        }
        public override bool IsUsing2DVisualization
        {
            get { return true; }
        }
        public override bool IsUsing3DVisualization
        {
            get { return false; }
        }
        public override bool IsNeedDescriptionAfterCompleting
        {
            get { return false; }
        }

        #endregion

        #region Task properties dialog

        public override DialogResult SetTaskProperties()
        {
            DialogResult result = DialogResult.None;

            // The dialog's range and step come from the same properties that bound DataCount, so
            // the dialog offers only sizes this task accepts.
            FormTaskProperties frmTaskProps = new FormTaskProperties(MinDataCount, MaxDataCount, DataCountStep, 1, true);

            frmTaskProps.Header = ParaLab.Properties.Resources.MatrixSize;
            frmTaskProps.Comment = ParaLab.Properties.Resources.SelectedMatrixSize;
            frmTaskProps.DataCount = DataCount;

            // DataCount changes only when the user confirms; any other close keeps the old size.
            if (frmTaskProps.ShowDialog() == DialogResult.OK)
            {
                DataCount = frmTaskProps.DataCount;
            }

            // The result is read before Dispose because the form is not used after it is disposed.
            result = frmTaskProps.DialogResult;
            frmTaskProps.Dispose();

            return result;
        }

        #endregion

        #region Task description implementation

        public override SummaryElement[] Summary
        {
            get
            {
                SummaryElement[] result = new SummaryElement[1];

                result[0].Name = ParaLab.Properties.Resources.MatrixSize;
                result[0].Value = DataCount.ToString();

                return result;
            }
        }

        #endregion

        #region Structural characteristics

        public override int MaxWayOffset
        {
            get { return 0; }
        }

        public override double GetSequentialTime(double corePower)
        {
            // A product of two n×n matrices has n² entries, and each needs n multiplications and
            // n−1 additions, giving n²(2n−1) operations. For n = 100 that is 1,990,000 × 0.001 =
            // 1990 divided by corePower. The cast to double comes first because at n = 5000 the
            // product is about 2.5×10¹¹, which would overflow int.
            return (double)DataCount * DataCount * (2 * DataCount - 1) * 0.001 / corePower;
        }

        public override Task MakeClone(int newNumComputers, int newNumProcessors, int newNumCores)
        {
            // The clone is created from the runtime type through its three-int constructor, so it
            // is the same subclass as the original. Only DataCount is carried over, and that
            // constructor sets everything else again.
            MatrixMultTask result = (MatrixMultTask)Activator.CreateInstance(GetType(), newNumComputers, newNumProcessors, newNumCores);
            result.DataCount = DataCount;
            return result;
        }

        #endregion

        #region Data Processing implementation

        public override void RestoreAfterDeserialization()
        {
            base.RestoreAfterDeserialization();
        }

        #endregion
    }
}
