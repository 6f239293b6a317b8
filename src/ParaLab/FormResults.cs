/*
 * Lists stored experiments in a grid and plots one line per selected experiment, showing how its
 * solve time or acceleration changes as one system parameter is varied. Column 0 of each grid row
 * holds the 1-based position of the experiment in results, and every handler maps rows back
 * through it. Selecting rows, or choosing a different axis in either combo box, calls
 * ReDrawPlotSurface2D. That method clones each selected experiment, fills the X values from
 * GetAbscissaData, and then GetOrdinateData reconfigures the clone point by point and recomputes
 * the Y value. Menu handlers restore, remove or clear experiments, print the form or the plot, or
 * copy the plot to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

using NPlot;
using NPlot.Windows;

namespace ParaLab
{
    public partial class FormResults : Form
    {
        /// <summary>
        /// Quantity on the X axis; the members are in the same order as the items of comboBoxX,
        /// whose selected index is mapped onto them.
        /// </summary>
        private enum AbscissaType
        {
            NumData,
            NumComputers,
            NumProcs,
            NumCores,
            CpuPower,
            Latency,
            Bandwidth
        }

        /// <summary>
        /// Quantity on the Y axis; the members are in the same order as the items of comboBoxY.
        /// </summary>
        private enum OrdinateType
        {
            Time,
            Acceleration
        }

        /// <summary>
        /// Both axis fields start at their first member (NumData, Time) until the combo box
        /// handlers set them.
        /// </summary>
        private AbscissaType abscissaType;
        private OrdinateType ordinateType;

        /// <summary>
        /// Held by reference, so removing or clearing entries here also changes the caller's list.
        /// </summary>
        List<Experiment> results;
        private Experiment restoringExperiment;
        /// <summary>
        /// Stays null unless the restore menu item picks a row before the form closes.
        /// </summary>
        public Experiment RestoringExperiment { 
            get { return restoringExperiment; } 
            private set { restoringExperiment = value; } 
        }

        public FormResults(List<Experiment> results)
        {
            // Assigned before any rows exist, because adding rows can raise SelectionChanged,
            // which reads results.
            this.results = results;
            InitializeComponent();
            InitDataGridViewExperiments();
            // Setting the indices raises the combo box handlers, which pick the axis types and
            // redraw before the explicit redraw below.
            comboBoxX.SelectedIndex = 0;
            comboBoxY.SelectedIndex = 0;
            ReDrawPlotSurface2D();
        }

        /// <summary>
        /// Rebuilds every grid row from results, numbering them 1, 2, 3… so that the number in
        /// column 0 always matches the current list position after a removal.
        /// </summary>
        private void InitDataGridViewExperiments()
        {
            DataGridViewRowCollection rows = dataGridViewExperiments.Rows;
            rows.Clear();

            int number = 1;
            string header = "";
            string pack = "";
            string power;
            string latency;
            string bandwidth;
            string[] row;

            foreach (Experiment exper in results)
            {
                header = "";
                pack = "";
                // Header and full package sizes only apply to package exchange; otherwise both
                // cells stay empty.
                if (exper.Topology.ExchangeType == DataExchangeType.Packages)
                {
                    header = exper.Topology.PackageHeaderSize.ToString();
                    pack = exper.Topology.PackageFullSize.ToString();
                }
                // Core power, latency and bandwidth are read from the first core and the first
                // computer only, as representative values for the whole topology.
                power = exper.Topology.GetCore(0).Power.ToString();
                latency = exper.Topology[0].NetworkLatency.ToString();
                bandwidth = exper.Topology[0].NetworkBandwidth.ToString();

                // The order of the values must match the grid's column order; total time is
                // rounded to 2 decimals for display.
                row = new string[] { number.ToString(),
                                     exper.DateTime.ToShortDateString(),
                                     exper.DateTime.ToShortTimeString(),
                                     exper.ExperimentTypeName,
                                     exper.Task.TaskName,
                                     exper.Task.MethodName,
                                     exper.Task.DataCount.ToString(),
                                     exper.Topology.TopologyName,
                                     exper.Topology.NumComputers.ToString(),
                                     exper.Topology[0].NumProcessors.ToString(),
                                     exper.Topology[0][0].NumCores.ToString(),
                                     power,
                                     latency,
                                     bandwidth,
                                     exper.Topology.ExchangeTypeName,
                                     header,
                                     pack,
                                     Math.Round(exper.Task.TimeAll, 2).ToString(),
                                     exper.Task.IsSolved.ToString() };

                DataGridViewRow gridRow = new DataGridViewRow();
                gridRow.CreateCells(dataGridViewExperiments, row);
                rows.Add(gridRow);
                number++;
            }
        }

        /// <summary>
        /// Builds evenly spaced points from start to end inclusive. The first and last points are
        /// set exactly, so end is always the final point even if the range is not a multiple of
        /// step.
        /// </summary>
        private double[] GetAbscissaDataByRange(double start, double end, double step)
        {
            // Example: 2 to 25 step 1 gives (23 / 1) + 1 = 24 points; 10 to 1000 step 10 gives 100
            // points. Convert.ToInt32 rounds the quotient to the nearest integer.
            int pointCount = Convert.ToInt32((end - start) / step) + 1;
            double[] abscissaData = new double[pointCount];
            // When start equals end, pointCount is 1 and the next line overwrites the single point
            // with end.
            abscissaData[0] = start;
            abscissaData[pointCount - 1] = end;
            for (int i = 1; i < pointCount - 1; i++) abscissaData[i] = start + i * step;
            return abscissaData;
        }

        /// <summary>
        /// Returns the X values for one experiment; only NumData depends on the experiment (its
        /// data count range), and the other axes use fixed ranges.
        /// </summary>
        private double[] GetAbscissaData(AbscissaType abscissaType, Experiment experiment)
        {
            switch (abscissaType)
            {
                // По оси абцисс отложено число элементов данных.
                case AbscissaType.NumData:
                    return GetAbscissaDataByRange(experiment.Task.MinDataCount, experiment.Task.MaxDataCount, experiment.Task.DataCountStep);

                // По оси абцисс отложено число компьютеров.
                case AbscissaType.NumComputers:
                    return GetAbscissaDataByRange(2, 25, 1);

                // По оси абцисс отложено число процессоров.
                case AbscissaType.NumProcs:
                    return GetAbscissaDataByRange(1, 2, 1);

                // По оси абцисс отложено число ядер.
                case AbscissaType.NumCores:
                    // Core counts are not evenly spaced, so they are listed directly.
                    return new double[] { 1, 2, 4 };

                // По оси абцисс отложена производительность процессорных ядер.
                case AbscissaType.CpuPower:
                    return GetAbscissaDataByRange(10, 1000, 10);

                // По оси абцисс отложено значение латентности сетей передачи данных.
                case AbscissaType.Latency:
                    return GetAbscissaDataByRange(10, 200, 10);

                // По оси абцисс отложено значение пропускных способностей сетей передачи данных.
                case AbscissaType.Bandwidth:
                    return GetAbscissaDataByRange(100, 2500, 100);
            }
            return null;
        }

        /// <summary>
        /// Fills one Y value per X value by changing the given experiment in place and then asking
        /// its task for a time, so callers must pass a copy they can discard. Each step sets only
        /// the varied parameter, and the others keep the experiment's original values.
        /// </summary>
        private double[] GetOrdinateData(double[] aData, AbscissaType abscissaType, OrdinateType ordinateType, Experiment experiment)
        {
            double[] ordinateData = new double[aData.Length];

            // Read before the loop, because SetNumComputers below changes the topology these
            // values come from.
            int numComputers = experiment.Topology.NumComputers;
            int numProcs = experiment.Topology[0].NumProcessors;
            // Gives cores per processor from the computer-wide core count; for example, 8 cores on
            // 2 processors gives 4.
            int numCores = experiment.Topology[0].NumCores / numProcs;

            for (int i = 0; i < ordinateData.Length; i++)
            {
                // Для решения задачи устанавливается конфигурация выч. системы.
                switch (abscissaType)
                {
                    // По оси абцисс отложено число элементов данных.
                    case AbscissaType.NumData:
                        // X values are doubles, so each one is converted back to an integer count
                        // or setting before it is applied.
                        experiment.Task.DataCount = Convert.ToInt32(aData[i]);
                        break;

                    // По оси абцисс отложено число компьютеров.
                    case AbscissaType.NumComputers:
                        // Rebuilds the topology with the new computer count while keeping the
                        // original processors per computer and cores per processor.
                        experiment.Topology.SetNumComputers(Convert.ToInt32(aData[i]), numProcs, numCores);
                        break;

                    // По оси абцисс отложено число процессоров.
                    case AbscissaType.NumProcs:
                        experiment.Topology.SetNumComputers(numComputers, Convert.ToInt32(aData[i]), numCores);
                        break;

                    // По оси абцисс отложено число ядер.
                    case AbscissaType.NumCores:
                        experiment.Topology.SetNumComputers(numComputers, numProcs, Convert.ToInt32(aData[i]));
                        break;

                    // По оси абцисс отложена производительность процессорных ядер.
                    case AbscissaType.CpuPower:
                        // Sets the same power on every core of every processor of every computer.
                        for (int c = 0; c < experiment.Topology.NumComputers; c++)
                        {
                            for (int p = 0; p < experiment.Topology[c].NumProcessors; p++)
                            {
                                for (int core = 0; core < experiment.Topology[c][p].NumCores; core++) experiment.Topology[c][p][core].Power = Convert.ToInt32(aData[i]);
                            }
                        }
                        break;

                    // По оси абцисс отложено значение латентности сетей передачи данных.
                    case AbscissaType.Latency:
                        for (int c = 0; c < experiment.Topology.NumComputers; c++) experiment.Topology[c].NetworkLatency = Convert.ToInt32(aData[i]);
                        break;
                    
                    // По оси абцисс отложено значение пропускных способностей сетей передачи данных.
                    case AbscissaType.Bandwidth:
                        for (int c = 0; c < experiment.Topology.NumComputers; c++) experiment.Topology[c].NetworkBandwidth = Convert.ToInt32(aData[i]);
                        break;
                }

                // По оси ординат определены характеристики задачи.
                switch (ordinateType)
                {
                    // По оси ординат отложено время решения задачи с выбранными установками решения в выч. системе.
                    case OrdinateType.Time:
                        // The parallel time is divided by 1,000,000 before plotting.
                        ordinateData[i] = experiment.Task.GetParallelTime(experiment.Topology) / 1000000;
                        break;

                    // По оси ординат отложена величина ускорения решения задачи с выбранными установками решения в выч. системе.
                    case OrdinateType.Acceleration:
                        // Acceleration is the sequential time, at the power of the first core,
                        // divided by the parallel time for the current configuration.
                        ordinateData[i] = experiment.Task.GetSequentialTime(experiment.Topology.GetCore(0).Power) / experiment.Task.GetParallelTime(experiment.Topology);
                        break;
                }
            }

            return ordinateData;
        }

        /// <summary>
        /// Clears the plot and draws one line for each selected experiment that belongs to a single
        /// task.
        /// </summary>
        private void ReDrawPlotSurface2D()
        {
            plotSurface2D.Clear();

            string taskName = "";

            // The rows of other tasks are deselected after the loop: deselecting changes the
            // selection being walked and redraws the plot from the SelectionChanged handler.
            DataGridViewRow[] selectedRows = new DataGridViewRow[dataGridViewExperiments.SelectedRows.Count];
            dataGridViewExperiments.SelectedRows.CopyTo(selectedRows, 0);
            List<DataGridViewRow> otherTaskRows = new List<DataGridViewRow>();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                // Each experiment is cloned, so the changes GetOrdinateData makes to the topology
                // and data count never reach the stored results.
                Experiment exper = (Experiment)results[Convert.ToInt32(selectedRows[i].Cells[0].Value) - 1].Clone();

                // The first row that gets plotted fixes taskName; later rows for a different task
                // are collected and deselected below.
                if (taskName == "" || taskName == exper.Task.TaskName)
                {   
                    // Differential equation and optimization tasks are skipped without fixing
                    // taskName.
                    if (!(exper.Task is DifferentialEquationTask) &&
                        !(exper.Task is OptimizationTask))
                    {
                        taskName = exper.Task.TaskName;

                        double[] abscissaData = GetAbscissaData(abscissaType, exper);

                        LinePlot linePlot = new LinePlot();
                        linePlot.AbscissaData = abscissaData;
                        linePlot.OrdinateData = GetOrdinateData(abscissaData, abscissaType, ordinateType, exper);
                        // The colour is chosen by the row's position in the selection, so lines
                        // are told apart by selection order.
                        linePlot.Pen = new Pen(Tools.GetStandardColor(i), 2);
                        linePlot.Label = exper.Name + " (" + exper.DateTime.ToShortTimeString() + ")";

                        plotSurface2D.Add(linePlot);
                    } 
                }
                else otherTaskRows.Add(selectedRows[i]);
            }
            foreach (DataGridViewRow row in otherTaskRows)
                row.Selected = false;

            // Count axes get a major tick at every whole number; for the other axes the step is
            // set to NaN.
            if (plotSurface2D.XAxis1 != null) ((LinearAxis)plotSurface2D.XAxis1).LargeTickStep = abscissaType == AbscissaType.NumComputers ||
                                                                                                 abscissaType == AbscissaType.NumProcs || 
                                                                                                 abscissaType == AbscissaType.NumCores ? 1 : double.NaN;

            // The legend sits inside the plot at the top-left corner, 8 units below the top edge.
            Legend legend = new Legend();
            legend.AttachTo(NPlot.PlotSurface2D.XAxisPosition.Top, NPlot.PlotSurface2D.YAxisPosition.Left);
            legend.VerticalEdgePlacement = Legend.Placement.Inside;
            legend.HorizontalEdgePlacement = Legend.Placement.Inside;
            legend.YOffset = 8;
            plotSurface2D.Legend = legend;
            plotSurface2D.LegendZOrder = 1;

            plotSurface2D.Refresh();
        }

        /// <summary>
        /// Records the first selected experiment (the stored object, not a copy) and closes the
        /// form so the caller can read RestoringExperiment.
        /// </summary>
        private void toolStripMenuItemRestoreExperiment_Click(object sender, EventArgs e)
        {
            if (dataGridViewExperiments.SelectedRows.Count == 0) return;
            RestoringExperiment = results[Convert.ToInt32(dataGridViewExperiments.SelectedRows[0].Cells[0].Value) - 1];
            Close();
        }

        /// <summary>
        /// Shows the print dialog and prints only if the user confirms; doc_PrintPage draws the
        /// page.
        /// </summary>
        private void toolStripMenuItemPrintExperiment_Click(object sender, EventArgs e)
        {
            PrintDialog dialog = new PrintDialog();
            PrintDocument doc = new PrintDocument();

            doc.PrintPage += new PrintPageEventHandler(doc_PrintPage);
            dialog.Document = doc;
            if (dialog.ShowDialog() != DialogResult.OK) return;
            doc.Print();
        }

        /// <summary>
        /// Renders the form and then draws its controls over the same bitmap, at the page origin;
        /// the bitmap is disposed once drawn.
        /// </summary>
        private void doc_PrintPage(object sender, PrintPageEventArgs ev)
        {
            Bitmap bmp = new Bitmap(Width, Height);
            DrawToBitmap(bmp, new Rectangle(0, 0, Width, Height));
            Tools.DrawControlsToBitmap(this, bmp, Point.Empty);
            ev.Graphics.DrawImage(bmp, new Point(0, 0));
            bmp.Dispose();
        }

        /// <summary>
        /// Removes the experiment of the first selected row, then rebuilds the grid so the row
        /// numbers match the shortened list again.
        /// </summary>
        private void toolStripMenuItemRemoveExperiment_Click(object sender, EventArgs e)
        {
            if (dataGridViewExperiments.Rows.Count <= 0) return;
            results.RemoveAt((Convert.ToInt32(dataGridViewExperiments.SelectedRows[0].Cells[0].Value) - 1));
            InitDataGridViewExperiments();
        }

        /// <summary>
        /// Clears the shared list and leaves an empty grid.
        /// </summary>
        private void toolStripMenuItemClearResults_Click(object sender, EventArgs e)
        {
            if (results == null) return;
            results.Clear();
            InitDataGridViewExperiments();
        }

        /// <summary>
        /// Copies the plot surface, at its current on-screen size, to the clipboard as an image.
        /// </summary>
        private void toolStripMenuItemCopyPlot_Click(object sender, EventArgs e)
        {
            Bitmap bmp = new Bitmap(plotSurface2D.Width, plotSurface2D.Height);
            plotSurface2D.DrawToBitmap(bmp, new Rectangle(0, 0, plotSurface2D.Width, plotSurface2D.Height));
            Clipboard.SetImage(bmp);
        }

        /// <summary>
        /// Prints only the plot through doc_PrintPlotSurface after the user confirms the dialog.
        /// </summary>
        private void toolStripMenuItemPrintPlot_Click(object sender, EventArgs e)
        {
            PrintDialog dialog = new PrintDialog();
            PrintDocument doc = new PrintDocument();

            doc.PrintPage += new PrintPageEventHandler(doc_PrintPlotSurface);
            dialog.Document = doc;
            if (dialog.ShowDialog() != DialogResult.OK) return;
            doc.Print();
        }

        /// <summary>
        /// Draws a bitmap of the plot surface at its on-screen size at the top-left of the page,
        /// then disposes it.
        /// </summary>
        private void doc_PrintPlotSurface(object sender, PrintPageEventArgs ev)
        {
            Bitmap bmp = new Bitmap(plotSurface2D.Width, plotSurface2D.Height);
            plotSurface2D.DrawToBitmap(bmp, new Rectangle(0, 0, plotSurface2D.Width, plotSurface2D.Height));
            ev.Graphics.DrawImage(bmp, new Point(0, 0));
            bmp.Dispose();
        }

        /// <summary>
        /// With no selection the plot is just redrawn empty; otherwise rows are restyled before the
        /// redraw.
        /// </summary>
        private void dataGridViewExperiments_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewExperiments.SelectedRows.Count == 0)
            {
                ReDrawPlotSurface2D();
                return;
            }

            DataGridViewCellStyle disabledStyle = new DataGridViewCellStyle();
            disabledStyle.ForeColor = Color.Gray;

            // The first selected row sets the reference task name.
            string taskName = results[Convert.ToInt32(dataGridViewExperiments.SelectedRows[0].Cells[0].Value) - 1].Task.TaskName;
            for (int i = 0; i < dataGridViewExperiments.Rows.Count; i++)
            {
                // Rows of the same task get a new default style, and all other rows share the grey
                // style to show they cannot be plotted together.
                if (results[Convert.ToInt32(dataGridViewExperiments.Rows[i].Cells[0].Value) - 1].Task.TaskName == taskName) dataGridViewExperiments.Rows[i].DefaultCellStyle = new DataGridViewCellStyle();
                else dataGridViewExperiments.Rows[i].DefaultCellStyle = disabledStyle;
            }
            ReDrawPlotSurface2D();
        }

        /// <summary>
        /// Labels the Y axis with the chosen item's text when the axis exists, then maps index 0
        /// and 1 to time and acceleration.
        /// </summary>
        private void comboBoxY_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (plotSurface2D.YAxis1 != null) plotSurface2D.YAxis1.Label = comboBoxY.Items[comboBoxY.SelectedIndex].ToString();
            switch (comboBoxY.SelectedIndex)
            {
                case 0:
                    ordinateType = OrdinateType.Time;
                    break;

                case 1:
                    ordinateType = OrdinateType.Acceleration;
                    break;
            }

            ReDrawPlotSurface2D();
        }

        /// <summary>
        /// Labels the X axis with the chosen item's text when the axis exists, maps indices 0–6 to
        /// AbscissaType in declaration order, then redraws.
        /// </summary>
        private void comboBoxX_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (plotSurface2D.XAxis1 != null) plotSurface2D.XAxis1.Label = comboBoxX.Items[comboBoxX.SelectedIndex].ToString();
            switch (comboBoxX.SelectedIndex)
            {
                case 0:
                    abscissaType = AbscissaType.NumData;
                    break;

                case 1:
                    abscissaType = AbscissaType.NumComputers;
                    break;

                case 2:
                    abscissaType = AbscissaType.NumProcs;
                    break;

                case 3:
                    abscissaType = AbscissaType.NumCores;
                    break;

                case 4:
                    abscissaType = AbscissaType.CpuPower;
                    break;

                case 5:
                    abscissaType = AbscissaType.Latency;
                    break;

                case 6:
                    abscissaType = AbscissaType.Bandwidth;
                    break;
            }

            ReDrawPlotSurface2D();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {

        }


    }
}
