/*
 * Defines an abstract matrix-vector multiplication task that plugs into the Task framework: it
 * fixes the allowed data sizes, the two-iteration run with a label for each step, the summary and
 * the color theme. The data size is set once in the constructor, may be changed through the modal
 * properties dialog, and is the only state MakeClone copies to a new instance. GetSequentialTime
 * turns that size into an operation count for timing estimates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ParaLab
{
    /// <summary>
    /// Класс задания. Содержит его реализацию.
    /// </summary>
	[Serializable]
	public abstract class MatrixVectorMultTask : Task
	{
        #region Properties

        public override string TaskName
        {
            get { return Properties.Resources.TaskName; }
        }

        public override int MinDataCount
        {
            // The size runs from 100 to 5000 in steps of 100, giving 50 selectable sizes.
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

        public override int MaxIterations
        {
            // Two iterations, matching the two cases handled in IterationDescription.
            get { return 2; }
        }

        public override double MenuOrder
        {
            get { return 1.0; }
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
                // The summary holds a single entry: the current data size.
                SummaryElement[] summaryElements = new SummaryElement[1];
                summaryElements[0].Name = Properties.Resources.ObjectsSize;
                summaryElements[0].Value = this.DataCount.ToString();

                return summaryElements;
            }
        }

        public override string IterationDescription
        {
            get
            {
                if (this.Iteration == 1)
                    return Properties.Resources.CalculatingBlocks;
                if (this.Iteration == 2)
                    return Properties.Resources.BroadcastingBlocks;

                // Covers iteration 0, which GenerateInitData sets, and any value above 2.
                return "";
            }
        }

        public override bool IsNeedDescriptionAfterCompleting
        {
            get { return true; }
        }

        public override bool IsGraphProcessingTask
        {
            get { return false; }
        }

        public override int MaxWayOffset
        {
            get { return 0; }
        }

        #endregion

        #region Constructor

        public MatrixVectorMultTask(int numComputers, int numProcessors, int numCores) 
            : base(numComputers, numProcessors, numCores)
        {
            // Starts at the smallest size the dialog allows.
            this.DataCount = this.MinDataCount;

            this.ColorTheme.Add("LightColor", new ColorThemeElement(Properties.Resources.LightColorName, Color.FromArgb(56, 168, 241)));
            this.ColorTheme.Add("DarkColor", new ColorThemeElement(Properties.Resources.DarkColorName, Color.FromArgb(0, 77, 115)));
        }

        #endregion

        #region Methods

        public override Task MakeClone(int newNumComputers, int newNumProcessors, int newNumCores)
        {
            // Creating the runtime type keeps a subclass's type in the clone, so every subclass
            // needs a public constructor taking three int arguments. Only DataCount is copied;
            // Iteration is not.
            MatrixVectorMultTask newTask = 
                (MatrixVectorMultTask)Activator.CreateInstance(this.GetType(), newNumComputers, newNumProcessors, newNumCores);
            newTask.DataCount = this.DataCount;

            return newTask;
        }

        /// <summary>
        /// Метод вызывает модальный диалог задания общих характеристик задания.
        /// </summary>
        public override DialogResult SetTaskProperties()
        {
            DialogResult result = DialogResult.None;

            FormTaskProperties formTaskProperties = 
                new FormTaskProperties(this.MinDataCount, this.MaxDataCount, this.DataCountStep, 1, true);
            formTaskProperties.Header = Properties.Resources.ObjectsSize;
            formTaskProperties.Comment = Properties.Resources.SelectedObjectsSize;
            formTaskProperties.DataCount = this.DataCount;
            
            if (formTaskProperties.ShowDialog() == DialogResult.OK)
            {
                this.DataCount = formTaskProperties.DataCount;
            }

            // Read from the form rather than ShowDialog's return value; when the result is not OK,
            // DataCount stays as it was.
            result = formTaskProperties.DialogResult;

            // Disposed only after DataCount and the result have been read from it.
            formTaskProperties.Dispose();
            return result;
        }

        /// <summary>
        /// Метод используется для генерации данных начальных приближений вычислительного алгоритма.
        /// </summary>
		public override void GenerateInitData()
        {
            // Only resets the iteration counter, so IterationDescription returns an empty string
            // until the run advances; no matrix or vector values are produced here.
            this.Iteration = 0;
        }

        /// <summary>
        /// Метод возвращает последовательное время решения вычислительной задачи для решения с помощью вычислительных устройств 
        /// с производительностью <paramref name="corePower"/>.
        /// </summary>
        public override double GetSequentialTime(double corePower)
        {
            // n*(2n-1) counts n dot products of n multiplications and n-1 additions each. For n =
            // 100: 100*199 = 19900, times 0.001 gives 19.9, divided by corePower. The product is
            // computed in int; at the maximum size 5000*9999 = 49,995,000, which fits.
            return (this.DataCount * (2 * this.DataCount - 1)) * 0.001 / corePower;
        }

        /// <summary>
        /// Метод вызывается при десериализации объекта для задания возможности произвести дополнительные действия над объектом.
        /// </summary>
        public override void RestoreAfterDeserialization()
        {
            // No extra restoration happens here beyond the base class's own.
            base.RestoreAfterDeserialization();
        }

        #endregion

	}
}
