/*
 * Displays one experiment and steps through it. One Computer control is placed for each topology
 * computer in the left group box, and the right group box draws the task's data state with a 3-D
 * or a GDI plot builder. Timings, progress and iteration status appear below the plot.
 * InitFormByExperiment binds the form to an experiment and runs from the constructor and again on
 * each rebind. Outside code calls MakeStep to advance the task by one visible iteration. The
 * task's NeedDataExchange event is animated right on the UI thread with Application.DoEvents and
 * Thread.Sleep, so while a step runs, a close request is refused and recorded in IsNeedClose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace ParaLab
{
    public partial class FormExperiment : Form
    {

        #region Properties and fields

        /// <summary>
        /// Global index
        /// </summary>
        public int ExperimentIndex
        {
            // Set only by InitFormByExperiment. When auto-recording, MakeStep uses it to choose
            // which list in FormMain.Results gets the copy of a finished experiment.
            get { return experimentIndex; }
        }
        /// <summary>
        /// Index in the global experiment list
        /// </summary>
        private int experimentIndex;


        /// <summary>
        /// Experiment
        /// </summary>
        private Experiment experiment;
        private ToolStripMenuItem menuItemTask;
        public ToolStripMenuItem MenuItemTask
        {
            get { return menuItemTask; }
            set 
            {
                menuItemTask = value;
            }
        }

        /// <summary>
        /// Array of computers
        /// </summary>
        private Computer[] computers;

        /// <summary>
        /// Data visualization object
        /// </summary>
        private PlotComponents.PlotBuilder plotBuilder;

        /// <summary>
        /// Data visualization object for optimization tasks
        /// </summary>
        private PlotComponentsGDI.PlotBuilder plotBuilderGDI;

        /// <summary>
        /// Stored iteration pictures
        /// </summary>
        private List<List<Bitmap>> iterationPictures;
        /// <summary>
        /// Holds one bitmap list per core, indexed by core number. The lists are cleared when a run
        /// starts and appended after each visible step. The iteration pictures window receives
        /// these same list objects, so InitFormByExperiment must call Init on that window after it
        /// replaces them.
        /// </summary>
        public List<List<Bitmap>> IterationPictures
        {
            get { return iterationPictures; }
            private set { iterationPictures = value; }
        }

        /// <summary>
        /// Chooses how Task_NeedDataExchange animates exchanges: moving package images or
        /// highlighted pipes. Any other value draws no animation, but the snapshots are still taken
        /// and disposed.
        /// </summary>
        private ExchangeVisualizationType exchangeVisualizationType;
        public ExchangeVisualizationType ExchangeVisualizationType
        {
            get { return exchangeVisualizationType; }
            set { exchangeVisualizationType = value; }
        }

        /// <summary>
        /// Sets the milliseconds slept per animation frame in package mode. Pipe highlighting holds
        /// each phase for eight times this value.
        /// </summary>
        private int timeDataDelay = 50;
        public int TimeDataDelay
        {
            get { return timeDataDelay; }
            set { timeDataDelay = value; }
        }

        /// <summary>
        /// Sets the milliseconds slept at the end of every emulated MakeStep. The sleep runs on the
        /// UI thread, so the form does not respond during it.
        /// </summary>
        private int timeIterationDelay = 1000;
        public int TimeIterationDelay
        {
            get { return timeIterationDelay; }
            set { timeIterationDelay = value; }
        }

        /// <summary>
        /// Only stored by this form and never read here.
        /// </summary>
        private bool isRunBySteps = false;
        public bool IsRunBySteps
        {
            get { return isRunBySteps; }
            set { isRunBySteps = value; }
        }




        /// <summary>
        /// Only stored by this form and never read here.
        /// </summary>
        private bool isRunSeries = false;
        public bool IsRunSeries
        {
            get { return isRunSeries; }
            set { isRunSeries = value; }
        }



        /// <summary>
        /// Decides whether a new run regenerates the initial data. InitFormByExperiment generates
        /// the data and clears the flag. The first start after binding then reuses that data and
        /// sets the flag, so every later start regenerates. Setting IsChanged to true also sets the
        /// flag.
        /// </summary>
        private bool isNeedGenerateInitData = false;
        public bool IsNeedGenerateInitData
        {
            get { return isNeedGenerateInitData; }
            set { isNeedGenerateInitData = value; }
        }


        /// <summary>
        /// When true, the next emulated MakeStep begins a new run: it clears the pictures, resets
        /// progress and calls Task.Start. MakeStep sets it to false, and nothing in this form sets
        /// it back.
        /// </summary>
        private bool isStartTask = true;
        public bool IsStartTask
        {
            get { return isStartTask; }
            set { isStartTask = value; }
        }




        private bool isChanged = false;
        public bool IsChanged
        {
            get { return isChanged; }
            set
            {
                // Setting the value to false only stores it. Setting it to true also resets the
                // status, timing and progress labels to the task-formulating state. That reset
                // reads experiment.Task, so an experiment must already be bound.
                isChanged = value;
                if (value)
                {
                    IsNeedGenerateInitData = true;
                    progressBarExperiment.Value = 0;
                    progressBarExperiment.Maximum = experiment.Task.MaxIterations;
                    labelTimeAll.Text = "0";
                    labelTimeCalculations.Text = "0";
                    labelTimeDataExchange.Text = "0";
                    toolStripStatusLabelIteration.Text = Properties.Resources.TaskFormulating;
                    labelIterationDescription.Text = "";
                }
            }
        }

        /// <summary>
        /// MakeStep sets this when a cluster experiment cannot start, so the caller can stop
        /// running steps. The internal setter lets code in the same assembly clear it again.
        /// </summary>
        private bool isNeedStop = false;
        public bool IsNeedStop
        {
            get { return isNeedStop; }
            internal set { isNeedStop = value; }
        }


        /// <summary>
        /// Is false for the whole of MakeStep. The exchange animation calls Application.DoEvents,
        /// so a close request can be handled in the middle of a step, and
        /// FormExperiment_FormClosing checks this flag to refuse it.
        /// </summary>
        private bool isCanClose = true;


        /// <summary>
        /// Set when a close was refused during a step. Its public getter lets the code that runs
        /// MakeStep see afterwards that a close was asked for.
        /// </summary>
        private bool isNeedClose = false;
        public bool IsNeedClose
        {
            get { return isNeedClose; }
            private set { isNeedClose = value; }
        }

        #endregion




        #region Constructors and initializers

        /// <summary>
        /// Create experiment form
        /// </summary>
        /// <param name="experimentIndex">index</param>
        /// <param name="experiment">experiment</param>
        public FormExperiment(int experimentIndex, Experiment experiment)
        {
            // Must run before InitFormByExperiment, which uses the group boxes, labels and
            // progress bar created here.
            InitializeComponent();
            // A new form has no MdiParent yet, so the iteration-pictures sync inside
            // InitFormByExperiment is skipped on this first bind.
            InitFormByExperiment(experimentIndex, experiment);

            // This DoubleClick handler is attached here, not in InitializeComponent.
            groupBoxDataState.DoubleClick += new EventHandler(groupBoxDataState_DoubleClick);
        }


        /// <summary>
        /// Opens the data-state window that draws the data as the data-state box does.
        /// </summary>
        void groupBoxDataState_DoubleClick(object sender, EventArgs e)
        {
            ((FormMain)MdiParent).ShowDataState(experiment.Task.DrawDataState, null, false, false);
        }

        /// <summary>
        /// Opens the data-state window with its own 3-D plot builder.
        /// </summary>
        void PlotBuilder_DoubleClick(object sender, EventArgs e)
        {
            ((FormMain)MdiParent).ShowDataState(experiment.Task.DrawDataState, null, true, false);
        }

        /// <summary>
        /// Opens the data-state window with its own GDI+ plot builder for the optimization task.
        /// </summary>
        void PlotBuilderGDI_DoubleClick(object sender, EventArgs e)
        {
            ((FormMain)MdiParent).ShowDataState(null, ((OptimizationTask)experiment.Task).DrawDataStateOpt, false, true);
        }

        void Computer_DoubleClick(object sender, EventArgs e)
        {
            FormMain formMain = (FormMain)MdiParent;
            // Acts only for emulation experiments with a chosen core. A negative SelectedCore
            // means no core is selected, and only emulation runs fill IterationPictures.
            if (experiment.Type != ExperimentType.Emulation ||
                experiment.Topology.SelectedCore < 0)
                return;

            // Reuses an open pictures window by re-initializing it with the selected core, instead
            // of opening a second window.
            if (formMain.FormIterationPictures == null)
                formMain.ShowIterationPictures(experiment.Topology.SelectedCore, IterationPictures);
            else formMain.FormIterationPictures.Init(experiment.Topology.SelectedCore, IterationPictures);
        }

        /// <summary>
        /// Locate all computers on the computational field
        /// </summary>
        private void LocateComputers()
        {
            // Topology locations are recomputed from the current group box bounds, which is why
            // this method runs both on binding and on every resize.
            experiment.Topology.CalculateLocations(
                groupBoxExperiment.Bounds);
            for (int i = 0; i < experiment.Topology.NumComputers; i++)
            {
                // The control gets its bounds and size before it is placed, because the centring
                // below reads Width and Height.
                computers[i].Rect = groupBoxExperiment.Bounds;
                computers[i].SetSizeAndLocateCores();
                // Centres the control on the topology point. For example, a point at (200,150)
                // with an 80×60 control gives Location (160,120).
                computers[i].Location = new Point(experiment.Topology.GetComputerLocation(i).X - computers[i].Width / 2,
                    experiment.Topology.GetComputerLocation(i).Y - computers[i].Height / 2);
            }
        }




        /// <summary>
        /// Initialize Form by experiment
        /// </summary>
        /// <param name="experimentIndex">index in the global experiment list</param>
        /// <param name="experiment">experiment</param>
        public void InitFormByExperiment(int experimentIndex, Experiment experiment)
        {
            this.experimentIndex = experimentIndex;
            this.experiment = experiment;

            // Every bind starts from the task's default offset, which sets how many task steps one
            // MakeStep performs.
            experiment.Task.IterationOffset = experiment.Task.DefaultIterationOffset;
            // Initial data is generated here and the flag is cleared, so the first run after
            // binding uses this data instead of generating it again.
            experiment.Task.GenerateInitData();
            IsNeedGenerateInitData = false;

            this.Text = experiment.Name;



            // On a rebind the old computer controls are disposed and detached. On the first bind
            // the array is still null.
            if (computers != null)
            {
                for (int i = 0; i < computers.Length; i++)
                {
                    computers[i].Dispose();
                    groupBoxExperiment.Controls.Remove(computers[i]);
                }
            }

            // Control i stands for topology computer i. Task_NeedDataExchange relies on this when
            // it indexes computers by the result of GetComputerByCore.
            computers = new Computer[experiment.Topology.NumComputers];
            for (int i = 0; i < experiment.Topology.NumComputers; i++)
            {
                computers[i] = new Computer(i, experiment, groupBoxExperiment.Bounds);
                computers[i].DoubleClick += new EventHandler(Computer_DoubleClick);
                groupBoxExperiment.Controls.Add(computers[i]);
            }
            LocateComputers();


            // Creates one empty list per core. Earlier lists are dropped, not reused.
            IterationPictures = new List<List<Bitmap>>();
            for (int i = 0; i < experiment.Topology.NumCores; i++)
                IterationPictures.Add(new List<Bitmap>());
            // An open pictures window is pointed at the new lists.
            FormMain formMain = MdiParent as FormMain;
            // Is skipped during construction, when MdiParent is still null.
            if (formMain != null && formMain.FormIterationPictures != null)
                formMain.FormIterationPictures.Init(experiment.Topology.SelectedCore, IterationPictures);


            // Removing each handler before adding it keeps one subscription when the same task is
            // bound again. Removing a handler that was never attached does nothing.
            experiment.Task.NeedVisualRefresh -= Task_NeedVisualRefresh;
            experiment.Task.NeedVisualRefresh += new EventHandler<EventArgs>(Task_NeedVisualRefresh);

            experiment.Task.NeedDataExchange -= Task_NeedDataExchange;
            experiment.Task.NeedDataExchange += new EventHandler<EventArgs>(Task_NeedDataExchange);

            // The bar runs from 0 to MaxIterations. MakeStep later sets it to Iteration−1 or to
            // Maximum.
            progressBarExperiment.Minimum = 0;
            progressBarExperiment.Maximum = experiment.Task.MaxIterations;
            progressBarExperiment.Value = 0;

            groupBoxDataState.Text = experiment.Task.DataStateDescription;
            // An existing plot control is disposed and all children are removed before a new
            // builder is added, and the minimum size is cleared for tasks without a 3-D plot.
            if (groupBoxDataState.Controls.Count != 0)
            {
                groupBoxDataState.MinimumSize = new Size(0, 0);
                groupBoxDataState.Controls[0].Dispose();
                groupBoxDataState.Controls.Clear();
            }
            if (experiment.Task.IsUsing3DVisualization)
            {
                // The plot is sized Width−10 by Height−20. A 15×25 minimum keeps that at least 5×5
                // instead of zero or negative.
                groupBoxDataState.MinimumSize = new Size(15, 25);
                this.plotBuilder = new PlotComponents.PlotBuilder();
                this.plotBuilder.Width = groupBoxDataState.Width - 10;
                this.plotBuilder.Height = groupBoxDataState.Height - 20;
                this.plotBuilder.Location = new Point(5, 15);
                this.plotBuilder.DoubleClick += new EventHandler(PlotBuilder_DoubleClick);
                groupBoxDataState.Controls.Add(this.plotBuilder);
            }
            // An optimization task gets a GDI builder. groupBoxDataState_Paint draws with it in
            // place of the 3-D builder whenever it is set.
            if (experiment.Task is OptimizationTask)
            {
                this.plotBuilderGDI = new PlotComponentsGDI.PlotBuilder();
                this.plotBuilderGDI.Width = groupBoxDataState.Width - 10;
                this.plotBuilderGDI.Height = groupBoxDataState.Height - 20;
                this.plotBuilderGDI.Location = new Point(5, 15);
                this.plotBuilderGDI.DoubleClick += new EventHandler(PlotBuilderGDI_DoubleClick);
                groupBoxDataState.Controls.Add(this.plotBuilderGDI);
            }






            labelTopologyName.Text = experiment.Topology.TopologyName;
            labelTaskName.Text = experiment.Task.TaskName;
            labelMethodName.Text = experiment.Task.MethodName;
            labelTimeAll.Text = "0";
            labelTimeCalculations.Text = "0";
            labelTimeDataExchange.Text = "0";
            toolStripStatusLabelIteration.Text = Properties.Resources.TaskFormulating;
            labelIterationDescription.Text = "";

            // The overridden Refresh also repaints both group boxes, so the topology and the new
            // data state appear at once.
            this.Refresh();
        }

        #endregion


        #region Actions

        /// <summary>
        /// Proceed with step
        /// </summary>
        public void MakeStep()
        {
            // Cleared before any work so that a close arriving through DoEvents during the step is
            // deferred.
            isCanClose = false;
            switch (experiment.Type)
            {
                case ExperimentType.Emulation:
                    {
                        if (IsStartTask)
                        {
                            // For example, after binding the flag is false, so the first start
                            // only sets it and uses the data made at binding. The next start finds
                            // it true and regenerates.
                            if (!IsNeedGenerateInitData)
                                IsNeedGenerateInitData = true;
                            else
                            {
                                experiment.Task.GenerateInitData();
                                this.Refresh();
                            }

                            // Pictures from the previous run are discarded, and an open pictures
                            // window is redrawn empty.
                            for (int i = 0; i < experiment.Topology.NumCores; i++)
                                IterationPictures[i].Clear();
                            if (((FormMain)MdiParent).FormIterationPictures != null)
                                ((FormMain)MdiParent).FormIterationPictures.RefreshIterationPictures();

                            IsStartTask = false;
                            // Assigning false only stores the flag, so the labels are not reset
                            // here.
                            IsChanged = false;
                            progressBarExperiment.Value = 0;
                            experiment.Task.Start();
                        }

                        // Once the task has completed, further calls do nothing except restore
                        // isCanClose.
                        if (experiment.Task.IsCompleted)
                        {
                            isCanClose = true;
                            break;
                        }


                        this.Cursor = Cursors.WaitCursor;
                        // Before the task advances, the status shows the iteration being started.
                        toolStripStatusLabelIteration.Text = Tools.MakeStringByTemplate(Properties.Resources.IterationFrom,
                            experiment.Task.Iteration, experiment.Task.MaxIterations);
                        labelIterationDescription.ForeColor = Color.FromArgb(0, 70, 213);
                        labelIterationDescription.Text = experiment.Task.IterationDescription;
                        // Exchange animation is turned off for the IterationOffset−1 silent steps
                        // and back on for the final visible step. For example, an offset of 5
                        // gives 4 silent steps and 1 visible step. An offset of 1 or less gives
                        // only the visible step.
                        experiment.Task.IsNeedDataExchangeVisualization = false;
                        for (int i = 0; i < experiment.Task.IterationOffset - 1; i++)
                        {
                            experiment.Task.MakeStep(experiment.Topology);
                            if (experiment.Task.IsCompleted)
                                break;
                        }

                        // Optimization tasks show Iteration+1 after the silent steps, and other
                        // tasks show Iteration.
                        if (experiment.Task is OptimizationTask)
                            toolStripStatusLabelIteration.Text = Tools.MakeStringByTemplate(Properties.Resources.IterationFrom,
                                experiment.Task.Iteration + 1, experiment.Task.MaxIterations);
                        else
                            toolStripStatusLabelIteration.Text = Tools.MakeStringByTemplate(Properties.Resources.IterationFrom,
                                experiment.Task.Iteration, experiment.Task.MaxIterations);

                        this.Cursor = Cursors.Arrow;
                        experiment.Task.IsNeedDataExchangeVisualization = true;








                        // The visible step is skipped if the task completed during the silent
                        // steps.
                        if (!experiment.Task.IsCompleted)
                            experiment.Task.MakeStep(experiment.Topology);
                        this.Refresh();


                        // Each core's list gets the pictures the task returns for that core after
                        // this step.
                        for (int i = 0; i < experiment.Topology.NumCores; i++)
                            IterationPictures[i].AddRange(experiment.Task.GetIterationPictures(i));
                        if (((FormMain)MdiParent).FormIterationPictures != null)
                            ((FormMain)MdiParent).FormIterationPictures.RefreshIterationPictures();

                        // Blocks the UI thread for TimeIterationDelay milliseconds before the
                        // results are shown.
                        Thread.Sleep(TimeIterationDelay);

                        if (experiment.Task.IsCompleted)
                        {
                            // On completion the status shows Iteration−1. The description is
                            // updated only if the task asks for it.
                            toolStripStatusLabelIteration.Text = Tools.MakeStringByTemplate(Properties.Resources.IterationFrom,
                                experiment.Task.Iteration - 1, experiment.Task.MaxIterations);
                            if (experiment.Task.IsNeedDescriptionAfterCompleting)
                                labelIterationDescription.Text = experiment.Task.IterationDescription;
                        }

                        // Raw times are divided by 1,000,000 and printed with six decimals, so
                        // 2,500,000 shows as 2.500000. A completed task shows the parallel times
                        // computed for the topology, and a running task shows its running totals.
                        if (experiment.Task.IsCompleted)
                        {
                            labelTimeAll.Text = (experiment.Task.GetParallelTime(experiment.Topology) / 1000000).ToString("F6");
                            labelTimeCalculations.Text = (experiment.Task.GetParallelCalcTime(experiment.Topology) / 1000000).ToString("F6");
                            labelTimeDataExchange.Text = (experiment.Task.GetParallelExchangeTime(experiment.Topology) / 1000000).ToString("F6");
                        }
                        else
                        {
                            labelTimeAll.Text = (experiment.Task.TimeAll / 1000000).ToString("F6");
                            labelTimeCalculations.Text = (experiment.Task.TimeCalculations / 1000000).ToString("F6");
                            labelTimeDataExchange.Text = (experiment.Task.TimeDataExchange / 1000000).ToString("F6");
                        }
                        // ProgressBar rejects a Value outside Minimum..Maximum, so Iteration−1
                        // must stay between 0 and MaxIterations while the task runs.
                        progressBarExperiment.Value = experiment.Task.IsCompleted ?
                            progressBarExperiment.Maximum : experiment.Task.Iteration - 1;


                        // The timestamp is set on the live experiment, and then a clone of it is
                        // stored, so the stored entry is not the object that later steps keep
                        // using.
                        if (experiment.Task.IsCompleted && ((FormMain)MdiParent).IsAutoRecord)
                        {
                            experiment.DateTime = DateTime.Now;
                            ((FormMain)MdiParent).Results[ExperimentIndex].Add((Experiment)experiment.Clone());
                        }
                        break;
                    }
                case ExperimentType.Cluster:
                    {
                        // No cluster is connected: the run stops at once with an error.
                        if (!experiment.StartCluster())
                        {
                            // Tells the caller to stop stepping. The error box follows.
                            IsNeedStop = true;
                            MessageBox.Show(Properties.Resources.ClusterNotConnected, Properties.Resources.Error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            // Restored for every experiment type, including the cluster path and the default case.
            isCanClose = true;
        }

        /// <summary>
        /// Called when the task raises NeedVisualRefresh. Refresh paints at once, so the data state
        /// and every computer control are redrawn before the task continues.
        /// </summary>
        private void Task_NeedVisualRefresh(object sender, EventArgs e)
        {
            groupBoxDataState.Refresh();
            for (int i = 0; i < experiment.Topology.NumComputers; i++)
                computers[i].Refresh();
        }
        private void Task_NeedDataExchange(object sender, EventArgs e)
        {
            // Exchanges play in three phases, in this order. vintra holds sender-side legs inside
            // a computer and exchanges that stay within one computer. vinter holds moves between
            // computers. voutra holds receiver-side legs inside the target computer.
            List<DataVisualizationScheme> vintra = new List<DataVisualizationScheme>();
            List<DataVisualizationScheme> vinter = new List<DataVisualizationScheme>();
            List<DataVisualizationScheme> voutra = new List<DataVisualizationScheme>();
            // Counts exchange pairs for each ordered pair of computers. For example, if cores on
            // computer 0 send two packages to computer 1, the count is 2, and both inter-computer
            // schemes use the multi-package image.
            int[,] pairCounts = new int[experiment.Topology.NumComputers, experiment.Topology.NumComputers];
            foreach (var pair in experiment.Task.ExchangePairs)
            {
                int computerFrom = experiment.Topology.GetComputerByCore(pair.From);
                int computerTo = experiment.Topology.GetComputerByCore(pair.To);
                pairCounts[computerFrom, computerTo]++;
            }


            foreach (var pair in experiment.Task.ExchangePairs)
            {
                if (experiment.Topology.GetComputerByCore(pair.From) == experiment.Topology.GetComputerByCore(pair.To))
                {
                    // within computer exchange
                    if (pair.From != pair.To)
                    {
                        int computer = experiment.Topology.GetComputerByCore(pair.From);
                        int maxSize = experiment.Topology.GetCoreLength(groupBoxExperiment.Bounds);
                        Bitmap packageImageIntra = experiment.Task.GetPackageImage(pair, maxSize);
                        List<Point> pathIntra = computers[computer].GetDataVisualizationPath(pair.From, pair.To);
                        // DrawImage places an image by its top-left corner, so each path point is
                        // moved back by half the image size and the image's centre follows the
                        // path. For example, a 20×20 image at point (100,50) is drawn at (90,40).
                        if (ExchangeVisualizationType == ParaLab.ExchangeVisualizationType.PackageSending)
                            for (int i = 0; i < pathIntra.Count; i++)
                                pathIntra[i] = new Point(pathIntra[i].X - packageImageIntra.Width / 2,
                                    pathIntra[i].Y - packageImageIntra.Height / 2);
                        vintra.Add(new DataVisualizationScheme(computer, computer, packageImageIntra, pathIntra));
                    }
                }
                else
                {
                    // between computer exchange
                    int computerFrom = experiment.Topology.GetComputerByCore(pair.From);
                    int computerTo = experiment.Topology.GetComputerByCore(pair.To);
                    Point pointFrom = experiment.Topology.GetComputerLocation(computerFrom);
                    Point pointTo = experiment.Topology.GetComputerLocation(computerTo);

                    int maxSize = experiment.Topology.GetCoreLength(groupBoxExperiment.Bounds);
                    Bitmap packageImageOutraProxy = experiment.Task.GetPackageImage(pair, maxSize);
                    // One package image is used when this pair is alone on its computer pair, and
                    // the multi-package image when several pairs share it.
                    Bitmap packageImageInter = pairCounts[computerFrom, computerTo] > 1 ?
                        experiment.Task.GetMultiPackageImage(maxSize) :
                        experiment.Task.GetPackageImage(pair, maxSize);

                    // A single-core computer has no inside leg. Otherwise the path from the
                    // sending core is requested with −1 in place of the destination core.
                    if (experiment.Topology[computerFrom].NumCores != 1)
                    {
                        List<Point> pathOuta1 = computers[computerFrom].GetDataVisualizationPath(pair.From, -1);
                        if (ExchangeVisualizationType == ParaLab.ExchangeVisualizationType.PackageSending)
                            for (int i = 0; i < pathOuta1.Count; i++)
                                pathOuta1[i] = new Point(pathOuta1[i].X - packageImageOutraProxy.Width / 2,
                                    pathOuta1[i].Y - packageImageOutraProxy.Height / 2);
                        // The sender-side leg is queued with the intra-computer exchanges so it
                        // plays in the first phase.
                        vintra.Add(new DataVisualizationScheme(computerFrom, computerFrom, packageImageOutraProxy, pathOuta1));
                    }

                    // The inter-computer path has just two points, the centres of the two
                    // computers.
                    List<Point> pathInter = new List<Point>();
                    pathInter.Add(experiment.Topology.GetComputerLocation(computerFrom));
                    pathInter.Add(experiment.Topology.GetComputerLocation(computerTo));
                    if (ExchangeVisualizationType == ParaLab.ExchangeVisualizationType.PackageSending)
                        for (int i = 0; i < pathInter.Count; i++)
                            pathInter[i] = new Point(pathInter[i].X - packageImageInter.Width / 2,
                                pathInter[i].Y - packageImageInter.Height / 2);
                    vinter.Add(new DataVisualizationScheme(computerFrom, computerTo, packageImageInter, pathInter));

                    // The receiver-side leg is requested with −1 in place of the source core and
                    // plays in the last phase.
                    if (experiment.Topology[computerTo].NumCores != 1)
                    {
                        List<Point> pathOuta2 = computers[computerTo].GetDataVisualizationPath(-1, pair.To);
                        if (ExchangeVisualizationType == ParaLab.ExchangeVisualizationType.PackageSending)
                            for (int i = 0; i < pathOuta2.Count; i++)
                                pathOuta2[i] = new Point(pathOuta2[i].X - packageImageOutraProxy.Width / 2,
                                    pathOuta2[i].Y - packageImageOutraProxy.Height / 2);
                        voutra.Add(new DataVisualizationScheme(computerTo, computerTo, packageImageOutraProxy, pathOuta2));
                    }
                }
            }

            // Drawing goes straight to the screen through CreateGraphics. The bitmaps hold what
            // the group box and each computer looked like before the animation, and redrawing them
            // erases the packages after each frame.
            Bitmap backScreen = new Bitmap(groupBoxExperiment.Width, groupBoxExperiment.Height);
            Bitmap[] backScreens = new Bitmap[experiment.Topology.NumComputers];
            Graphics graphicsBack = groupBoxExperiment.CreateGraphics();
            Graphics[] graphicsBacks = new Graphics[experiment.Topology.NumComputers];
            for (int i = 0; i < experiment.Topology.NumComputers; i++)
            {
                backScreens[i] = new Bitmap(computers[i].Width, computers[i].Height);
                graphicsBacks[i] = computers[i].CreateGraphics();
            }



            // Snapshots are taken once, before any phase, so every restore returns to the same
            // pre-exchange picture.
            groupBoxExperiment.DrawToBitmap(backScreen,
                new Rectangle(0, 0, groupBoxExperiment.Width, groupBoxExperiment.Height));
            for (int i = 0; i < experiment.Topology.NumComputers; i++)
                computers[i].DrawToBitmap(backScreens[i],
                    new Rectangle(0, 0, computers[i].Width, computers[i].Height));

            switch (this.ExchangeVisualizationType)
            {
                case ParaLab.ExchangeVisualizationType.PackageSending:
                    #region visualization in package sending style

                    if (vintra.Count != 0)
                    {
                        // Each frame draws every package at step i of numSteps along its path.
                        // DoEvents then lets the frame reach the screen, the thread sleeps, and
                        // all computers are restored from their snapshots.
                        int numSteps = DataExchangeTools.MaxDataSteps;
                        for (int i = 0; i < numSteps; i++)
                        {
                            foreach (DataVisualizationScheme scheme in vintra)
                            {
                                // For vintra schemes ComputerFrom equals ComputerTo, so the
                                // package is drawn on that computer's own surface.
                                graphicsBacks[scheme.ComputerFrom].DrawImage(
                                    scheme.PackageImage,
                                    DataExchangeTools.GetIntermediatePointOnPath(scheme.Path, i, numSteps)
                                    );
                            }
                            Application.DoEvents();
                            Thread.Sleep(TimeDataDelay);
                            for (int j = 0; j < experiment.Topology.NumComputers; j++)
                                graphicsBacks[j].DrawImage(backScreens[j], 0, 0);
                        }
                    }

                    if (vinter.Count != 0)
                    {
                        int numSteps = DataExchangeTools.MaxDataSteps;
                        for (int i = 0; i < numSteps; i++)
                        {
                            foreach (DataVisualizationScheme scheme in vinter)
                            {
                                // Adding back half the image size undoes the earlier top-left
                                // shift, so the pipe runs between the computer centres.
                                DataExchangeTools.HighlightPipe(graphicsBack, Pens.Black,
                                    new Point(scheme.Path[0].X + scheme.PackageImage.Width / 2,
                                        scheme.Path[0].Y + scheme.PackageImage.Height / 2),
                                    new Point(scheme.Path[1].X + scheme.PackageImage.Width / 2,
                                        scheme.Path[1].Y + scheme.PackageImage.Height / 2),
                                        experiment.Topology.AreComputersLinked(scheme.ComputerFrom, scheme.ComputerTo)
                                    );
                            }
                            foreach (DataVisualizationScheme scheme in vinter)
                            {
                                graphicsBack.DrawImage(
                                    scheme.PackageImage,
                                    DataExchangeTools.GetIntermediatePoint(scheme.Path[0], scheme.Path[1], i, numSteps,
                                        experiment.Topology.AreComputersLinked(scheme.ComputerFrom, scheme.ComputerTo))
                                    );
                            }
                            Application.DoEvents();
                            Thread.Sleep(TimeDataDelay);
                            // Restoring the whole group box snapshot erases both the packages and
                            // the pipe highlight from this frame.
                            graphicsBack.DrawImage(backScreen, 0, 0);
                        }
                    }

                    if (voutra.Count != 0)
                    {
                        int numSteps = DataExchangeTools.MaxDataSteps;
                        for (int i = 0; i < numSteps; i++)
                        {
                            foreach (DataVisualizationScheme scheme in voutra)
                            {
                                // For voutra schemes ComputerFrom is the receiving computer, so
                                // the package moves over the target's surface.
                                graphicsBacks[scheme.ComputerFrom].DrawImage(
                                    scheme.PackageImage,
                                    DataExchangeTools.GetIntermediatePointOnPath(scheme.Path, i, numSteps)
                                    );
                            }
                            Application.DoEvents();
                            Thread.Sleep(TimeDataDelay);
                            for (int j = 0; j < experiment.Topology.NumComputers; j++)
                                graphicsBacks[j].DrawImage(backScreens[j], 0, 0);
                        }
                    }

                    #endregion

                    break;

                case ParaLab.ExchangeVisualizationType.PipeHighlighting:
                    #region visualization in pipe highlighting style

                    // In highlighting mode the paths were not shifted, so lines run through the
                    // raw path points. Each phase is one red frame, and the snapshots restore it
                    // afterwards.
                    Pen pen = new Pen(Color.Red, 4);
                    if (vintra.Count != 0)
                    {
                        foreach (DataVisualizationScheme scheme in vintra)
                        {
                            for (int i = 0; i < scheme.Path.Count - 1; i++)
                                graphicsBacks[scheme.ComputerFrom].DrawLine(pen, scheme.Path[i], scheme.Path[i + 1]);
                        }
                        // In highlighting mode each phase is shown (DoEvents puts it on the screen)
                        // and stays for 8 × TimeDataDelay milliseconds, which is 400 ms by default.
                        Application.DoEvents();
                        Thread.Sleep(TimeDataDelay * 8);
                        for (int j = 0; j < experiment.Topology.NumComputers; j++)
                            graphicsBacks[j].DrawImage(backScreens[j], 0, 0);
                    }

                    if (vinter.Count != 0)
                    {
                        foreach (DataVisualizationScheme scheme in vinter)
                        {
                            for (int i = 0; i < scheme.Path.Count - 1; i++)
                                DataExchangeTools.HighlightPipe(graphicsBack, pen, scheme.Path[i], scheme.Path[i + 1],
                                experiment.Topology.AreComputersLinked(scheme.ComputerFrom, scheme.ComputerTo));
                        }
                        Application.DoEvents();
                        Thread.Sleep(TimeDataDelay * 8);
                        graphicsBack.DrawImage(backScreen, 0, 0);
                    }

                    if (voutra.Count != 0)
                    {
                        foreach (DataVisualizationScheme scheme in voutra)
                        {
                            for (int i = 0; i < scheme.Path.Count - 1; i++)
                                graphicsBacks[scheme.ComputerTo].DrawLine(pen, scheme.Path[i], scheme.Path[i + 1]);
                        }
                        Application.DoEvents();
                        Thread.Sleep(TimeDataDelay * 8);
                        for (int j = 0; j < experiment.Topology.NumComputers; j++)
                            graphicsBacks[j].DrawImage(backScreens[j], 0, 0);
                    }
                    // The pen is created only in this branch, so it is disposed here.
                    pen.Dispose();

                    #endregion
                    break;
            }






            // The Graphics objects from CreateGraphics and the snapshots are disposed here once
            // every phase has finished.
            graphicsBack.Dispose();
            // Every snapshot and every Graphics from CreateGraphics is released, one of each per
            // computer plus the group box pair.
            backScreen.Dispose();
            for (int i = 0; i < experiment.Topology.NumComputers; i++)
            {
                graphicsBacks[i].Dispose();
                backScreens[i].Dispose();
            }

        }

        #endregion




        #region Form handlers

        /// <summary>
        /// Topology visualization
        /// </summary>
        private void groupBoxExperiment_Paint(object sender, PaintEventArgs e)
        {
            
            // Tests every ordered pair, including i==j, and draws a line between the centres for
            // each pair that passes. A link that holds both ways is drawn twice over the same
            // segment, and the computer controls cover its ends.
            for (int i = 0; i < experiment.Topology.NumComputers; i++)
                for (int j = 0; j < experiment.Topology.NumComputers; j++)
                {
                    if (experiment.Topology.AreComputersLinked(i, j))
                        e.Graphics.DrawLine(Pens.Black,
                            experiment.Topology.GetComputerLocation(i),
                            experiment.Topology.GetComputerLocation(j));
                }
        }

        /// <summary>
        /// Data state visualization
        /// </summary>
        private void groupBoxDataState_Paint(object sender, PaintEventArgs e)
        {
            // The optimization task draws with the GDI plot builder, and other tasks with the 3D
            // builder. Both draw in the same inner rectangle as the plot control. A paint that comes
            // after a new optimization task is set but before its GDI builder is made draws nothing.
            this.Cursor = Cursors.WaitCursor;
            if (experiment.Task is OptimizationTask && plotBuilderGDI != null)
                ((OptimizationTask)experiment.Task).DrawDataStateOpt(e.Graphics,
                    new Rectangle(5, 15, groupBoxDataState.Width - 10, groupBoxDataState.Height - 20), plotBuilderGDI,
                    experiment.Topology.SelectedCore);
            else
                experiment.Task.DrawDataState(e.Graphics,
                    new Rectangle(5, 15, groupBoxDataState.Width - 10, groupBoxDataState.Height - 20), plotBuilder,
                    experiment.Topology.SelectedCore);
            this.Cursor = Cursors.Arrow;


            // After its own plot is drawn, an open separate data-state window gets the current
            // selected core and is repainted, so the two views stay in step.
            FormMain formMain = (FormMain)MdiParent;
            if (formMain.FormDataState == null)
                return;

            formMain.FormDataState.SelectedCore = experiment.Topology.SelectedCore;
            formMain.FormDataState.Refresh();
        }


        /// <summary>
        /// Refreshes the group boxes too: under Mono a form's Refresh repaints only its own
        /// children, and the computers and the plots sit inside the two group boxes.
        /// </summary>
        public override void Refresh()
        {
            // Each Refresh paints synchronously, so groupBoxDataState_Paint runs and redraws the
            // plot before this call returns.
            base.Refresh();
            groupBoxExperiment.Refresh();
            groupBoxDataState.Refresh();
        }

        #region Relocation

        /// <summary>
        /// Relocate all elements if form size changed
        /// </summary>
        private void FormExperiment_Resize(object sender, EventArgs e)
        {
            // The experiment box takes 66.25% of the form width, and the data box is a square to
            // its right. For example, a form 800 wide gives an experiment box 530 wide and a data
            // box at X 544 that is 240×240.
            groupBoxExperiment.Width = (int)(this.Width * 0.6625);
            groupBoxExperiment.Height = this.Height - 70;
            groupBoxDataState.Location = new Point(groupBoxExperiment.Width + 14, 8);
            groupBoxDataState.Width = this.Width - groupBoxExperiment.Width - 30;
            groupBoxDataState.Height = groupBoxDataState.Width;
            // Only the first child is resized, to the same Width−10 by Height−20 inner size used
            // when it was created.
            if (groupBoxDataState.Controls.Count != 0)
            {
                groupBoxDataState.Controls[0].Width = groupBoxDataState.Width - 10;
                groupBoxDataState.Controls[0].Height = groupBoxDataState.Height - 20;
            }

            // The labels below are stacked at fixed offsets under the data box, so they move down
            // as the box grows.
            labelIterationDescription.Location = new Point(groupBoxDataState.Location.X, groupBoxDataState.Height + 16);

            labelExperiment.Location = new Point(groupBoxDataState.Location.X, groupBoxDataState.Height + 48);
            labelTopology.Location = new Point(groupBoxDataState.Location.X, groupBoxDataState.Height + 80);
            labelTask.Location = new Point(groupBoxDataState.Location.X, groupBoxDataState.Height + 104);
            labelMethod.Location = new Point(groupBoxDataState.Location.X, groupBoxDataState.Height + 128);
            labelTopologyName.Location = new Point(labelTopology.Location.X + 80, groupBoxDataState.Height + 80);
            labelTaskName.Location = new Point(labelTask.Location.X + 80, groupBoxDataState.Height + 104);
            labelMethodName.Location = new Point(labelMethod.Location.X + 80, groupBoxDataState.Height + 128);
            buttonSummary.Location = new Point(this.Width - 48, groupBoxDataState.Height + 120);
            progressBarExperiment.Location = new Point(groupBoxDataState.Location.X, groupBoxDataState.Height + 160);
            // The bar's width follows the box height, which equals its width because the box is
            // square.
            progressBarExperiment.Width = groupBoxDataState.Height;

            labelTimeAllBegin.Location = new Point(groupBoxDataState.Location.X, groupBoxDataState.Height + 200);
            labelTimeCalculationsBegin.Location = new Point(groupBoxDataState.Location.X, groupBoxDataState.Height + 224);
            labelTimeDataExchangeBegin.Location = new Point(groupBoxDataState.Location.X, groupBoxDataState.Height + 248);
            labelTimeAllEnd.Location = new Point(this.Width - 40, groupBoxDataState.Height + 200);
            labelTimeCalculationsEnd.Location = new Point(this.Width - 40, groupBoxDataState.Height + 224);
            labelTimeDataExchangeEnd.Location = new Point(this.Width - 40, groupBoxDataState.Height + 248);
            // Each value label is placed 80% of the way from its begin label to its end label. For
            // example, with begin X 544 and end X 760, 0.2·544+0.8·760 gives 716.
            labelTimeAll.Location = new Point((int)(labelTimeAllBegin.Location.X * 0.2 + labelTimeAllEnd.Location.X * 0.8),
                groupBoxDataState.Height + 200);
            labelTimeCalculations.Location = new Point((int)(labelTimeCalculationsBegin.Location.X * 0.2 + labelTimeCalculationsEnd.Location.X * 0.8),
                groupBoxDataState.Height + 224);
            labelTimeDataExchange.Location = new Point((int)(labelTimeDataExchangeBegin.Location.X * 0.2 + labelTimeDataExchangeEnd.Location.X * 0.8),
                groupBoxDataState.Height + 248);

            // The group box bounds changed above, so the computer centres are recomputed before
            // the repaint.
            LocateComputers();
            this.Refresh();
        }

        #endregion


        #region Closing

        /// <summary>
        /// Check for possibility to close this form
        /// </summary>
        private void FormExperiment_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Outside a step, the main form runs its post-closing actions and the close goes
            // ahead. During a step the close is cancelled and remembered in IsNeedClose.
            if (isCanClose)
            {
                ((FormMain)MdiParent).MakePostClosingActions(true);
                e.Cancel = false;
            }
            else
            {
                IsNeedClose = true;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Clean memory after closing
        /// </summary>
        private void FormExperiment_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Forces a garbage collection once the form has closed, reclaiming its bitmaps and
            // controls.
            GC.Collect();
        }

        #endregion

        #endregion

        /// <summary>
        /// These controls are created in InitializeComponent. FormExperiment_Resize moves most of
        /// them whenever the form changes size.
        /// </summary>
        private StatusStrip statusStripMain;
        private ToolStripStatusLabel toolStripStatusLabelIteration;
        private Label labelIterationDescription;





        private Label labelExperiment;
        private Label labelTopology;
        private Label labelTopologyName;
        private Label labelTask;
        private Label labelTaskName;
        private Label labelMethod;
        private Label labelMethodName;
        private Button buttonSummary;
        private ProgressBar progressBarExperiment;
        private Label labelTimeAllBegin;
        private Label labelTimeAll;
        private Label labelTimeAllEnd;
        private Label labelTimeCalculationsBegin;
        private Label labelTimeCalculations;
        private Label labelTimeCalculationsEnd;
        private Label labelTimeDataExchangeBegin;
        private Label labelTimeDataExchange;
        private Label labelTimeDataExchangeEnd;
        private GroupBox groupBoxExperiment;
        private GroupBox groupBoxDataState;



        /// <summary>
        /// The summary itself comes from the bound experiment, and this form only forwards the
        /// click.
        /// </summary>
        private void buttonSummary_Click(object sender, EventArgs e)
        {
            experiment.ShowSummary();
        }


        #region Designer

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here. Child controls, including the plot
            // builders and computer controls, are disposed by the base Control.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and takes their text and layout from the form's resources. It wires
        /// the paint handlers of both group boxes, the summary button, and the closing, closed and
        /// resize events of the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExperiment));
            this.groupBoxExperiment = new GroupBox();
            this.groupBoxDataState = new GroupBox();
            this.labelExperiment = new Label();
            this.labelTopology = new Label();
            this.labelTopologyName = new Label();
            this.labelTask = new Label();
            this.labelTaskName = new Label();
            this.labelMethod = new Label();
            this.labelMethodName = new Label();
            this.buttonSummary = new Button();
            this.progressBarExperiment = new ProgressBar();
            this.labelTimeAllBegin = new Label();
            this.labelTimeAll = new Label();
            this.labelTimeAllEnd = new Label();
            this.labelTimeCalculationsBegin = new Label();
            this.labelTimeCalculations = new Label();
            this.labelTimeCalculationsEnd = new Label();
            this.labelTimeDataExchangeBegin = new Label();
            this.labelTimeDataExchange = new Label();
            this.labelTimeDataExchangeEnd = new Label();
            this.statusStripMain = new StatusStrip();
            this.toolStripStatusLabelIteration = new ToolStripStatusLabel();
            this.labelIterationDescription = new Label();
            this.statusStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxExperiment
            // 
            resources.ApplyResources(this.groupBoxExperiment, "groupBoxExperiment");
            this.groupBoxExperiment.Name = "groupBoxExperiment";
            this.groupBoxExperiment.TabStop = false;
            this.groupBoxExperiment.Paint += new PaintEventHandler(this.groupBoxExperiment_Paint);
            // 
            // groupBoxDataState
            // 
            resources.ApplyResources(this.groupBoxDataState, "groupBoxDataState");
            this.groupBoxDataState.Name = "groupBoxDataState";
            this.groupBoxDataState.TabStop = false;
            this.groupBoxDataState.Paint += new PaintEventHandler(this.groupBoxDataState_Paint);
            // 
            // labelExperiment
            // 
            resources.ApplyResources(this.labelExperiment, "labelExperiment");
            this.labelExperiment.Name = "labelExperiment";
            // 
            // labelTopology
            // 
            resources.ApplyResources(this.labelTopology, "labelTopology");
            this.labelTopology.Name = "labelTopology";
            // 
            // labelTopologyName
            // 
            resources.ApplyResources(this.labelTopologyName, "labelTopologyName");
            this.labelTopologyName.Name = "labelTopologyName";
            // 
            // labelTask
            // 
            resources.ApplyResources(this.labelTask, "labelTask");
            this.labelTask.Name = "labelTask";
            // 
            // labelTaskName
            // 
            resources.ApplyResources(this.labelTaskName, "labelTaskName");
            this.labelTaskName.Name = "labelTaskName";
            // 
            // labelMethod
            // 
            resources.ApplyResources(this.labelMethod, "labelMethod");
            this.labelMethod.Name = "labelMethod";
            // 
            // labelMethodName
            // 
            resources.ApplyResources(this.labelMethodName, "labelMethodName");
            this.labelMethodName.Name = "labelMethodName";
            // 
            // buttonSummary
            // 
            resources.ApplyResources(this.buttonSummary, "buttonSummary");
            this.buttonSummary.Name = "buttonSummary";
            this.buttonSummary.UseVisualStyleBackColor = true;
            this.buttonSummary.Click += new EventHandler(this.buttonSummary_Click);
            // 
            // progressBarExperiment
            // 
            resources.ApplyResources(this.progressBarExperiment, "progressBarExperiment");
            this.progressBarExperiment.Name = "progressBarExperiment";
            // 
            // labelTimeAllBegin
            // 
            resources.ApplyResources(this.labelTimeAllBegin, "labelTimeAllBegin");
            this.labelTimeAllBegin.Name = "labelTimeAllBegin";
            // 
            // labelTimeAll
            // 
            resources.ApplyResources(this.labelTimeAll, "labelTimeAll");
            this.labelTimeAll.Name = "labelTimeAll";
            // 
            // labelTimeAllEnd
            // 
            resources.ApplyResources(this.labelTimeAllEnd, "labelTimeAllEnd");
            this.labelTimeAllEnd.Name = "labelTimeAllEnd";
            // 
            // labelTimeCalculationsBegin
            // 
            resources.ApplyResources(this.labelTimeCalculationsBegin, "labelTimeCalculationsBegin");
            this.labelTimeCalculationsBegin.Name = "labelTimeCalculationsBegin";
            // 
            // labelTimeCalculations
            // 
            resources.ApplyResources(this.labelTimeCalculations, "labelTimeCalculations");
            this.labelTimeCalculations.Name = "labelTimeCalculations";
            // 
            // labelTimeCalculationsEnd
            // 
            resources.ApplyResources(this.labelTimeCalculationsEnd, "labelTimeCalculationsEnd");
            this.labelTimeCalculationsEnd.Name = "labelTimeCalculationsEnd";
            // 
            // labelTimeDataExchangeBegin
            // 
            resources.ApplyResources(this.labelTimeDataExchangeBegin, "labelTimeDataExchangeBegin");
            this.labelTimeDataExchangeBegin.Name = "labelTimeDataExchangeBegin";
            // 
            // labelTimeDataExchange
            // 
            resources.ApplyResources(this.labelTimeDataExchange, "labelTimeDataExchange");
            this.labelTimeDataExchange.Name = "labelTimeDataExchange";
            // 
            // labelTimeDataExchangeEnd
            // 
            resources.ApplyResources(this.labelTimeDataExchangeEnd, "labelTimeDataExchangeEnd");
            this.labelTimeDataExchangeEnd.Name = "labelTimeDataExchangeEnd";
            // 
            // statusStripMain
            // 
            resources.ApplyResources(this.statusStripMain, "statusStripMain");
            this.statusStripMain.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabelIteration});
            this.statusStripMain.Name = "statusStripMain";
            // 
            // toolStripStatusLabelIteration
            // 
            resources.ApplyResources(this.toolStripStatusLabelIteration, "toolStripStatusLabelIteration");
            this.toolStripStatusLabelIteration.Name = "toolStripStatusLabelIteration";
            this.toolStripStatusLabelIteration.Spring = true;
            // 
            // labelIterationDescription
            // 
            resources.ApplyResources(this.labelIterationDescription, "labelIterationDescription");
            this.labelIterationDescription.Name = "labelIterationDescription";
            // 
            // FormExperiment
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelIterationDescription);
            this.Controls.Add(this.groupBoxExperiment);
            this.Controls.Add(this.groupBoxDataState);
            this.Controls.Add(this.buttonSummary);
            this.Controls.Add(this.labelExperiment);
            this.Controls.Add(this.labelTopology);
            this.Controls.Add(this.labelTopologyName);
            this.Controls.Add(this.labelTask);
            this.Controls.Add(this.labelTaskName);
            this.Controls.Add(this.labelMethod);
            this.Controls.Add(this.labelMethodName);
            this.Controls.Add(this.progressBarExperiment);
            this.Controls.Add(this.labelTimeAllBegin);
            this.Controls.Add(this.labelTimeAll);
            this.Controls.Add(this.labelTimeAllEnd);
            this.Controls.Add(this.labelTimeCalculationsBegin);
            this.Controls.Add(this.labelTimeCalculations);
            this.Controls.Add(this.labelTimeCalculationsEnd);
            this.Controls.Add(this.labelTimeDataExchangeBegin);
            this.Controls.Add(this.labelTimeDataExchange);
            this.Controls.Add(this.labelTimeDataExchangeEnd);
            this.Controls.Add(this.statusStripMain);
            this.Name = "FormExperiment";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.FormExperiment_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.FormExperiment_FormClosed);
            this.Resize += new EventHandler(this.FormExperiment_Resize);
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
