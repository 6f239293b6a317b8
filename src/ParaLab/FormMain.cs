/*
 * Main window of the program, an MDI container that owns every open experiment. At start it reads
 * the interface language from the registry, loads every assembly in the startup folder and groups
 * its Task subclasses into tasks and their methods, which fill the Task menu. Each child window is
 * a FormExperiment that refers to its Experiment and its recorded runs by one index into two
 * parallel lists. The menu handlers always act on the active child window. Runs are stepped on the
 * UI thread through the shared runningExperiments list, and five menu strips and two toolbars are
 * swapped to match the current mode: start, normal, step-by-step, series or running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Drawing.Printing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ParaLab
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Every discovered Task subclass, keyed by its simple class name; when two assemblies hold
        /// the same name, the first one loaded is kept.
        /// </summary>
        private Dictionary<string, Type> taskTypes;
        /// <summary>
        /// Task group name (the class directly below Task) mapped to that group's concrete method
        /// types, in discovery order; the first entry is the group's default method.
        /// </summary>
        private Dictionary<string, List<Type>> taskMethods;

        /// <summary>
        /// One experiment per child window, indexed by FormExperiment.ExperimentIndex; entries are
        /// replaced in place, so indexes stay stable while windows exist.
        /// </summary>
        private List<Experiment> experiments;
        /// <summary>
        /// Recorded runs, parallel to experiments: Results[i] holds the cloned runs of
        /// Experiments[i], so every add to one list is matched by an add to the other.
        /// </summary>
        private List<List<Experiment>> results;

        /// <summary>
        /// Parallel per-run settings for a series, filled by the series dialog handler and read by
        /// index in RunSeries; all four lists always end up the same length.
        /// </summary>
        private List<int> seriesDataCount;
        private List<int> seriesNumComputers;
        private List<int> seriesNumProcessors;
        private List<int> seriesNumCores;

        /// <summary>
        /// Splash child shown on first activation and closed by New or Open.
        /// </summary>
        private FormSplash formSplash;
        private FormDataState formDataState;
        private FormIterationPictures formIterationPictures;

        /// <summary>
        /// Which part of the template (topology or task) Apply copies into a window; template holds
        /// a clone of a whole experiment and stays null until the first save.
        /// </summary>
        private TemplateType templateType;
        private Experiment template;

        /// <summary>
        /// Raised while a compatible task is being searched for after a topology change; it is read
        /// and cleared in the same handler, just before the warning box.
        /// </summary>
        private bool isNeedShowCompatibilityMessage;
        /// <summary>
        /// True while RunIterations is looping; it blocks a second Run in Active and stops menu
        /// correction on child activation.
        /// </summary>
        private bool isRunning;
        /// <summary>
        /// True while every window runs together; MakePostClosingActions reads it to keep the Stop
        /// menu when one window closes during such a run.
        /// </summary>
        private bool isRunInAll;
        /// <summary>
        /// Set by Stop and checked by RunSeries after each run to break out of the series.
        /// </summary>
        private bool isNeedStopSeries;
        /// <summary>
        /// Set when the main form starts closing, so the run loop and the step handler quit the
        /// application once a window asks to close.
        /// </summary>
        private bool isNeedClose;
        /// <summary>
        /// Lets FormMain_Activated create the splash only on the first activation.
        /// </summary>
        private bool isNeedShowSplash = true;

        #region Interface

        public List<Experiment> Experiments
        {
            get
            {
                return experiments;
            }
            set
            {
                experiments = value;
            }
        }

        public List<List<Experiment>> Results
        {
            get
            {
                return results;
            }
            set
            {
                results = value;
            }
        }

        public FormDataState FormDataState
        {
            get
            {
                return formDataState;
            }
            set
            {
                formDataState = value;
            }
        }

        public FormIterationPictures FormIterationPictures
        {
            get
            {
                return formIterationPictures;
            }
            private set
            {
                formIterationPictures = value;
            }
        }

        /// <summary>
        /// Exposes the field isAutoRecord, declared beside the auto-record menu handler; the
        /// handler flips the property and the menu check mark together so they stay in step.
        /// </summary>
        public bool IsAutoRecord
        {
            get
            {
                return isAutoRecord;
            }
            set
            {
                isAutoRecord = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The language has to be applied to CurrentUICulture before InitializeComponent, because
        /// ApplyResources reads the localized texts and layouts from the resources of the culture
        /// that is current at that moment.
        /// </summary>
        public FormMain()
        {
            //Тест доступа к текущему UI-языку и изменение ресурсов при необходимости
            RegistryKey uiLanguage = Registry.CurrentUser.OpenSubKey("Software\\ParaLab", true);
            // On first start the key is missing, so it is created and seeded with the system UI
            // culture name; later starts read back whatever the language menu stored.
            if (uiLanguage == null)
            {
                uiLanguage = Registry.CurrentUser.CreateSubKey("Software\\ParaLab");
                uiLanguage.SetValue("Language", System.Threading.Thread.CurrentThread.CurrentUICulture.ToString());
            }
            string savedUILanguage = (string)uiLanguage.GetValue("Language");
            uiLanguage.Close();

            // A stored name that is not a valid culture name makes the CultureInfo constructor
            // throw here.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(savedUILanguage);

            //Инициализация и корректировка UI-элементов
            InitializeComponent();

            // Only these two culture names check a language item in both the start menu and the
            // main menu; any other culture leaves both items unchecked.
            switch (savedUILanguage)
            {
                case "ru-RU":
                    toolStripMenuItemStartRussian.Checked = true;
                    toolStripMenuItemRussian.Checked = true;
                    break;
                case "en-US":
                    toolStripMenuItemStartEnglish.Checked = true;
                    toolStripMenuItemEnglish.Checked = true;
                    break;
            }

            //Поиск задач
            taskTypes = new Dictionary<string, Type>();
            taskMethods = new Dictionary<string, List<Type>>();

            // Every file in the startup folder is treated as a possible task assembly, including
            // the program's own files.
            FileInfo[] files = new DirectoryInfo(Application.StartupPath).GetFiles();
            foreach (FileInfo file in files)
            {
                // Files that are not .NET assemblies raise BadImageFormatException and are skipped
                // silently.
                try
                {
                    Assembly assembly = Assembly.LoadFile(file.FullName);

                    foreach (Type type in assembly.GetTypes())
                    {
                        // IsSubclassOf matches any depth below Task, so abstract group classes are
                        // collected here too; they are filtered out in the next loop.
                        if (type.IsSubclassOf(typeof(Task)) && !taskTypes.ContainsKey(type.Name))
                            taskTypes.Add(type.Name, type);
                    }
                }
                catch(BadImageFormatException)
                {
                }
            }

            // Only concrete types become methods. Walking up from the base type stops at the class
            // whose own base is named Task: for Method → Group → Task the key is "Group".
            foreach (Type type in taskTypes.Values)
            {
                if (!type.IsAbstract)
                {
                    // The walk compares base class names as strings, not types, so any class
                    // called Task ends it.
                    Type taskType = type.BaseType;
                    while (taskType.BaseType.Name != "Task")
                        taskType = taskType.BaseType;
                    if (!taskMethods.ContainsKey(taskType.Name))
                        taskMethods.Add(taskType.Name, new List<Type>());
                    taskMethods[taskType.Name].Add(type);
                }
            }

            //Добавление меню с названиями задач
            SortedList<double, ToolStripMenuItem> menuItems = new SortedList<double, ToolStripMenuItem>();
            // One menu item per group. Its name is "toolStripMenuItem" plus the group key, and
            // later handlers recover the key by cutting off that 17-character prefix.
            foreach (string key in taskMethods.Keys)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                // The group's first method stands in for the whole group when the menu text and
                // order are read.
                Type type = taskTypes[taskMethods[key][0].Name];
                item.Name = "toolStripMenuItem" + key;
                // Throwaway instances with one computer, one processor and one core are created
                // only to read TaskName and MenuOrder.
                item.Text = ((Task)Activator.CreateInstance(type, 1, 1, 1)).TaskName;
                item.Click += new System.EventHandler(this.toolStripMenuItemAnyTask_Click);
                // SortedList orders the items by MenuOrder, and its Add throws on a repeated key,
                // so every group needs a distinct MenuOrder.
                menuItems.Add(((Task)Activator.CreateInstance(type, 1, 1, 1)).MenuOrder, item);
            }

            int i = 0;
            // The items are inserted at positions 0, 1, 2 and so on, ahead of the designer items,
            // so task names head the Task menu in MenuOrder order.
            foreach (ToolStripMenuItem item in menuItems.Values)
            {
                this.toolStripMenuItemTask.DropDownItems.Insert(i, item);
                ++i;
            }

            //Инициализация
            Experiments = new List<Experiment>();
            // Results is created together with Experiments so that the two lists start out
            // aligned.
            Results = new List<List<Experiment>>();

            // Only the start menu and start toolbar stay visible until an experiment is created or
            // opened.
            menuStripMain.Visible = false;
            menuStripSeries.Visible = false;
            menuStripStop.Visible = false;
            menuStripSteps.Visible = false;
            toolStripMain.Visible = false;
        }
        #endregion
        #region Support methods

        /// <summary>
        /// The name of the task a method belongs to: the class directly below Task, under which
        /// the constructor groups the methods.
        /// </summary>
        private static string GetTaskGroupName(Type type)
        {
            // If the type passed in derives directly from Task, the loop does not run and that
            // type's own name is returned.
            while (type.BaseType.Name != "Task")
                type = type.BaseType;
            return type.Name;
        }

        /// <summary>
        /// Requires an active FormExperiment; the cast throws when the splash or no window is
        /// active, which is why FormMain_MdiChildActivate checks the type first.
        /// </summary>
        private void CorrectMenuAndToolbar()
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];

            //Корректировка множества доступных задач
            ToolStripMenuItem menuItemTask = null;
            // For each group the loop first finds that group's menu item by its generated name,
            // then enables it only if one of the group's methods supports the current topology.
            foreach (string key in taskMethods.Keys)
            {
                foreach (ToolStripItem item in toolStripMenuItemTask.DropDownItems)
                {
                    if (item is ToolStripMenuItem && item.Name == "toolStripMenuItem" + key)
                    {
                        menuItemTask = (ToolStripMenuItem)item;
                        break;
                    }
                }

                // Disabled first, then re-enabled on the first method whose Topologies array holds
                // the topology's class name; for example, a group whose methods list only "Ring"
                // stays disabled while the topology is a grid class.
                menuItemTask.Enabled = false;
                foreach (Type type in taskMethods[key])
                {
                    // Each method is instantiated with the current computer, processor and core
                    // counts only to read its Topologies.
                    if (Array.IndexOf(((Task)Activator.CreateInstance(type, experiment.Topology.NumComputers,
                        experiment.Topology.NumProcessors, experiment.Topology.NumCores)).Topologies,
                        experiment.Topology.GetType().Name) >= 0)
                    {
                        menuItemTask.Enabled = true;
                        break;
                    }
                }
            }

            //Корректировка множества доступных для данной постановки возможностей задачи
            toolStripMenuItemGraphEditor.Enabled = experiment.Task.IsGraphProcessingTask;
            // Way offset makes sense only for graph tasks that have a nonzero maximum offset.
            toolStripMenuItemWayOffset.Enabled = experiment.Task.IsGraphProcessingTask && experiment.Task.MaxWayOffset > 0;

            toolStripButtonGraphEditor.Enabled = experiment.Task.IsGraphProcessingTask;

            //Корректировка главного меню и панели инструментов
            if (formExperiment.IsRunBySteps)
            {
                // Step mode and series mode each replace the main menu with their own strip and
                // lock the toolbar. MainMenuStrip is moved to the visible strip so that keyboard
                // menu access follows it.
                toolStripMain.Enabled = false;
                menuStripMain.Visible = false;
                menuStripSteps.Visible = true;
                MainMenuStrip = menuStripSteps;
            }
            else if (formExperiment.IsRunSeries)
            {
                toolStripMain.Enabled = false;
                menuStripMain.Visible = false;
                menuStripSeries.Visible = true;
                MainMenuStrip = menuStripSeries;
            }
            else
            {
                toolStripMain.Enabled = true;
                menuStripSteps.Visible = false;
                menuStripSeries.Visible = false;
                menuStripMain.Visible = true;
                MainMenuStrip = menuStripMain;
            }
        }

        /// <summary>
        /// Steps every window in runningExperiments round-robin on the UI thread until that list is
        /// empty. isContinue false sets IsStartTask so each task starts over; true resumes from the
        /// task's current iteration.
        /// </summary>
        private void RunIterations(bool isContinue)
        {
            // Forces a garbage collection before the run begins.
            GC.Collect();
            toolStripMain.Enabled = false;

            menuStripMain.Visible = false;
            menuStripSteps.Visible = false;
            menuStripSeries.Visible = false;
            menuStripStop.Visible = true;
            // While running, only the Stop strip is shown and the toolbar is disabled, so no other
            // command can change an experiment during the loop.
            MainMenuStrip = menuStripStop;

            isRunning = true;

            // Continue and Make All skip this, so the task carries on from where it stopped
            // instead of starting from its first iteration.
            if (!isContinue)
            {
                foreach (FormExperiment formExperiment in runningExperiments)
                    formExperiment.IsStartTask = true;
            }

            // The outer loop repeats full passes; each pass gives every running window one
            // MakeStep.
            while (runningExperiments.Count > 0)
            {
                // A copy is iterated because windows are removed from runningExperiments inside
                // the pass.
                foreach (FormExperiment formExperiment in new List<FormExperiment>(runningExperiments))
                {
                    // A window closed during the run is dropped without being stepped.
                    if (formExperiment.IsDisposed)
                    {
                        runningExperiments.Remove(formExperiment);
                        continue;
                    }

                    // One step of this window's task; visualization delays and drawing happen
                    // inside FormExperiment.
                    formExperiment.MakeStep();

                    // A finished window leaves the list, while the others keep stepping in later
                    // passes.
                    if (Experiments[formExperiment.ExperimentIndex].Task.IsCompleted)
                        runningExperiments.Remove(formExperiment);

                    // A stop on any one window stops them all: every flag is cleared and the list
                    // is emptied, which ends the outer loop after this pass.
                    if (formExperiment.IsNeedStop)
                    {
                        formExperiment.IsNeedStop = false;
                        // The other windows' flags are cleared here too, so that none of them
                        // carries a stale stop into the next run.
                        foreach (FormExperiment otherFormExperiment in runningExperiments)
                            otherFormExperiment.IsNeedStop = false;
                        runningExperiments.Clear();
                        break;
                    }

                    // A window that asked to close during the run is closed here, between steps,
                    // rather than from inside its own step.
                    if (formExperiment.IsNeedClose)
                    {
                        runningExperiments.Remove(formExperiment);
                        formExperiment.Close();

                        // If the main form is also closing, the remaining running windows are
                        // closed and the application exits.
                        if (isNeedClose)
                        {
                            foreach (Form childForm in runningExperiments)
                                childForm.Close();
                            Application.Exit();
                        }
                    }
                }
            }

            // Cleared before the menus are restored, so that later child activations correct the
            // menus again.
            isRunning = false;

            // When every window has closed, the menus are left alone; closing a window calls
            // MakePostClosingActions, which shows the start menu.
            if (MdiChildren.Length == 0)
                return;

            MakePostStopActions();
        }

        /// <summary>
        /// Returns from any run mode to the normal layout: main menu and enabled toolbar, every
        /// other strip hidden.
        /// </summary>
        private void MakePostStopActions()
        {
            isRunInAll = false;

            menuStripStart.Visible = false;
            menuStripSteps.Visible = false;
            menuStripSeries.Visible = false;
            menuStripStop.Visible = false;
            toolStripStart.Visible = false;

            menuStripMain.Visible = true;
            toolStripMain.Enabled = true;
            toolStripMain.Visible = true;
            MainMenuStrip = menuStripMain;
        }

        /// <summary>
        /// Called when a child window closes. isSelfClose true means the closing window is still
        /// counted in MdiChildren, so a count of 1 means it is the last one; false means it has
        /// already left the list, so the test is for 0.
        /// </summary>
        public void MakePostClosingActions(bool isSelfClose)
        {
            toolStripMain.Enabled = true;

            menuStripMain.Visible = false;
            menuStripStart.Visible = false;
            menuStripSteps.Visible = false;
            menuStripSeries.Visible = false;
            menuStripStop.Visible = false;
            toolStripStart.Visible = false;
            toolStripMain.Visible = false;

            // Everything is hidden first, then exactly one layout is shown: the start screen when
            // no window is left, the Stop strip during a run in all windows, and the main menu
            // otherwise.
            if ((isSelfClose && MdiChildren.Length == 1) || (!isSelfClose && MdiChildren.Length == 0))
            {
                isRunInAll = false;

                menuStripStart.Visible = true;
                toolStripStart.Visible = true;
                MainMenuStrip = menuStripStart;
            }
            else if (isRunInAll)
            {
                // Other windows are still running, so the Stop strip stays and the toolbar stays
                // disabled.
                toolStripMain.Enabled = false;

                menuStripStop.Visible = true;
                toolStripMain.Visible = true;
                MainMenuStrip = menuStripStop;
            }
            else
            {
                menuStripMain.Visible = true;
                toolStripMain.Visible = true;
                MainMenuStrip = menuStripMain;
            }
        }

        /// <summary>
        /// Keeps at most one data-state window. Close runs the FormClosed handler, which disposes
        /// the old window and nulls the property, so the new window has to be assigned after the
        /// Close.
        /// </summary>
        public void ShowDataState(DrawDataStateDelegate drawDataState, DrawDataStateOptDelegate drawDataStateOpt,
            bool isCreatePlotBuilder, bool isCreateGDIPlotBuilder)
        {
            // The old window is closed first so its handler clears the property before it is
            // replaced.
            if (this.FormDataState != null)
                this.FormDataState.Close();
            this.FormDataState = new FormDataState();
            this.FormDataState.Init(drawDataState, drawDataStateOpt, isCreatePlotBuilder, isCreateGDIPlotBuilder);
            this.FormDataState.FormClosed += new FormClosedEventHandler(FormDataState_FormClosed);
            // The window starts on the core selected in the active experiment's topology.
            this.FormDataState.SelectedCore = Experiments[((FormExperiment)ActiveMdiChild).ExperimentIndex].Topology.SelectedCore;
            this.FormDataState.Show();
        }

        /// <summary>
        /// Same single-instance pattern as ShowDataState. Show(this) makes the picture window owned
        /// by the main form.
        /// </summary>
        public void ShowIterationPictures(int core, List<List<System.Drawing.Bitmap>> iterationPictures)
        {
            if (this.FormIterationPictures != null)
                this.FormIterationPictures.Close();
            this.FormIterationPictures = new FormIterationPictures();
            this.FormIterationPictures.Init(core, iterationPictures);
            this.FormIterationPictures.FormClosed += new FormClosedEventHandler(FormIterationPictures_FormClosed);
            // An owned window stays above its owner and closes together with it.
            this.FormIterationPictures.Show(this);
        }

        /// <summary>
        /// Empties each core's picture list of the active window. An open picture window is
        /// re-initialized with the now empty lists instead of being closed.
        /// </summary>
        public void ClearIterationPictures()
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];

            // One list per core; NumCores is the topology's total core count, so the loop assumes
            // IterationPictures has at least that many entries.
            for (int i = 0; i < experiment.Topology.NumCores; ++i)
                formExperiment.IterationPictures[i].Clear();

            // With no picture window open, clearing the lists is all that is needed.
            if (this.FormIterationPictures == null)
                return;

            this.FormIterationPictures.Init(experiment.Topology.SelectedCore, formExperiment.IterationPictures);
        }

        /// <summary>
        /// Applies new counts to the active window's topology and rebuilds its task to match. Used
        /// by the dialog handler and by each run of a series.
        /// </summary>
        private void SetNumComputers(int numComputers, int numProcessors, int numCores)
        {
            //Установка количества вычислителей
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            int experimentIndex = formExperiment.ExperimentIndex;
            Experiment experiment = Experiments[experimentIndex];

            // The topology may adjust the requested counts; the values read back afterward are the
            // ones the topology actually kept.
            experiment.Topology.SetNumComputers(numComputers, numProcessors, numCores);
            // MakeClone rebuilds the task for the new counts, so the task is never left sized for
            // the old topology.
            experiment.Task = experiment.Task.MakeClone(experiment.Topology.NumComputers,
                experiment.Topology.NumProcessors, experiment.Topology.NumCores);

            formExperiment.InitFormByExperiment(experimentIndex, experiment);
        }

        /// <summary>
        /// Shared cleanup for any way the data-state window closes, so the property never holds a
        /// disposed form.
        /// </summary>
        private void FormDataState_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.FormDataState.Dispose();
            this.FormDataState = null;
        }

        private void FormIterationPictures_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.FormIterationPictures.Dispose();
            this.FormIterationPictures = null;
        }
        #endregion
        #region Event handlers

        /// <summary>
        /// Handler for every generated task item. The group key is the item name without the
        /// 17-character "toolStripMenuItem" prefix, and the group's methods are tried in order
        /// until one supports the current topology.
        /// </summary>
        private void toolStripMenuItemAnyTask_Click(object sender, EventArgs e)
        {
            //Смена задачи
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            int experimentIndex = formExperiment.ExperimentIndex;
            Experiment experiment = Experiments[experimentIndex];

            Task task = null;
            // Each candidate is created with the active topology's counts; the first whose
            // Topologies contains the topology class name is kept.
            foreach (Type type in taskMethods[((ToolStripItem)sender).Name.Substring(17)])
            {
                task = (Task)Activator.CreateInstance(type, experiment.Topology.NumComputers,
                    experiment.Topology.NumProcessors, experiment.Topology.NumCores);
                if (Array.IndexOf(task.Topologies, experiment.Topology.GetType().Name) >= 0)
                    break;
            }

            // The window remembers which task item to check when the Task menu next opens.
            formExperiment.MenuItemTask = (ToolStripMenuItem)sender;
            experiment.Task = task;
            CorrectMenuAndToolbar();
            formExperiment.InitFormByExperiment(experimentIndex, experiment);

            ClearIterationPictures();
        }

        //Создание нового эксперимента
        private void toolStripMenuItemNew_Click(object sender, EventArgs e)
        {
            // With no task groups found there is nothing to build an experiment from, so an error
            // is shown instead.
            if (taskMethods.Count == 0)
            {
                MessageBox.Show(ParaLab.Properties.Resources.TaskAssembliesNotFound,
                    ParaLab.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Nothing is created if the name dialog is cancelled.
                FormExperimentName formExperimentName = new FormExperimentName();
                if (formExperimentName.ShowDialog() == DialogResult.OK)
                {
                    Experiment experiment = new Experiment();
                    experiment.Name = formExperimentName.ExperimentName;

                    //Установка задачи
                    Dictionary<string, List<Type>>.Enumerator enumerator = taskMethods.GetEnumerator();
                    // The new experiment uses the first group in dictionary order and that group's
                    // first method.
                    enumerator.MoveNext();
                    // This instance is only used to read the default topology name, so it is built
                    // with one computer, one processor and one core.
                    Task task = (Task)Activator.CreateInstance(enumerator.Current.Value[0], 1, 1, 1);

                    //Установка топологии
                    experiment.Topology = (Topology)Activator.CreateInstance(
                        Type.GetType("ParaLab." + task.Topologies[0] + ",ParaLabSDK"));

                    //Установка метода
                    experiment.Task = (Task)Activator.CreateInstance(enumerator.Current.Value[0],
                        experiment.Topology.NumComputers, experiment.Topology.NumProcessors, experiment.Topology.NumCores);

                    //Создание дочернего окна эксперимента
                    Experiments.Add(experiment);
                    // Results gets an empty list at the same index, keeping it aligned with
                    // Experiments.
                    Results.Add(new List<Experiment>());
                    // The window's index is the position just added, Count − 1.
                    FormExperiment formExperiment = new FormExperiment(Experiments.Count - 1, experiment);
                    formExperiment.MdiParent = this;

                    //Установка отметки для пункта меню текущей задачи
                    foreach (ToolStripItem item in toolStripMenuItemTask.DropDownItems)
                    {
                        // The group key of the default task marks its menu item for this window.
                        if (item is ToolStripMenuItem && item.Name == "toolStripMenuItem" + enumerator.Current.Key)
                            formExperiment.MenuItemTask = (ToolStripMenuItem)item;
                    }

                    //Скрытие заставки и отображение главных меню и панели инструментов
                    this.menuStripStart.Visible = false;
                    this.toolStripStart.Visible = false;
                    this.menuStripMain.Visible = true;
                    this.toolStripMain.Visible = true;
                    MainMenuStrip = menuStripMain;
                    // The splash is closed and disposed once a real experiment window exists.
                    if (formSplash != null)
                    {
                        formSplash.Close();
                        formSplash.Dispose();
                        formSplash = null;
                    }
                    formExperiment.Show();
                }
                formExperimentName.Dispose();
            }
        }

        //Загрузка эксперимента
        private void toolStripMenuItemOpen_Click(object sender, EventArgs e)
        {
            // Opening also needs task groups, because loaded experiments refer to task types from
            // those assemblies.
            if (taskMethods.Count == 0)
            {
                MessageBox.Show(ParaLab.Properties.Resources.TaskAssembliesNotFound,
                    ParaLab.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.InitialDirectory = Application.StartupPath + "\\Archive";
                openFileDialog.Filter = ParaLab.Properties.Resources.FileDialogFilter;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The file holds two serialized objects in a fixed order, the experiment and
                    // then its list of recorded runs, matching what Save writes.
                    Stream stream = openFileDialog.OpenFile();
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    // The binder is consulted for each type name while deserializing, so the type
                    // lookup for stored objects goes through ParaLabSerializationBinder.
                    binaryFormatter.Binder = new ParaLabSerializationBinder();
                    try
                    {
                        // RestoreAfterDeserialization is called on the experiment before use; the
                        // results list is read straight after it.
                        Experiment experiment = (Experiment)binaryFormatter.Deserialize(stream);
                        experiment.RestoreAfterDeserialization();
                        // Any exception while reading, including a cast to the wrong type, is
                        // caught below and shown as a message.
                        List<Experiment> runResults = (List<Experiment>)binaryFormatter.Deserialize(stream);

                        FormExperiment formExperiment = null;
                        int experimentIndex = 0;
                        // A loaded experiment replaces the active experiment window in place; if
                        // the splash or nothing is active, new slots are appended to both lists
                        // instead.
                        if (ActiveMdiChild is FormExperiment)
                        {
                            formExperiment = (FormExperiment)ActiveMdiChild;
                            experimentIndex = formExperiment.ExperimentIndex;
                        }
                        else
                        {
                            // Placeholders keep the two lists aligned; they are overwritten just
                            // below.
                            Experiments.Add(null);
                            Results.Add(null);
                            experimentIndex = Experiments.Count - 1;
                        }
                        Experiments[experimentIndex] = experiment;
                        Results[experimentIndex] = runResults;

                        //Скрытие заставки
                        if (formSplash != null)
                        {
                            formSplash.Close();
                            formSplash.Dispose();
                            formSplash = null;
                        }

                        //Создание дочернего окна эксперимента
                        if (formExperiment == null)
                        {
                            // A window is created only when no experiment window was active to
                            // reuse.
                            formExperiment = new FormExperiment(experimentIndex, experiment);
                            formExperiment.MdiParent = this;
                            formExperiment.Show();
                        }
                        // Both reused and new windows are re-initialized from the loaded
                        // experiment.
                        formExperiment.InitFormByExperiment(experimentIndex, experiment);
                        CorrectMenu(formExperiment, experiment);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message, ParaLab.Properties.Resources.Error,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    stream.Close();
                }
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Marks the task item for the experiment's task group, shows the normal menus and sets the
        /// graph-only items. Used after Open and after restoring a recorded run.
        /// </summary>
        private void CorrectMenu(FormExperiment formExperiment, Experiment experiment)
        {
            //Установка отметки для пункта меню текущей задачи
            foreach (ToolStripItem item in toolStripMenuItemTask.DropDownItems)
            {
                // The group name comes from the task's class hierarchy, since a loaded or restored
                // task has no menu item attached yet.
                if (item is ToolStripMenuItem && item.Name == "toolStripMenuItem" + GetTaskGroupName(experiment.Task.GetType()))
                    formExperiment.MenuItemTask = (ToolStripMenuItem)item;
            }

            //Скрытие заставки и отображение главных меню и панели инструментов
            menuStripStart.Visible = false;
            toolStripStart.Visible = false;
            menuStripMain.Visible = true;
            toolStripMain.Visible = true;
            MainMenuStrip = menuStripMain;

            toolStripMenuItemGraphEditor.Enabled = experiment.Task.IsGraphProcessingTask;
            toolStripMenuItemWayOffset.Enabled = experiment.Task.IsGraphProcessingTask && experiment.Task.MaxWayOffset > 0;

            toolStripButtonGraphEditor.Enabled = experiment.Task.IsGraphProcessingTask;
        }

        /// <summary>
        /// Writes the active window's experiment and then its recorded runs into one file, the
        /// order Open reads them back in.
        /// </summary>
        private void toolStripMenuItemSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Application.StartupPath + "\\Archive";
            saveFileDialog.Filter = ParaLab.Properties.Resources.FileDialogFilter;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream stream = saveFileDialog.OpenFile();
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                int experimentIndex = ((FormExperiment)ActiveMdiChild).ExperimentIndex;

                try
                {
                    // A serialization failure is shown as a message; the stream is closed either
                    // way.
                    binaryFormatter.Serialize(stream, Experiments[experimentIndex]);
                    binaryFormatter.Serialize(stream, Results[experimentIndex]);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, ParaLab.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                stream.Close();
            }
            saveFileDialog.Dispose();
        }

        /// <summary>
        /// The dialog picks the printer; printing goes through Document_PrintPage.
        /// </summary>
        private void toolStripMenuItemPrint_Click(object sender, EventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            PrintDocument printDocument = new PrintDocument();
            printDocument.PrintPage += new PrintPageEventHandler(Document_PrintPage);
            printDialog.Document = printDocument;
            if (printDialog.ShowDialog() == DialogResult.OK)
                printDocument.Print();
        }

        /// <summary>
        /// Prints one page: a snapshot of the active child window drawn at the page origin.
        /// </summary>
        private void Document_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The bitmap has the window's outer size in pixels.
            Bitmap bitmap = new Bitmap(ActiveMdiChild.Width, ActiveMdiChild.Height);
            ActiveMdiChild.DrawToBitmap(bitmap, new Rectangle(0, 0, ActiveMdiChild.Width, ActiveMdiChild.Height));
            // Child controls are drawn over the form image by Tools.DrawControlsToBitmap.
            Tools.DrawControlsToBitmap(ActiveMdiChild, bitmap, Point.Empty);
            e.Graphics.DrawImage(bitmap, 0, 0);
            bitmap.Dispose();
        }

        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Before the System menu opens, its check marks are synced to the active experiment's
        /// type.
        /// </summary>
        private void toolStripMenuItemSystem_DropDownOpening(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];

            switch (experiment.Type)
            {
                case ExperimentType.Emulation:
                    toolStripMenuItemEmulation.Checked = true;
                    toolStripMenuItemCluster.Checked = false;
                    break;
                case ExperimentType.Cluster:
                    toolStripMenuItemEmulation.Checked = false;
                    toolStripMenuItemCluster.Checked = true;
                    break;
            }
            // Cluster connection settings are offered only for cluster experiments.
            toolStripMenuItemClusterConnectionProperties.Enabled = experiment.Type == ExperimentType.Cluster;
        }

        /// <summary>
        /// Only the experiment's type is changed; the check marks follow the next time the menu
        /// opens.
        /// </summary>
        private void toolStripMenuItemEmulation_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiments[formExperiment.ExperimentIndex].Type = ExperimentType.Emulation;
        }

        private void toolStripMenuItemCluster_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiments[formExperiment.ExperimentIndex].Type = ExperimentType.Cluster;
        }

        /// <summary>
        /// Lets the user replace the topology and then keeps a task that supports it: first another
        /// method of the same group, then the first supporting method of any group, with a warning
        /// in the second case.
        /// </summary>
        private void toolStripMenuItemTopology_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            int experimentIndex = formExperiment.ExperimentIndex;
            Experiment experiment = Experiments[experimentIndex];

            // Side windows are closed because they show data laid out for the old topology.
            FormTopology formTopology = new FormTopology();

            //Скрытие окна с состоянием данных
            if (this.FormDataState != null)
                this.FormDataState.Close();
            if (this.FormIterationPictures != null)
                this.FormIterationPictures.Close();

            //Передача текущей топологии окну выбора топологии
            formTopology.Topology = experiment.Topology;

            // Nothing changes if the topology dialog is cancelled.
            if (formTopology.ShowDialog() == DialogResult.OK)
            {
                experiment.Topology = formTopology.Topology;

                // If the current method still supports the new topology class, its task is only
                // cloned for the new counts; otherwise a replacement is searched for.
                if (Array.IndexOf(experiment.Task.Topologies, experiment.Topology.GetType().Name) < 0)
                {
                    //Выбор задачи по умолчанию
                    string taskType = GetTaskGroupName(experiment.Task.GetType());
                    // Cleared so the next check can tell whether the same group had a compatible
                    // method.
                    experiment.Task = null;
                    foreach (Type type in taskMethods[taskType])
                    {
                        Task task = (Task)Activator.CreateInstance(type, experiment.Topology.NumComputers,
                            experiment.Topology.NumProcessors, experiment.Topology.NumCores);
                        if (Array.IndexOf(task.Topologies, experiment.Topology.GetType().Name) >= 0)
                        {
                            experiment.Task = task;
                            break;
                        }
                    }

                    // No method of the current group fits, so the first compatible method of any
                    // group is taken and its menu item is marked.
                    if (experiment.Task == null)
                    {
                        // The warning is raised only in this cross-group case, where the task
                        // itself changes.
                        isNeedShowCompatibilityMessage = true;

                        //Выбор первой попавшейся задачи, совместимой с выбранной топологией
                        foreach (KeyValuePair<string, List<Type>> pair in taskMethods)
                        {
                            bool isCompleted = false;
                            foreach (Type type in pair.Value)
                            {
                                Task task = (Task)Activator.CreateInstance(type, experiment.Topology.NumComputers,
                                    experiment.Topology.NumProcessors, experiment.Topology.NumCores);
                                if (Array.IndexOf(task.Topologies, experiment.Topology.GetType().Name) >= 0)
                                {
                                    experiment.Task = task;

                                    //Установка отметки для пункта меню текущей задачи
                                    foreach (ToolStripItem item in toolStripMenuItemTask.DropDownItems)
                                    {
                                        if (item is ToolStripMenuItem && item.Name == "toolStripMenuItem" + pair.Key)
                                            formExperiment.MenuItemTask = (ToolStripMenuItem)item;
                                    }
                                    isCompleted = true;
                                    break;
                                }
                            }

                            if (isCompleted)
                                break;
                        }
                    }
                }
                else
                    experiment.Task = experiment.Task.MakeClone(experiment.Topology.NumComputers,
                        experiment.Topology.NumProcessors, experiment.Topology.NumCores);

                // Menus are corrected before the window is re-initialized, so task availability
                // reflects the new topology.
                CorrectMenuAndToolbar();
                formExperiment.InitFormByExperiment(experimentIndex, experiment);

                //Вывод предупреждения о несовместимости топологии и задачи
                if (isNeedShowCompatibilityMessage)
                {
                    isNeedShowCompatibilityMessage = false;
                    MessageBox.Show(ParaLab.Properties.Resources.TopologyAndTaskAreNotCompatible,
                        ParaLab.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            formTopology.Dispose();
        }

        /// <summary>
        /// Changes the computer, processor and core counts of the active experiment through
        /// SetNumComputers.
        /// </summary>
        private void toolStripMenuItemNumComputers_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];
            FormNumComputers formNumComputers = new FormNumComputers(experiment.Topology);

            //Скрытие окна с состоянием данных
            if (this.FormDataState != null)
                this.FormDataState.Close();
            if (this.FormIterationPictures != null)
                this.FormIterationPictures.Close();

            //Создание нового окна для выбора количества процессов
            if (formNumComputers.ShowDialog() == DialogResult.OK)
            {
                // Afterward the requested computer count is compared with the count the topology
                // kept: requesting 5 when 4 were kept calls ShowLargeValueMessage, and requesting
                // fewer than were kept calls ShowSmallValueMessage.
                SetNumComputers(formNumComputers.NumComputers, formNumComputers.NumProcessors,
                    formNumComputers.NumCores);

                //Вывод сообщения об ошибке
                if (formNumComputers.NumComputers < experiment.Topology.NumComputers)
                    Tools.ShowSmallValueMessage();
                else if (formNumComputers.NumComputers > experiment.Topology.NumComputers)
                    Tools.ShowLargeValueMessage();
            }
            formNumComputers.Dispose();
        }

        /// <summary>
        /// One power value is applied to every core. The dialog opens with the power of the first
        /// core of the first processor of the first computer.
        /// </summary>
        private void toolStripMenuItemComputerProperties_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];

            FormComputerProperties formComputerProperties = new FormComputerProperties();
            // Only the first core's value is shown, since this dialog always writes one value to
            // all cores.
            formComputerProperties.CoresPower = experiment.Topology[0][0][0].Power;

            if (formComputerProperties.ShowDialog() == DialogResult.OK)
            {
                // The nested loops use each computer's and processor's own counts, so every core
                // is updated.
                for (int i = 0; i < experiment.Topology.NumComputers; ++i)
                    for (int j = 0; j < experiment.Topology[i].NumProcessors; ++j)
                        for (int k = 0; k < experiment.Topology[i][j].NumCores; ++k)
                            experiment.Topology[i][j][k].Power = formComputerProperties.CoresPower;
                formExperiment.IsChanged = true;
            }
            formComputerProperties.Dispose();
        }

        /// <summary>
        /// Latency and bandwidth are edited as single values, read from computer 0 and written to
        /// every computer.
        /// </summary>
        private void toolStripMenuItemNetworkProperties_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];

            FormNetworkProperties formNetworkProperties = new FormNetworkProperties();
            // The first computer's values stand for the whole network.
            formNetworkProperties.NetworkLatency = experiment.Topology[0].NetworkLatency;
            formNetworkProperties.NetworkBandwidth = experiment.Topology[0].NetworkBandwidth;

            if (formNetworkProperties.ShowDialog() == DialogResult.OK)
            {
                // Applies the same values to each computer, and IsChanged marks the window as
                // modified.
                for (int i = 0; i < experiment.Topology.NumComputers; ++i)
                {
                    experiment.Topology[i].NetworkLatency = formNetworkProperties.NetworkLatency;
                    experiment.Topology[i].NetworkBandwidth = formNetworkProperties.NetworkBandwidth;
                }
                formExperiment.IsChanged = true;
            }
            formNetworkProperties.Dispose();
        }

        /// <summary>
        /// Edits the exchange type and the package header and full sizes, all stored on the
        /// topology.
        /// </summary>
        private void toolStripMenuItemDataExchange_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];

            // The dialog opens with the topology's current values and writes them back only on OK.
            FormDataExchange formDataExchange = new FormDataExchange();
            formDataExchange.ExchangeType = experiment.Topology.ExchangeType;
            formDataExchange.PackageHeaderSize = experiment.Topology.PackageHeaderSize;
            formDataExchange.PackageFullSize = experiment.Topology.PackageFullSize;

            if (formDataExchange.ShowDialog() == DialogResult.OK)
            {
                experiment.Topology.ExchangeType = formDataExchange.ExchangeType;
                experiment.Topology.PackageHeaderSize = formDataExchange.PackageHeaderSize;
                experiment.Topology.PackageFullSize = formDataExchange.PackageFullSize;
                formExperiment.IsChanged = true;
            }
            formDataExchange.Dispose();
        }

        private void toolStripMenuItemClusterConnectionProperties_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Before the Task menu opens, the active window's current task item is checked.
        /// </summary>
        private void toolStripMenuItemTask_DropDownOpening(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;

            foreach (ToolStripItem item in this.toolStripMenuItemTask.DropDownItems)
            {
                // Check marks are cleared only on items whose names end with "Task".
                if (item is ToolStripMenuItem && item.Name.EndsWith("Task"))
                    ((ToolStripMenuItem)item).Checked = false;
            }

            // A window with no task item recorded leaves every item unchecked.
            if (formExperiment.MenuItemTask == null)
                return;

            formExperiment.MenuItemTask.Checked = true;
        }

        /// <summary>
        /// Opens the task's own properties dialog. On OK the iteration offset returns to its
        /// default and the initial data are generated here.
        /// </summary>
        private void toolStripMenuItemTaskProperties_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;

            // SetTaskProperties shows the task's own dialog; any result but OK leaves everything
            // as it was.
            if (Experiments[formExperiment.ExperimentIndex].Task.SetTaskProperties() != DialogResult.OK)
                return;

            // New task properties reset the iteration offset to the task's default.
            Experiments[formExperiment.ExperimentIndex].Task.IterationOffset =
                Experiments[formExperiment.ExperimentIndex].Task.DefaultIterationOffset;

            formExperiment.IsChanged = true;

            // The data are generated here, and the flag tells the window not to generate them
            // again.
            Experiments[formExperiment.ExperimentIndex].Task.GenerateInitData();
            formExperiment.IsNeedGenerateInitData = false;
            this.ActiveMdiChild.Refresh();
        }

        /// <summary>
        /// Lists the methods of the active window's group, marked as usable or not for the current
        /// topology, and swaps the task for the chosen method while keeping its data count.
        /// </summary>
        private void toolStripMenuItemMethod_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            int experimentIndex = formExperiment.ExperimentIndex;
            Experiment experiment = Experiments[experimentIndex];
            FormMethod formMethod = new FormMethod();

            // The group key comes from the window's task item name with its 17-character prefix
            // removed.
            foreach (Type type in taskMethods[formExperiment.MenuItemTask.Name.Substring(17)])
            {
                if (Array.IndexOf(((Task)Activator.CreateInstance(type, 1, 1, 1)).Topologies, experiment.Topology.GetType().Name) >= 0)
                    formMethod.AddMethod(type, true);
                else
                    formMethod.AddMethod(type, false);
            }
            // The dialog opens with the current method preselected.
            formMethod.Method = experiment.Task.GetType();

            if (formMethod.ShowDialog() == DialogResult.OK)
            {
                //Сохранение режима задачи
                int dataCount = experiment.Task.DataCount;

                // The new method starts from the current topology counts, with the old data count
                // copied over.
                experiment.Task = (Task)Activator.CreateInstance(formMethod.Method, experiment.Topology.NumComputers,
                    experiment.Topology.NumProcessors, experiment.Topology.NumCores);

                //Установка режима задачи
                experiment.Task.DataCount = dataCount;

                CorrectMenuAndToolbar();
                formExperiment.InitFormByExperiment(experimentIndex, experiment);

                ClearIterationPictures();
            }
            formMethod.Dispose();
        }

        /// <summary>
        /// The graph editor works on the task's graph; on OK the edited graph and its vertex count
        /// become the task's data.
        /// </summary>
        private void toolStripMenuItemGraphEditor_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];
            // The editor gets the task class name and the task's color theme.
            FormGraphEditor formGraphEditor = new FormGraphEditor(experiment.Task.GetType().Name, experiment.Task.ColorTheme);

            formGraphEditor.Graph = experiment.Task.Graph;

            if (formGraphEditor.ShowDialog() == DialogResult.OK)
            {
                // The data count follows the graph size, one item per vertex.
                experiment.Task.DataCount = formGraphEditor.Graph.NumVertices;
                experiment.Task.Graph = formGraphEditor.Graph;

                formExperiment.IsChanged = true;
                experiment.Task.GenerateInitData();
                formExperiment.IsNeedGenerateInitData = false;
                this.ActiveMdiChild.Refresh();
            }
            formGraphEditor.Dispose();
        }

        /// <summary>
        /// Reuses the generic numeric dialog: its DataCount field carries the iteration offset in
        /// and out.
        /// </summary>
        private void toolStripMenuItemIterationOffset_Click(object sender, EventArgs e)
        {
            Experiment experiment = Experiments[((FormExperiment)ActiveMdiChild).ExperimentIndex];
            // The task's MaxIterations is passed as the second constructor argument.
            FormTaskProperties formTaskProperties = new FormTaskProperties(1, experiment.Task.MaxIterations, 5, 1, false);

            formTaskProperties.Header = ParaLab.Properties.Resources.DialogIterationOffsetHeader;
            formTaskProperties.Comment = ParaLab.Properties.Resources.DialogIterationOffsetComment;
            formTaskProperties.DataCount = experiment.Task.IterationOffset;
            if (formTaskProperties.ShowDialog() == DialogResult.OK)
                experiment.Task.IterationOffset = formTaskProperties.DataCount;
            formTaskProperties.Dispose();
        }

        /// <summary>
        /// The data-state window is closed before the task's visualization dialog opens, and the
        /// active window is redrawn only on OK.
        /// </summary>
        private void toolStripMenuItemVisualizationProperties_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;

            //Скрытие окна с состоянием данных
            if (this.FormDataState != null)
                this.FormDataState.Close();

            // SetVisualizationProperties is the task's own dialog.
            if (Experiments[formExperiment.ExperimentIndex].Task.SetVisualizationProperties() != DialogResult.OK)
                return;

            this.ActiveMdiChild.Refresh();
        }

        /// <summary>
        /// Copies the two delay values between the active window and the dialog; they are changed
        /// only on OK.
        /// </summary>
        private void toolStripMenuItemDemoSpeed_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            FormDemoSpeed formDemoSpeed = new FormDemoSpeed();

            formDemoSpeed.TimeDataDelay = formExperiment.TimeDataDelay;
            formDemoSpeed.TimeIterationDelay = formExperiment.TimeIterationDelay;

            if (formDemoSpeed.ShowDialog() == DialogResult.OK)
            {
                formExperiment.TimeDataDelay = formDemoSpeed.TimeDataDelay;
                formExperiment.TimeIterationDelay = formDemoSpeed.TimeIterationDelay;
            }
            formDemoSpeed.Dispose();
        }

        /// <summary>
        /// Before the exchange-visualization submenu opens, its two items are checked to show the
        /// active window's mode.
        /// </summary>
        private void toolStripMenuItemDataVisualization_DropDownOpening(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;

            switch (formExperiment.ExchangeVisualizationType)
            {
                case ExchangeVisualizationType.PackageSending:
                    toolStripMenuItemPackageSending.Checked = true;
                    toolStripMenuItemPipeHighlighting.Checked = false;
                    break;
                case ExchangeVisualizationType.PipeHighlighting:
                    toolStripMenuItemPackageSending.Checked = false;
                    toolStripMenuItemPipeHighlighting.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Sets only the window's mode; the check marks follow when the submenu next opens.
        /// </summary>
        private void toolStripMenuItemPackageSending_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            formExperiment.ExchangeVisualizationType = ExchangeVisualizationType.PackageSending;
        }

        private void toolStripMenuItemPipeHighlighting_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            formExperiment.ExchangeVisualizationType = ExchangeVisualizationType.PipeHighlighting;
        }

        /// <summary>
        /// Asks for a core index through the numeric dialog, starting at 0 with NumCores − 1 as the
        /// upper argument, then shows that core's iteration pictures.
        /// </summary>
        private void toolStripMenuItemIterationPictures_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];

            // Its DataCount carries the chosen core index.
            FormTaskProperties formTaskProperties = new FormTaskProperties(0, experiment.Topology.NumCores - 1, 1, 1, false);

            formTaskProperties.Header = ParaLab.Properties.Resources.DialogCoreForIterationPicturesHeader;
            formTaskProperties.Comment = ParaLab.Properties.Resources.DialogCoreForIterationPicturesComment;

            formTaskProperties.DataCount = 0;
            if (formTaskProperties.ShowDialog() != DialogResult.OK)
                return;

            // An open picture window is re-initialized for the chosen core rather than replaced.
            if (this.FormIterationPictures == null)
                ShowIterationPictures(formTaskProperties.DataCount, formExperiment.IterationPictures);
            else
                this.FormIterationPictures.Init(formTaskProperties.DataCount, formExperiment.IterationPictures);
        }

        /// <summary>
        /// Edits the graph task's way offset through the numeric dialog, with MaxWayOffset as the
        /// upper argument, and redraws the active window on OK.
        /// </summary>
        private void toolStripMenuItemWayOffset_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];

            // This item is enabled only for graph tasks with MaxWayOffset above zero.
            FormTaskProperties formTaskProperties = new FormTaskProperties(0, experiment.Task.MaxWayOffset, 1, 1, false);

            formTaskProperties.Header = ParaLab.Properties.Resources.DialogWayOffsetHeader;
            formTaskProperties.Comment = ParaLab.Properties.Resources.DialogWayOffsetComment;

            formTaskProperties.DataCount = experiment.Task.WayOffset;
            if (formTaskProperties.ShowDialog() == DialogResult.OK)
            {
                experiment.Task.WayOffset = formTaskProperties.DataCount;
                this.ActiveMdiChild.Refresh();
            }
            formTaskProperties.Dispose();
        }

        /// <summary>
        /// Continue is enabled only for an interrupted run of an unchanged experiment: the task has
        /// passed iteration 0, is within MaxIterations and is not completed.
        /// </summary>
        private void toolStripMenuItemRun_DropDownOpening(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];

            // A recorded run is no longer marked completed, but its iterations are used up.
            toolStripMenuItemContinue.Enabled = (experiment.Task.Iteration != 0 && experiment.Task.Iteration <= experiment.Task.MaxIterations &&
                !experiment.Task.IsCompleted && !formExperiment.IsChanged);
        }

        /// <summary>
        /// Windows still to be stepped by RunIterations; the run handlers and RunSeries add to it,
        /// and RunIterations removes finished, stopped or closed windows.
        /// </summary>
        private List<FormExperiment> runningExperiments = new List<FormExperiment>();
        /// <summary>
        /// Runs the active window's task from its start. A second click while a run is going on is
        /// ignored.
        /// </summary>
        private void toolStripMenuItemRunInActive_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;

            // isRunning stays true for the whole loop, so only one run loop exists at a time.
            if (isRunning)
                return;

            runningExperiments.Add(formExperiment);
            // The run starts once this click is handled: under Mono a click on Stop is not taken
            // while the run loop goes on inside a menu item's Click handler.
            BeginInvoke(new Action(() => RunIterations(false)));
        }

        /// <summary>
        /// Runs every child window from its start in one shared loop; step and series modes are
        /// switched off on each window first.
        /// </summary>
        private void toolStripMenuItemRunInAll_Click(object sender, EventArgs e)
        {
            isRunInAll = true;

            // Every child is cast to FormExperiment here.
            foreach (FormExperiment childForm in this.MdiChildren)
            {
                childForm.IsRunBySteps = false;
                childForm.IsRunSeries = false;
                runningExperiments.Add(childForm);
            }
            // isRunInAll is cleared again after the loop returns.
            BeginInvoke(new Action(() => { RunIterations(false); isRunInAll = false; }));
        }

        /// <summary>
        /// Resumes the active window's task from where it stopped: isContinue true skips setting
        /// IsStartTask.
        /// </summary>
        private void toolStripMenuItemContinue_Click(object sender, EventArgs e)
        {
            runningExperiments.Add((FormExperiment)ActiveMdiChild);
            // Deferred like the other run handlers, so the loop starts after this click has been
            // handled.
            BeginInvoke(new Action(() => RunIterations(true)));
        }

        /// <summary>
        /// Enters step mode: the steps strip replaces the main menu, and each Make click advances
        /// one step.
        /// </summary>
        private void toolStripMenuItemRunBySteps_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            formExperiment.IsRunBySteps = true;
            // IsRunBySteps has to be set before CorrectMenuAndToolbar, which picks the strip from
            // it.
            CorrectMenuAndToolbar();

            formExperiment.IsChanged = true;
            // The task starts over at the first step, and the window is marked changed so Continue
            // and Record stay off.
            formExperiment.IsStartTask = true;

            ClearIterationPictures();
        }

        /// <summary>
        /// Builds a series of runs from the dialog, one entry per run in each of the four parallel
        /// lists, then switches the window into series mode; the series starts only when Run on the
        /// series strip is clicked.
        /// </summary>
        private void toolStripMenuItemRunSeries_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];

            // The allowed ranges come from the task's data-count limits and the topology's
            // computer-count limits.
            FormSeriesProperties formSeriesProperties = new FormSeriesProperties(experiment.Task.MinDataCount,
                experiment.Task.MaxDataCount, experiment.Topology.MinNumComputers, experiment.Topology.MaxNumComputers);

            if (formSeriesProperties.ShowDialog() == DialogResult.OK)
            {
                // The lists are recreated for each new series, so no entries from an earlier
                // series remain.
                seriesDataCount = new List<int>();
                seriesNumComputers = new List<int>();
                seriesNumProcessors = new List<int>();
                seriesNumCores = new List<int>();

                int value = 0;
                switch (formSeriesProperties.SeriesType)
                {
                    case SeriesType.ByDataCount:
                        // The data count is spread evenly from From to To over NumExperiments
                        // points with integer arithmetic. From 100, To 500 and 5 runs give 100,
                        // 200, 300, 400, 500.
                        for (int i = 0; i < formSeriesProperties.NumExperiments; ++i)
                        {
                            // Multiplying before dividing keeps the spacing exact, and the last
                            // point i = NumExperiments − 1 lands exactly on To.
                            int currentValue = ((formSeriesProperties.To - formSeriesProperties.From) * i) /
                                (formSeriesProperties.NumExperiments - 1) + formSeriesProperties.From;
                            // Repeats are dropped: From 1, To 3 and 5 runs give 1, 1, 2, 2, 3, and
                            // only 1, 2, 3 are kept, since each value is compared with the
                            // previous point.
                            if (i == 0 || currentValue != value)
                            {
                                seriesDataCount.Add(currentValue);
                                seriesNumComputers.Add(experiment.Topology.NumComputers);
                                seriesNumProcessors.Add(experiment.Topology[0].NumProcessors);
                                seriesNumCores.Add(experiment.Topology[0][0].NumCores);
                            }
                            value = currentValue;
                        }
                        break;
                    case SeriesType.ByNumComputers:
                        // The same spacing is used for computer counts, but each point is first
                        // snapped by GetNearestValidNumComputers, and repeated snapped values are
                        // dropped.
                        for (int i = 0; i < formSeriesProperties.NumExperiments; ++i)
                        {
                            // Snapping can turn several evenly spaced points into one valid count,
                            // which the check below then skips.
                            int currentValue = experiment.Topology.GetNearestValidNumComputers(((formSeriesProperties.To -
                                formSeriesProperties.From) * i) / (formSeriesProperties.NumExperiments - 1) +
                                formSeriesProperties.From);
                            if (i == 0 || currentValue != value)
                            {
                                seriesDataCount.Add(experiment.Task.DataCount);
                                seriesNumComputers.Add(currentValue);
                                seriesNumProcessors.Add(experiment.Topology[0].NumProcessors);
                                seriesNumCores.Add(experiment.Topology[0][0].NumCores);
                            }
                            value = currentValue;
                        }
                        break;
                    case SeriesType.ByNumProcessors:
                        // A fixed two-run series, one processor and then two; the other three
                        // lists get two matching entries each.
                        seriesNumProcessors.Add(1);
                        seriesNumProcessors.Add(2);
                        for (int i = 0; i < 2; ++i)
                        {
                            seriesDataCount.Add(experiment.Task.DataCount);
                            seriesNumComputers.Add(experiment.Topology.NumComputers);
                            seriesNumCores.Add(experiment.Topology[0][0].NumCores);
                        }
                        break;
                    case SeriesType.ByNumCores:
                        // A fixed three-run series of 1, 2 and 4 cores, with the other lists
                        // filled to the same length.
                        seriesNumCores.Add(1);
                        seriesNumCores.Add(2);
                        seriesNumCores.Add(4);
                        for (int i = 0; i < 3; ++i)
                        {
                            seriesDataCount.Add(experiment.Task.DataCount);
                            seriesNumComputers.Add(experiment.Topology.NumComputers);
                            seriesNumProcessors.Add(experiment.Topology[0].NumProcessors);
                        }
                        break;
                }
                // Series mode swaps in the series strip through CorrectMenuAndToolbar.
                formExperiment.IsRunSeries = true;
                CorrectMenuAndToolbar();
            }
            formSeriesProperties.Dispose();
        }

        /// <summary>
        /// Manual recording is offered only with auto-record off, after a completed run of an
        /// unchanged experiment.
        /// </summary>
        private void toolStripMenuItemLog_DropDownOpening(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];

            toolStripMenuItemRecordResults.Enabled = !toolStripMenuItemAutoRecord.Checked &&
                experiment.Task.IsCompleted && !formExperiment.IsChanged;
        }

        /// <summary>
        /// Stores a timestamped clone of the active experiment as a result.
        /// </summary>
        private void toolStripMenuItemRecordResults_Click(object sender, EventArgs e)
        {
            int experimentIndex = ((FormExperiment)ActiveMdiChild).ExperimentIndex;

            Experiments[experimentIndex].DateTime = System.DateTime.Now;
            // A clone is stored, so later edits to the live experiment do not change the recorded
            // run.
            Results[experimentIndex].Add((Experiment)Experiments[experimentIndex].Clone());

            // Clearing IsCompleted turns Record off for this run, since the Log menu enables it
            // only for completed runs.
            Experiments[experimentIndex].Task.IsCompleted = false;
        }

        /// <summary>
        /// Backing field for IsAutoRecord; it starts true, matching the menu item that is checked
        /// in the designer.
        /// </summary>
        bool isAutoRecord = true;
        /// <summary>
        /// Toggles the property and the check mark together.
        /// </summary>
        private void toolStripMenuItemAutoRecord_Click(object sender, EventArgs e)
        {
            IsAutoRecord = !IsAutoRecord;
            toolStripMenuItemAutoRecord.Checked = !toolStripMenuItemAutoRecord.Checked;
        }

        /// <summary>
        /// Shows this window's recorded runs; if the dialog returns a run to restore, a clone of it
        /// replaces the window's experiment.
        /// </summary>
        private void toolStripMenuItemResultsFromActive_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            int experimentIndex = formExperiment.ExperimentIndex;

            // The dialog works directly on the window's results list.
            FormResults formResults = new FormResults(Results[experimentIndex]);
            formResults.ShowDialog();
            formResults.Dispose();

            if (formResults.RestoringExperiment == null)
                return;

            // A clone is restored, so the stored result keeps its own copy.
            Experiments[experimentIndex] = (Experiment)formResults.RestoringExperiment.Clone();
            formExperiment.InitFormByExperiment(experimentIndex, Experiments[experimentIndex]);
            CorrectMenu(formExperiment, Experiments[experimentIndex]);
        }

        /// <summary>
        /// Shows the recorded runs of all windows as one joined list, then mirrors deletions back
        /// into each window's list.
        /// </summary>
        private void toolStripMenuItemResultsFromAll_Click(object sender, EventArgs e)
        {
            // The joined list holds the same Experiment objects as the per-window lists, which is
            // what lets the Contains check below match them.
            List<Experiment> experiments = new List<Experiment>();
            for (int i = 0; i < Results.Count; ++i)
                experiments.AddRange(Results[i]);

            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            int experimentIndex = formExperiment.ExperimentIndex;

            FormResults formResults = new FormResults(experiments);
            formResults.ShowDialog();
            formResults.Dispose();

            // Runs removed or cleared in the joint list are removed from the windows' results.
            foreach (List<Experiment> windowResults in Results)
                windowResults.RemoveAll(result => !experiments.Contains(result));

            // A run restored from the joined list always goes to the active window, whichever
            // window recorded it.
            if (formResults.RestoringExperiment == null)
                return;

            // The restored run is cloned just as in the single-window view.
            Experiments[experimentIndex] = (Experiment)formResults.RestoringExperiment.Clone();
            formExperiment.InitFormByExperiment(experimentIndex, Experiments[experimentIndex]);
            CorrectMenu(formExperiment, Experiments[experimentIndex]);
        }

        /// <summary>
        /// Applying or copying needs a saved template.
        /// </summary>
        private void toolStripMenuItemWindow_DropDownOpening(object sender, EventArgs e)
        {
            toolStripMenuItemApplyTemplate.Enabled = (template != null);
            toolStripMenuItemCopyToAll.Enabled = (template != null);
        }

        /// <summary>
        /// Arranges the child windows in a cascade.
        /// </summary>
        private void toolStripMenuItemCascadeWindows_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.Cascade);
        }

        /// <summary>
        /// Tiles the child windows side by side with TileVertical.
        /// </summary>
        private void toolStripMenuItemArrangeWindows_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }

        /// <summary>
        /// Saves a clone of the whole active experiment as the template, together with the chosen
        /// part type; a cancelled dialog keeps the old template.
        /// </summary>
        private void toolStripMenuItemSaveTemplate_Click(object sender, EventArgs e)
        {
            FormSaveTemplate formSaveTemplate = new FormSaveTemplate();
            formSaveTemplate.TemplateType = this.templateType;
            if (formSaveTemplate.ShowDialog() == DialogResult.OK)
            {
                this.templateType = formSaveTemplate.TemplateType;

                FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
                // Cloning keeps the template apart from later edits to the window it was taken
                // from.
                template = (Experiment)Experiments[formExperiment.ExperimentIndex].Clone();
            }
            formSaveTemplate.Dispose();
        }

        /// <summary>
        /// Copies the template's topology or task into the active window, then makes sure the task
        /// supports the topology, falling back to the first compatible method of any group with a
        /// warning.
        /// </summary>
        private void toolStripMenuItemApplyTemplate_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            int experimentIndex = formExperiment.ExperimentIndex;
            Experiment experiment = Experiments[experimentIndex];

            //Скрытие окна с состоянием данных
            if (this.FormDataState != null)
                this.FormDataState.Close();
            if (this.FormIterationPictures != null)
                this.FormIterationPictures.Close();

            // Each window gets its own copy of the template's topology or task.
            Experiment templateCopy = (Experiment)template.Clone();
            // Only the chosen part is copied; the other part of the window's experiment is kept.
            switch (this.templateType)
            {
                case TemplateType.Topology:
                    experiment.Topology = templateCopy.Topology;
                    break;
                case TemplateType.Task:
                    experiment.Task = templateCopy.Task;
                    break;
            }

            // If the task fits the topology, it is only cloned for the current counts. Unlike the
            // topology handler, this search skips the current group's other methods and goes
            // straight to all groups.
            if (Array.IndexOf(experiment.Task.Topologies, experiment.Topology.GetType().Name) < 0)
            {
                isNeedShowCompatibilityMessage = true;

                //Выбор первой попавшейся задачи, совместимой с выбранной топологией
                foreach (KeyValuePair<string, List<Type>> pair in taskMethods)
                {
                    // The first supporting method in dictionary order wins, and its group's menu
                    // item is marked for this window.
                    bool isCompleted = false;
                    foreach (Type type in pair.Value)
                    {
                        Task task = (Task)Activator.CreateInstance(type, experiment.Topology.NumComputers,
                            experiment.Topology.NumProcessors, experiment.Topology.NumCores);
                        if (Array.IndexOf(task.Topologies, experiment.Topology.GetType().Name) >= 0)
                        {
                            experiment.Task = task;

                            //Установка отметки для пункта меню текущей задачи
                            foreach (ToolStripItem item in toolStripMenuItemTask.DropDownItems)
                            {
                                if (item is ToolStripMenuItem && item.Name == "toolStripMenuItem" + pair.Key)
                                    formExperiment.MenuItemTask = (ToolStripMenuItem)item;
                            }
                            isCompleted = true;
                            break;
                        }
                    }

                    if (isCompleted)
                        break;
                }
                isNeedShowCompatibilityMessage = true;
            }
            else
                experiment.Task = experiment.Task.MakeClone(experiment.Topology.NumComputers,
                    experiment.Topology.NumProcessors, experiment.Topology.NumCores);

            // As in the topology handler, menus are corrected before the window is re-initialized.
            CorrectMenuAndToolbar();
            formExperiment.InitFormByExperiment(experimentIndex, experiment);

            //Вывод предупреждения о несовместимости топологии и задачи
            if (isNeedShowCompatibilityMessage)
            {
                isNeedShowCompatibilityMessage = false;
                MessageBox.Show(ParaLab.Properties.Resources.TopologyAndTaskAreNotCompatible,
                    ParaLab.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Applies the template to every other window by activating each in turn, because the apply
        /// handler always works on ActiveMdiChild.
        /// </summary>
        private void toolStripMenuItemCopyToAll_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            foreach (FormExperiment childForm in this.MdiChildren)
            {
                if (childForm == formExperiment)
                    continue;
                // Activating a window first makes it ActiveMdiChild for the apply call.
                childForm.Activate();
                toolStripMenuItemApplyTemplate_Click(null, null);
            }
            // The window that was active before is activated again.
            formExperiment.Activate();
        }

        /// <summary>
        /// Stores the language for the next start only; the culture is applied in the constructor,
        /// so an information box tells the user to restart.
        /// </summary>
        private void toolStripMenuItemRussian_Click(object sender, EventArgs e)
        {
            // The key was created by the constructor at startup.
            RegistryKey uiLanguage = Registry.CurrentUser.OpenSubKey("Software\\ParaLab", true);
            uiLanguage.SetValue("Language", "ru-RU");
            uiLanguage.Close();

            MessageBox.Show(ParaLab.Properties.Resources.ChangeUILanguage,
                ParaLab.Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void toolStripMenuItemEnglish_Click(object sender, EventArgs e)
        {
            RegistryKey uiLanguage = Registry.CurrentUser.OpenSubKey("Software\\ParaLab", true);
            uiLanguage.SetValue("Language", "en-US");
            uiLanguage.Close();

            MessageBox.Show(ParaLab.Properties.Resources.ChangeUILanguage,
                ParaLab.Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void toolStripMenuItemHelpContents_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the About box modally and disposes it.
        /// </summary>
        private void toolStripMenuItemAbout_Click(object sender, EventArgs e)
        {
            FormAbout formAbout = new FormAbout();
            formAbout.ShowDialog();
            formAbout.Dispose();
        }

        /// <summary>
        /// Makes one step of the active window in step mode. The steps strip is disabled during the
        /// step so a repeated click cannot start another one.
        /// </summary>
        private void toolStripMenuItemStepsMake_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];

            // Turned back on at the end of the handler.
            menuStripSteps.Enabled = false;
            formExperiment.MakeStep();

            // When the task finishes, step mode ends and the normal menu returns.
            if (experiment.Task.IsCompleted)
                toolStripMenuItemStepsClose_Click(null, null);

            // A close request raised during the step is handled the same way as in the run loop.
            if (formExperiment.IsNeedClose)
            {
                formExperiment.Close();

                if (isNeedClose)
                    Application.Exit();
            }

            menuStripSteps.Enabled = true;
        }

        /// <summary>
        /// Leaves step mode and runs the rest of the task in the loop, continuing from the current
        /// step.
        /// </summary>
        private void toolStripMenuItemStepsMakeAll_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            // Cleared before the run so menu correction after the run does not bring back the
            // steps strip.
            formExperiment.IsRunBySteps = false;
            runningExperiments.Add(formExperiment);
            BeginInvoke(new Action(() => RunIterations(true)));
        }

        /// <summary>
        /// Leaves step mode; CorrectMenuAndToolbar puts back the main menu.
        /// </summary>
        private void toolStripMenuItemStepsClose_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;

            formExperiment.IsRunBySteps = false;
            CorrectMenuAndToolbar();
        }

        private void toolStripMenuItemStepsHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Deferred so the series starts after this click has been handled.
        /// </summary>
        private void toolStripMenuItemSeriesRun_Click(object sender, EventArgs e)
        {
            // RunSeries runs on the UI thread once the message loop picks up the posted call.
            BeginInvoke(new Action(RunSeries));
        }

        /// <summary>
        /// Runs the prepared series one entry at a time on the active window; each entry sets the
        /// data count and counts, then runs the task to completion through RunIterations.
        /// </summary>
        private void RunSeries()
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;
            Experiment experiment = Experiments[formExperiment.ExperimentIndex];

            // Cleared at the start so a stop from an earlier run does not end this series.
            isNeedStopSeries = false;
            FormSeriesProgress formSeriesProgress = new FormSeriesProgress(seriesDataCount.Count);
            formSeriesProgress.Show();

            // The data-count list sets the number of runs; all four lists were filled with the
            // same length.
            for (int i = 0; i < seriesDataCount.Count; ++i)
            {
                //Скрытие окна с состоянием данных
                if (this.FormDataState != null)
                    this.FormDataState.Close();
                if (this.FormIterationPictures != null)
                    this.FormIterationPictures.Close();

                // The data count is set and the initial data generated before the counts change.
                experiment.Task.DataCount = seriesDataCount[i];
                experiment.Task.GenerateInitData();
                // SetNumComputers then rebuilds topology and task and re-initializes the window.
                SetNumComputers(seriesNumComputers[i], seriesNumProcessors[i], seriesNumCores[i]);
                
                runningExperiments.Add(formExperiment);
                // RunIterations returns only when this run has finished or was stopped, so the
                // runs follow one another.
                RunIterations(false);

                // The Stop menu sets this flag, which ends the series after the current run.
                if (isNeedStopSeries)
                {
                    formExperiment.IsRunSeries = false;
                    isNeedStopSeries = false;
                    break;
                }

                formSeriesProgress.GoNextExperiment();
                // A half-second pause separates runs.
                System.Threading.Thread.Sleep(500);
            }

            formSeriesProgress.Close();
            formSeriesProgress.Dispose();

            // Series mode ends whether the series finished or was stopped.
            formExperiment.IsRunSeries = false;
        }

        /// <summary>
        /// Leaves series mode and restores the normal menu.
        /// </summary>
        private void toolStripMenuItemSeriesClose_Click(object sender, EventArgs e)
        {
            FormExperiment formExperiment = (FormExperiment)ActiveMdiChild;

            formExperiment.IsRunSeries = false;
            CorrectMenuAndToolbar();
        }

        private void toolStripMenuItemSeriesHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only raises flags: each running window stops at its next check in the run loop, and a
        /// series ends after the current run.
        /// </summary>
        private void toolStripMenuItemStop_Click(object sender, EventArgs e)
        {
            // Every running window is flagged, though the loop already stops all of them when it
            // meets the first flag.
            foreach (FormExperiment formExperiment in runningExperiments)
                formExperiment.IsNeedStop = true;
            isNeedStopSeries = true;
        }

        /// <summary>
        /// Shows the splash as an MDI child on the first activation only.
        /// </summary>
        private void FormMain_Activated(object sender, EventArgs e)
        {
            // Later activations, such as returning from a dialog, do nothing.
            if (!isNeedShowSplash)
                return;

            isNeedShowSplash = false;
            formSplash = new FormSplash();
            formSplash.MdiParent = this;
            formSplash.Show();
        }

        /// <summary>
        /// Updates menus and toolbar whenever another experiment window becomes active.
        /// </summary>
        private void FormMain_MdiChildActivate(object sender, EventArgs e)
        {
            // Skipped during a run so the Stop strip stays, and skipped for the splash, which is
            // not an experiment window.
            if (isRunning || !(ActiveMdiChild is FormExperiment))
                return;

            CorrectMenuAndToolbar();
        }
        #endregion

        /// <summary>
        /// The closing is not cancelled; the flag only tells the run loop and the step handler to
        /// quit the application when a window asks to close.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            isNeedClose = true;
        }
    }
}
