namespace ParaLab
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            menuStripStart = new System.Windows.Forms.MenuStrip();
            toolStripMenuItemStartExperiment = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemStartNew = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemStartOpen = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemStartExit = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemStartLanguage = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemStartRussian = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemStartEnglish = new System.Windows.Forms.ToolStripMenuItem();
            menuStripMain = new System.Windows.Forms.MenuStrip();
            toolStripMenuItemExperiment = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemSystem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemEmulation = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemCluster = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemTopology = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemNumComputers = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemComputerProperties = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemNetworkProperties = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemDataExchange = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemClusterConnectionProperties = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemTask = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemTaskProperties = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemMethod = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemGraphEditor = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemVisualization = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemIterationOffset = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemVisualizationProperties = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemDemoSpeed = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemExchangeVisualization = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemPackageSending = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemPipeHighlighting = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemIterationPictures = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemWayOffset = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemRun = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemRunInActive = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemRunInAll = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemContinue = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemRunBySteps = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemRunSeries = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemLog = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemRecordResults = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemAutoRecord = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemShowResults = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemResultsFromActive = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemResultsFromAll = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemWindow = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemCascadeWindows = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemArrangeWindows = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemSaveTemplate = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemApplyTemplate = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemCopyToAll = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemLanguage = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemRussian = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemEnglish = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            menuStripSteps = new System.Windows.Forms.MenuStrip();
            toolStripMenuItemStepsMake = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemStepsMakeAll = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemStepsClose = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemStepsHelp = new System.Windows.Forms.ToolStripMenuItem();
            menuStripSeries = new System.Windows.Forms.MenuStrip();
            toolStripMenuItemSeriesRun = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemSeriesClose = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemSeriesHelp = new System.Windows.Forms.ToolStripMenuItem();
            menuStripStop = new System.Windows.Forms.MenuStrip();
            toolStripMenuItemStop = new System.Windows.Forms.ToolStripMenuItem();
            toolStripStart = new System.Windows.Forms.ToolStrip();
            toolStripButtonStartNew = new System.Windows.Forms.ToolStripButton();
            toolStripButtonStartOpen = new System.Windows.Forms.ToolStripButton();
            toolStripMain = new System.Windows.Forms.ToolStrip();
            toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            toolStripButtonTopology = new System.Windows.Forms.ToolStripButton();
            toolStripButtonNumComputers = new System.Windows.Forms.ToolStripButton();
            toolStripButtonComputerProperties = new System.Windows.Forms.ToolStripButton();
            toolStripButtonNetworkProperties = new System.Windows.Forms.ToolStripButton();
            toolStripButtonDataExchange = new System.Windows.Forms.ToolStripButton();
            toolStripButtonTaskProperties = new System.Windows.Forms.ToolStripButton();
            toolStripButtonMethod = new System.Windows.Forms.ToolStripButton();
            toolStripButtonGraphEditor = new System.Windows.Forms.ToolStripButton();
            toolStripButtonVisualizationProperties = new System.Windows.Forms.ToolStripButton();
            toolStripButtonDemoSpeed = new System.Windows.Forms.ToolStripButton();
            toolStripButtonRunInActive = new System.Windows.Forms.ToolStripButton();
            toolStripButtonRunInAll = new System.Windows.Forms.ToolStripButton();
            toolStripButtonRunBySteps = new System.Windows.Forms.ToolStripButton();
            toolStripButtonRunSeries = new System.Windows.Forms.ToolStripButton();
            toolStripButtonExperimentLog = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            menuStripStart.SuspendLayout();
            menuStripMain.SuspendLayout();
            menuStripSteps.SuspendLayout();
            menuStripSeries.SuspendLayout();
            menuStripStop.SuspendLayout();
            toolStripStart.SuspendLayout();
            toolStripMain.SuspendLayout();
            SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
            toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
            toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(toolStripSeparator5, "toolStripSeparator5");
            toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(toolStripSeparator6, "toolStripSeparator6");
            toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(toolStripSeparator7, "toolStripSeparator7");
            toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(toolStripSeparator8, "toolStripSeparator8");
            toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // toolStripSeparator9
            // 
            resources.ApplyResources(toolStripSeparator9, "toolStripSeparator9");
            toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // toolStripSeparator10
            // 
            resources.ApplyResources(toolStripSeparator10, "toolStripSeparator10");
            toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // toolStripSeparator11
            // 
            resources.ApplyResources(toolStripSeparator11, "toolStripSeparator11");
            toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // toolStripSeparator12
            // 
            resources.ApplyResources(toolStripSeparator12, "toolStripSeparator12");
            toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // toolStripSeparator13
            // 
            resources.ApplyResources(toolStripSeparator13, "toolStripSeparator13");
            toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // toolStripSeparator14
            // 
            resources.ApplyResources(toolStripSeparator14, "toolStripSeparator14");
            toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // toolStripSeparator15
            // 
            resources.ApplyResources(toolStripSeparator15, "toolStripSeparator15");
            toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // toolStripSeparator16
            // 
            resources.ApplyResources(toolStripSeparator16, "toolStripSeparator16");
            toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // toolStripSeparator17
            // 
            resources.ApplyResources(toolStripSeparator17, "toolStripSeparator17");
            toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // toolStripSeparator18
            // 
            resources.ApplyResources(toolStripSeparator18, "toolStripSeparator18");
            toolStripSeparator18.Name = "toolStripSeparator18";
            // 
            // toolStripSeparator19
            // 
            resources.ApplyResources(toolStripSeparator19, "toolStripSeparator19");
            toolStripSeparator19.Name = "toolStripSeparator19";
            // 
            // menuStripStart
            // 
            resources.ApplyResources(menuStripStart, "menuStripStart");
            menuStripStart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemStartExperiment, toolStripMenuItemStartLanguage });
            menuStripStart.Name = "menuStripStart";
            // 
            // toolStripMenuItemStartExperiment
            // 
            resources.ApplyResources(toolStripMenuItemStartExperiment, "toolStripMenuItemStartExperiment");
            toolStripMenuItemStartExperiment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemStartNew, toolStripMenuItemStartOpen, toolStripSeparator1, toolStripMenuItemStartExit });
            toolStripMenuItemStartExperiment.Name = "toolStripMenuItemStartExperiment";
            // 
            // toolStripMenuItemStartNew
            // 
            resources.ApplyResources(toolStripMenuItemStartNew, "toolStripMenuItemStartNew");
            toolStripMenuItemStartNew.Image = global::ParaLab.Properties.Resources.ToolStripNewImage;
            toolStripMenuItemStartNew.Name = "toolStripMenuItemStartNew";
            toolStripMenuItemStartNew.Click += new System.EventHandler(toolStripMenuItemNew_Click);
            // 
            // toolStripMenuItemStartOpen
            // 
            resources.ApplyResources(toolStripMenuItemStartOpen, "toolStripMenuItemStartOpen");
            toolStripMenuItemStartOpen.Image = global::ParaLab.Properties.Resources.ToolStripOpenImage;
            toolStripMenuItemStartOpen.Name = "toolStripMenuItemStartOpen";
            toolStripMenuItemStartOpen.Click += new System.EventHandler(toolStripMenuItemOpen_Click);
            // 
            // toolStripMenuItemStartExit
            // 
            resources.ApplyResources(toolStripMenuItemStartExit, "toolStripMenuItemStartExit");
            toolStripMenuItemStartExit.Name = "toolStripMenuItemStartExit";
            toolStripMenuItemStartExit.Click += new System.EventHandler(toolStripMenuItemExit_Click);
            // 
            // toolStripMenuItemStartLanguage
            // 
            resources.ApplyResources(toolStripMenuItemStartLanguage, "toolStripMenuItemStartLanguage");
            toolStripMenuItemStartLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemStartRussian, toolStripMenuItemStartEnglish });
            toolStripMenuItemStartLanguage.Name = "toolStripMenuItemStartLanguage";
            // 
            // toolStripMenuItemStartRussian
            // 
            resources.ApplyResources(toolStripMenuItemStartRussian, "toolStripMenuItemStartRussian");
            toolStripMenuItemStartRussian.Name = "toolStripMenuItemStartRussian";
            toolStripMenuItemStartRussian.Click += new System.EventHandler(toolStripMenuItemRussian_Click);
            // 
            // toolStripMenuItemStartEnglish
            // 
            resources.ApplyResources(toolStripMenuItemStartEnglish, "toolStripMenuItemStartEnglish");
            toolStripMenuItemStartEnglish.Name = "toolStripMenuItemStartEnglish";
            toolStripMenuItemStartEnglish.Click += new System.EventHandler(toolStripMenuItemEnglish_Click);
            // 
            // menuStripMain
            // 
            resources.ApplyResources(menuStripMain, "menuStripMain");
            menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemExperiment, toolStripMenuItemSystem, toolStripMenuItemTask, toolStripMenuItemVisualization, toolStripMenuItemRun, toolStripMenuItemLog, toolStripMenuItemWindow, toolStripMenuItemLanguage, toolStripMenuItemHelp });
            menuStripMain.Name = "menuStripMain";
            // 
            // toolStripMenuItemExperiment
            // 
            resources.ApplyResources(toolStripMenuItemExperiment, "toolStripMenuItemExperiment");
            toolStripMenuItemExperiment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemNew, toolStripMenuItemOpen, toolStripMenuItemSave, toolStripSeparator2, toolStripMenuItemPrint, toolStripSeparator3, toolStripMenuItemExit });
            toolStripMenuItemExperiment.Name = "toolStripMenuItemExperiment";
            // 
            // toolStripMenuItemNew
            // 
            resources.ApplyResources(toolStripMenuItemNew, "toolStripMenuItemNew");
            toolStripMenuItemNew.Image = global::ParaLab.Properties.Resources.ToolStripNewImage;
            toolStripMenuItemNew.Name = "toolStripMenuItemNew";
            toolStripMenuItemNew.Click += new System.EventHandler(toolStripMenuItemNew_Click);
            // 
            // toolStripMenuItemOpen
            // 
            resources.ApplyResources(toolStripMenuItemOpen, "toolStripMenuItemOpen");
            toolStripMenuItemOpen.Image = global::ParaLab.Properties.Resources.ToolStripOpenImage;
            toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
            toolStripMenuItemOpen.Click += new System.EventHandler(toolStripMenuItemOpen_Click);
            // 
            // toolStripMenuItemSave
            // 
            resources.ApplyResources(toolStripMenuItemSave, "toolStripMenuItemSave");
            toolStripMenuItemSave.Image = global::ParaLab.Properties.Resources.ToolStripSaveImage;
            toolStripMenuItemSave.Name = "toolStripMenuItemSave";
            toolStripMenuItemSave.Click += new System.EventHandler(toolStripMenuItemSave_Click);
            // 
            // toolStripMenuItemPrint
            // 
            resources.ApplyResources(toolStripMenuItemPrint, "toolStripMenuItemPrint");
            toolStripMenuItemPrint.Image = global::ParaLab.Properties.Resources.ToolStripPrintImage;
            toolStripMenuItemPrint.Name = "toolStripMenuItemPrint";
            toolStripMenuItemPrint.Click += new System.EventHandler(toolStripMenuItemPrint_Click);
            // 
            // toolStripMenuItemExit
            // 
            resources.ApplyResources(toolStripMenuItemExit, "toolStripMenuItemExit");
            toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            toolStripMenuItemExit.Click += new System.EventHandler(toolStripMenuItemExit_Click);
            // 
            // toolStripMenuItemSystem
            // 
            resources.ApplyResources(toolStripMenuItemSystem, "toolStripMenuItemSystem");
            toolStripMenuItemSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemEmulation, toolStripMenuItemCluster, toolStripSeparator4, toolStripMenuItemTopology, toolStripMenuItemNumComputers, toolStripSeparator5, toolStripMenuItemComputerProperties, toolStripMenuItemNetworkProperties, toolStripMenuItemDataExchange, toolStripSeparator6, toolStripMenuItemClusterConnectionProperties });
            toolStripMenuItemSystem.Name = "toolStripMenuItemSystem";
            toolStripMenuItemSystem.DropDownOpening += new System.EventHandler(toolStripMenuItemSystem_DropDownOpening);
            // 
            // toolStripMenuItemEmulation
            // 
            resources.ApplyResources(toolStripMenuItemEmulation, "toolStripMenuItemEmulation");
            toolStripMenuItemEmulation.Checked = true;
            toolStripMenuItemEmulation.CheckState = System.Windows.Forms.CheckState.Checked;
            toolStripMenuItemEmulation.Name = "toolStripMenuItemEmulation";
            toolStripMenuItemEmulation.Click += new System.EventHandler(toolStripMenuItemEmulation_Click);
            // 
            // toolStripMenuItemCluster
            // 
            resources.ApplyResources(toolStripMenuItemCluster, "toolStripMenuItemCluster");
            toolStripMenuItemCluster.Name = "toolStripMenuItemCluster";
            toolStripMenuItemCluster.Click += new System.EventHandler(toolStripMenuItemCluster_Click);
            // 
            // toolStripMenuItemTopology
            // 
            resources.ApplyResources(toolStripMenuItemTopology, "toolStripMenuItemTopology");
            toolStripMenuItemTopology.Image = global::ParaLab.Properties.Resources.ToolStripTopologyImage;
            toolStripMenuItemTopology.Name = "toolStripMenuItemTopology";
            toolStripMenuItemTopology.Click += new System.EventHandler(toolStripMenuItemTopology_Click);
            // 
            // toolStripMenuItemNumComputers
            // 
            resources.ApplyResources(toolStripMenuItemNumComputers, "toolStripMenuItemNumComputers");
            toolStripMenuItemNumComputers.Image = global::ParaLab.Properties.Resources.ToolStripNumComputersImage;
            toolStripMenuItemNumComputers.Name = "toolStripMenuItemNumComputers";
            toolStripMenuItemNumComputers.Click += new System.EventHandler(toolStripMenuItemNumComputers_Click);
            // 
            // toolStripMenuItemComputerProperties
            // 
            resources.ApplyResources(toolStripMenuItemComputerProperties, "toolStripMenuItemComputerProperties");
            toolStripMenuItemComputerProperties.Image = global::ParaLab.Properties.Resources.ToolStripComputerPropertiesImage;
            toolStripMenuItemComputerProperties.Name = "toolStripMenuItemComputerProperties";
            toolStripMenuItemComputerProperties.Click += new System.EventHandler(toolStripMenuItemComputerProperties_Click);
            // 
            // toolStripMenuItemNetworkProperties
            // 
            resources.ApplyResources(toolStripMenuItemNetworkProperties, "toolStripMenuItemNetworkProperties");
            toolStripMenuItemNetworkProperties.Image = global::ParaLab.Properties.Resources.ToolStripNetworkPropertiesImage;
            toolStripMenuItemNetworkProperties.Name = "toolStripMenuItemNetworkProperties";
            toolStripMenuItemNetworkProperties.Click += new System.EventHandler(toolStripMenuItemNetworkProperties_Click);
            // 
            // toolStripMenuItemDataExchange
            // 
            resources.ApplyResources(toolStripMenuItemDataExchange, "toolStripMenuItemDataExchange");
            toolStripMenuItemDataExchange.Image = global::ParaLab.Properties.Resources.ToolStripDataExchangeImage;
            toolStripMenuItemDataExchange.Name = "toolStripMenuItemDataExchange";
            toolStripMenuItemDataExchange.Click += new System.EventHandler(toolStripMenuItemDataExchange_Click);
            // 
            // toolStripMenuItemClusterConnectionProperties
            // 
            resources.ApplyResources(toolStripMenuItemClusterConnectionProperties, "toolStripMenuItemClusterConnectionProperties");
            toolStripMenuItemClusterConnectionProperties.Name = "toolStripMenuItemClusterConnectionProperties";
            toolStripMenuItemClusterConnectionProperties.Click += new System.EventHandler(toolStripMenuItemClusterConnectionProperties_Click);
            // 
            // toolStripMenuItemTask
            // 
            resources.ApplyResources(toolStripMenuItemTask, "toolStripMenuItemTask");
            toolStripMenuItemTask.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripSeparator7, toolStripMenuItemTaskProperties, toolStripMenuItemMethod, toolStripSeparator8, toolStripMenuItemGraphEditor });
            toolStripMenuItemTask.Name = "toolStripMenuItemTask";
            toolStripMenuItemTask.DropDownOpening += new System.EventHandler(toolStripMenuItemTask_DropDownOpening);
            // 
            // toolStripMenuItemTaskProperties
            // 
            resources.ApplyResources(toolStripMenuItemTaskProperties, "toolStripMenuItemTaskProperties");
            toolStripMenuItemTaskProperties.Image = global::ParaLab.Properties.Resources.ToolStripTaskPropertiesImage;
            toolStripMenuItemTaskProperties.Name = "toolStripMenuItemTaskProperties";
            toolStripMenuItemTaskProperties.Click += new System.EventHandler(toolStripMenuItemTaskProperties_Click);
            // 
            // toolStripMenuItemMethod
            // 
            resources.ApplyResources(toolStripMenuItemMethod, "toolStripMenuItemMethod");
            toolStripMenuItemMethod.Image = global::ParaLab.Properties.Resources.ToolStripMethodImage;
            toolStripMenuItemMethod.Name = "toolStripMenuItemMethod";
            toolStripMenuItemMethod.Click += new System.EventHandler(toolStripMenuItemMethod_Click);
            // 
            // toolStripMenuItemGraphEditor
            // 
            resources.ApplyResources(toolStripMenuItemGraphEditor, "toolStripMenuItemGraphEditor");
            toolStripMenuItemGraphEditor.Image = global::ParaLab.Properties.Resources.ToolStripGraphEditorImage;
            toolStripMenuItemGraphEditor.Name = "toolStripMenuItemGraphEditor";
            toolStripMenuItemGraphEditor.Click += new System.EventHandler(toolStripMenuItemGraphEditor_Click);
            // 
            // toolStripMenuItemVisualization
            // 
            resources.ApplyResources(toolStripMenuItemVisualization, "toolStripMenuItemVisualization");
            toolStripMenuItemVisualization.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemIterationOffset, toolStripSeparator9, toolStripMenuItemVisualizationProperties, toolStripMenuItemDemoSpeed, toolStripMenuItemExchangeVisualization, toolStripMenuItemIterationPictures, toolStripSeparator10, toolStripMenuItemWayOffset });
            toolStripMenuItemVisualization.Name = "toolStripMenuItemVisualization";
            // 
            // toolStripMenuItemIterationOffset
            // 
            resources.ApplyResources(toolStripMenuItemIterationOffset, "toolStripMenuItemIterationOffset");
            toolStripMenuItemIterationOffset.Name = "toolStripMenuItemIterationOffset";
            toolStripMenuItemIterationOffset.Click += new System.EventHandler(toolStripMenuItemIterationOffset_Click);
            // 
            // toolStripMenuItemVisualizationProperties
            // 
            resources.ApplyResources(toolStripMenuItemVisualizationProperties, "toolStripMenuItemVisualizationProperties");
            toolStripMenuItemVisualizationProperties.Image = global::ParaLab.Properties.Resources.ToolStripVisualizationPropertiesImage;
            toolStripMenuItemVisualizationProperties.Name = "toolStripMenuItemVisualizationProperties";
            toolStripMenuItemVisualizationProperties.Click += new System.EventHandler(toolStripMenuItemVisualizationProperties_Click);
            // 
            // toolStripMenuItemDemoSpeed
            // 
            resources.ApplyResources(toolStripMenuItemDemoSpeed, "toolStripMenuItemDemoSpeed");
            toolStripMenuItemDemoSpeed.Image = global::ParaLab.Properties.Resources.ToolStripDemoSpeedImage;
            toolStripMenuItemDemoSpeed.Name = "toolStripMenuItemDemoSpeed";
            toolStripMenuItemDemoSpeed.Click += new System.EventHandler(toolStripMenuItemDemoSpeed_Click);
            // 
            // toolStripMenuItemExchangeVisualization
            // 
            resources.ApplyResources(toolStripMenuItemExchangeVisualization, "toolStripMenuItemExchangeVisualization");
            toolStripMenuItemExchangeVisualization.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemPackageSending, toolStripMenuItemPipeHighlighting });
            toolStripMenuItemExchangeVisualization.Name = "toolStripMenuItemExchangeVisualization";
            toolStripMenuItemExchangeVisualization.DropDownOpening += new System.EventHandler(toolStripMenuItemDataVisualization_DropDownOpening);
            // 
            // toolStripMenuItemPackageSending
            // 
            resources.ApplyResources(toolStripMenuItemPackageSending, "toolStripMenuItemPackageSending");
            toolStripMenuItemPackageSending.Checked = true;
            toolStripMenuItemPackageSending.CheckState = System.Windows.Forms.CheckState.Checked;
            toolStripMenuItemPackageSending.Name = "toolStripMenuItemPackageSending";
            toolStripMenuItemPackageSending.Click += new System.EventHandler(toolStripMenuItemPackageSending_Click);
            // 
            // toolStripMenuItemPipeHighlighting
            // 
            resources.ApplyResources(toolStripMenuItemPipeHighlighting, "toolStripMenuItemPipeHighlighting");
            toolStripMenuItemPipeHighlighting.Name = "toolStripMenuItemPipeHighlighting";
            toolStripMenuItemPipeHighlighting.Click += new System.EventHandler(toolStripMenuItemPipeHighlighting_Click);
            // 
            // toolStripMenuItemIterationPictures
            // 
            resources.ApplyResources(toolStripMenuItemIterationPictures, "toolStripMenuItemIterationPictures");
            toolStripMenuItemIterationPictures.Name = "toolStripMenuItemIterationPictures";
            toolStripMenuItemIterationPictures.Click += new System.EventHandler(toolStripMenuItemIterationPictures_Click);
            // 
            // toolStripMenuItemWayOffset
            // 
            resources.ApplyResources(toolStripMenuItemWayOffset, "toolStripMenuItemWayOffset");
            toolStripMenuItemWayOffset.Name = "toolStripMenuItemWayOffset";
            toolStripMenuItemWayOffset.Click += new System.EventHandler(toolStripMenuItemWayOffset_Click);
            // 
            // toolStripMenuItemRun
            // 
            resources.ApplyResources(toolStripMenuItemRun, "toolStripMenuItemRun");
            toolStripMenuItemRun.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemRunInActive, toolStripMenuItemRunInAll, toolStripMenuItemContinue, toolStripSeparator11, toolStripMenuItemRunBySteps, toolStripMenuItemRunSeries });
            toolStripMenuItemRun.Name = "toolStripMenuItemRun";
            toolStripMenuItemRun.DropDownOpening += new System.EventHandler(toolStripMenuItemRun_DropDownOpening);
            // 
            // toolStripMenuItemRunInActive
            // 
            resources.ApplyResources(toolStripMenuItemRunInActive, "toolStripMenuItemRunInActive");
            toolStripMenuItemRunInActive.Image = global::ParaLab.Properties.Resources.ToolStripRunInActiveImage;
            toolStripMenuItemRunInActive.Name = "toolStripMenuItemRunInActive";
            toolStripMenuItemRunInActive.Click += new System.EventHandler(toolStripMenuItemRunInActive_Click);
            // 
            // toolStripMenuItemRunInAll
            // 
            resources.ApplyResources(toolStripMenuItemRunInAll, "toolStripMenuItemRunInAll");
            toolStripMenuItemRunInAll.Image = global::ParaLab.Properties.Resources.ToolStripRunInAllImage;
            toolStripMenuItemRunInAll.Name = "toolStripMenuItemRunInAll";
            toolStripMenuItemRunInAll.Click += new System.EventHandler(toolStripMenuItemRunInAll_Click);
            // 
            // toolStripMenuItemContinue
            // 
            resources.ApplyResources(toolStripMenuItemContinue, "toolStripMenuItemContinue");
            toolStripMenuItemContinue.Name = "toolStripMenuItemContinue";
            toolStripMenuItemContinue.Click += new System.EventHandler(toolStripMenuItemContinue_Click);
            // 
            // toolStripMenuItemRunBySteps
            // 
            resources.ApplyResources(toolStripMenuItemRunBySteps, "toolStripMenuItemRunBySteps");
            toolStripMenuItemRunBySteps.Image = global::ParaLab.Properties.Resources.ToolStripRunByStepsImage;
            toolStripMenuItemRunBySteps.Name = "toolStripMenuItemRunBySteps";
            toolStripMenuItemRunBySteps.Click += new System.EventHandler(toolStripMenuItemRunBySteps_Click);
            // 
            // toolStripMenuItemRunSeries
            // 
            resources.ApplyResources(toolStripMenuItemRunSeries, "toolStripMenuItemRunSeries");
            toolStripMenuItemRunSeries.Image = global::ParaLab.Properties.Resources.ToolStripRunSeriesImage;
            toolStripMenuItemRunSeries.Name = "toolStripMenuItemRunSeries";
            toolStripMenuItemRunSeries.Click += new System.EventHandler(toolStripMenuItemRunSeries_Click);
            // 
            // toolStripMenuItemLog
            // 
            resources.ApplyResources(toolStripMenuItemLog, "toolStripMenuItemLog");
            toolStripMenuItemLog.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemRecordResults, toolStripMenuItemAutoRecord, toolStripSeparator12, toolStripMenuItemShowResults });
            toolStripMenuItemLog.Name = "toolStripMenuItemLog";
            toolStripMenuItemLog.DropDownOpening += new System.EventHandler(toolStripMenuItemLog_DropDownOpening);
            // 
            // toolStripMenuItemRecordResults
            // 
            resources.ApplyResources(toolStripMenuItemRecordResults, "toolStripMenuItemRecordResults");
            toolStripMenuItemRecordResults.Name = "toolStripMenuItemRecordResults";
            toolStripMenuItemRecordResults.Click += new System.EventHandler(toolStripMenuItemRecordResults_Click);
            // 
            // toolStripMenuItemAutoRecord
            // 
            resources.ApplyResources(toolStripMenuItemAutoRecord, "toolStripMenuItemAutoRecord");
            toolStripMenuItemAutoRecord.Checked = true;
            toolStripMenuItemAutoRecord.CheckState = System.Windows.Forms.CheckState.Checked;
            toolStripMenuItemAutoRecord.Name = "toolStripMenuItemAutoRecord";
            toolStripMenuItemAutoRecord.Click += new System.EventHandler(toolStripMenuItemAutoRecord_Click);
            // 
            // toolStripMenuItemShowResults
            // 
            resources.ApplyResources(toolStripMenuItemShowResults, "toolStripMenuItemShowResults");
            toolStripMenuItemShowResults.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemResultsFromActive, toolStripMenuItemResultsFromAll });
            toolStripMenuItemShowResults.Name = "toolStripMenuItemShowResults";
            // 
            // toolStripMenuItemResultsFromActive
            // 
            resources.ApplyResources(toolStripMenuItemResultsFromActive, "toolStripMenuItemResultsFromActive");
            toolStripMenuItemResultsFromActive.Image = global::ParaLab.Properties.Resources.ToolStripExperimentLogImage;
            toolStripMenuItemResultsFromActive.Name = "toolStripMenuItemResultsFromActive";
            toolStripMenuItemResultsFromActive.Click += new System.EventHandler(toolStripMenuItemResultsFromActive_Click);
            // 
            // toolStripMenuItemResultsFromAll
            // 
            resources.ApplyResources(toolStripMenuItemResultsFromAll, "toolStripMenuItemResultsFromAll");
            toolStripMenuItemResultsFromAll.Name = "toolStripMenuItemResultsFromAll";
            toolStripMenuItemResultsFromAll.Click += new System.EventHandler(toolStripMenuItemResultsFromAll_Click);
            // 
            // toolStripMenuItemWindow
            // 
            resources.ApplyResources(toolStripMenuItemWindow, "toolStripMenuItemWindow");
            toolStripMenuItemWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemCascadeWindows, toolStripMenuItemArrangeWindows, toolStripSeparator13, toolStripMenuItemSaveTemplate, toolStripMenuItemApplyTemplate, toolStripMenuItemCopyToAll });
            toolStripMenuItemWindow.Name = "toolStripMenuItemWindow";
            toolStripMenuItemWindow.DropDownOpening += new System.EventHandler(toolStripMenuItemWindow_DropDownOpening);
            // 
            // toolStripMenuItemCascadeWindows
            // 
            resources.ApplyResources(toolStripMenuItemCascadeWindows, "toolStripMenuItemCascadeWindows");
            toolStripMenuItemCascadeWindows.Image = global::ParaLab.Properties.Resources.ToolStripCascadeWindowsImage;
            toolStripMenuItemCascadeWindows.Name = "toolStripMenuItemCascadeWindows";
            toolStripMenuItemCascadeWindows.Click += new System.EventHandler(toolStripMenuItemCascadeWindows_Click);
            // 
            // toolStripMenuItemArrangeWindows
            // 
            resources.ApplyResources(toolStripMenuItemArrangeWindows, "toolStripMenuItemArrangeWindows");
            toolStripMenuItemArrangeWindows.Image = global::ParaLab.Properties.Resources.ToolStripArrangeWindowsImage;
            toolStripMenuItemArrangeWindows.Name = "toolStripMenuItemArrangeWindows";
            toolStripMenuItemArrangeWindows.Click += new System.EventHandler(toolStripMenuItemArrangeWindows_Click);
            // 
            // toolStripMenuItemSaveTemplate
            // 
            resources.ApplyResources(toolStripMenuItemSaveTemplate, "toolStripMenuItemSaveTemplate");
            toolStripMenuItemSaveTemplate.Name = "toolStripMenuItemSaveTemplate";
            toolStripMenuItemSaveTemplate.Click += new System.EventHandler(toolStripMenuItemSaveTemplate_Click);
            // 
            // toolStripMenuItemApplyTemplate
            // 
            resources.ApplyResources(toolStripMenuItemApplyTemplate, "toolStripMenuItemApplyTemplate");
            toolStripMenuItemApplyTemplate.Name = "toolStripMenuItemApplyTemplate";
            toolStripMenuItemApplyTemplate.Click += new System.EventHandler(toolStripMenuItemApplyTemplate_Click);
            // 
            // toolStripMenuItemCopyToAll
            // 
            resources.ApplyResources(toolStripMenuItemCopyToAll, "toolStripMenuItemCopyToAll");
            toolStripMenuItemCopyToAll.Name = "toolStripMenuItemCopyToAll";
            toolStripMenuItemCopyToAll.Click += new System.EventHandler(toolStripMenuItemCopyToAll_Click);
            // 
            // toolStripMenuItemLanguage
            // 
            resources.ApplyResources(toolStripMenuItemLanguage, "toolStripMenuItemLanguage");
            toolStripMenuItemLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemRussian, toolStripMenuItemEnglish });
            toolStripMenuItemLanguage.Name = "toolStripMenuItemLanguage";
            // 
            // toolStripMenuItemRussian
            // 
            resources.ApplyResources(toolStripMenuItemRussian, "toolStripMenuItemRussian");
            toolStripMenuItemRussian.Name = "toolStripMenuItemRussian";
            toolStripMenuItemRussian.Click += new System.EventHandler(toolStripMenuItemRussian_Click);
            // 
            // toolStripMenuItemEnglish
            // 
            resources.ApplyResources(toolStripMenuItemEnglish, "toolStripMenuItemEnglish");
            toolStripMenuItemEnglish.Name = "toolStripMenuItemEnglish";
            toolStripMenuItemEnglish.Click += new System.EventHandler(toolStripMenuItemEnglish_Click);
            // 
            // toolStripMenuItemHelp
            // 
            resources.ApplyResources(toolStripMenuItemHelp, "toolStripMenuItemHelp");
            toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemHelpContents, toolStripSeparator14, toolStripMenuItemAbout });
            toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
            // 
            // toolStripMenuItemHelpContents
            // 
            resources.ApplyResources(toolStripMenuItemHelpContents, "toolStripMenuItemHelpContents");
            toolStripMenuItemHelpContents.Image = global::ParaLab.Properties.Resources.ToolStripHelpContentsImage;
            toolStripMenuItemHelpContents.Name = "toolStripMenuItemHelpContents";
            toolStripMenuItemHelpContents.Click += new System.EventHandler(toolStripMenuItemHelpContents_Click);
            // 
            // toolStripMenuItemAbout
            // 
            resources.ApplyResources(toolStripMenuItemAbout, "toolStripMenuItemAbout");
            toolStripMenuItemAbout.Name = "toolStripMenuItemAbout";
            toolStripMenuItemAbout.Click += new System.EventHandler(toolStripMenuItemAbout_Click);
            // 
            // menuStripSteps
            // 
            resources.ApplyResources(menuStripSteps, "menuStripSteps");
            menuStripSteps.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemStepsMake, toolStripMenuItemStepsMakeAll, toolStripMenuItemStepsClose, toolStripMenuItemStepsHelp });
            menuStripSteps.Name = "menuStripSteps";
            // 
            // toolStripMenuItemStepsMake
            // 
            resources.ApplyResources(toolStripMenuItemStepsMake, "toolStripMenuItemStepsMake");
            toolStripMenuItemStepsMake.Name = "toolStripMenuItemStepsMake";
            toolStripMenuItemStepsMake.Click += new System.EventHandler(toolStripMenuItemStepsMake_Click);
            // 
            // toolStripMenuItemStepsMakeAll
            // 
            resources.ApplyResources(toolStripMenuItemStepsMakeAll, "toolStripMenuItemStepsMakeAll");
            toolStripMenuItemStepsMakeAll.Name = "toolStripMenuItemStepsMakeAll";
            toolStripMenuItemStepsMakeAll.Click += new System.EventHandler(toolStripMenuItemStepsMakeAll_Click);
            // 
            // toolStripMenuItemStepsClose
            // 
            resources.ApplyResources(toolStripMenuItemStepsClose, "toolStripMenuItemStepsClose");
            toolStripMenuItemStepsClose.Name = "toolStripMenuItemStepsClose";
            toolStripMenuItemStepsClose.Click += new System.EventHandler(toolStripMenuItemStepsClose_Click);
            // 
            // toolStripMenuItemStepsHelp
            // 
            resources.ApplyResources(toolStripMenuItemStepsHelp, "toolStripMenuItemStepsHelp");
            toolStripMenuItemStepsHelp.Name = "toolStripMenuItemStepsHelp";
            toolStripMenuItemStepsHelp.Click += new System.EventHandler(toolStripMenuItemStepsHelp_Click);
            // 
            // menuStripSeries
            // 
            resources.ApplyResources(menuStripSeries, "menuStripSeries");
            menuStripSeries.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemSeriesRun, toolStripMenuItemSeriesClose, toolStripMenuItemSeriesHelp });
            menuStripSeries.Name = "menuStripSeries";
            // 
            // toolStripMenuItemSeriesRun
            // 
            resources.ApplyResources(toolStripMenuItemSeriesRun, "toolStripMenuItemSeriesRun");
            toolStripMenuItemSeriesRun.Name = "toolStripMenuItemSeriesRun";
            toolStripMenuItemSeriesRun.Click += new System.EventHandler(toolStripMenuItemSeriesRun_Click);
            // 
            // toolStripMenuItemSeriesClose
            // 
            resources.ApplyResources(toolStripMenuItemSeriesClose, "toolStripMenuItemSeriesClose");
            toolStripMenuItemSeriesClose.Name = "toolStripMenuItemSeriesClose";
            toolStripMenuItemSeriesClose.Click += new System.EventHandler(toolStripMenuItemSeriesClose_Click);
            // 
            // toolStripMenuItemSeriesHelp
            // 
            resources.ApplyResources(toolStripMenuItemSeriesHelp, "toolStripMenuItemSeriesHelp");
            toolStripMenuItemSeriesHelp.Name = "toolStripMenuItemSeriesHelp";
            toolStripMenuItemSeriesHelp.Click += new System.EventHandler(toolStripMenuItemSeriesHelp_Click);
            // 
            // menuStripStop
            // 
            resources.ApplyResources(menuStripStop, "menuStripStop");
            menuStripStop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItemStop });
            menuStripStop.Name = "menuStripStop";
            // 
            // toolStripMenuItemStop
            // 
            resources.ApplyResources(toolStripMenuItemStop, "toolStripMenuItemStop");
            toolStripMenuItemStop.Name = "toolStripMenuItemStop";
            toolStripMenuItemStop.Click += new System.EventHandler(toolStripMenuItemStop_Click);
            // 
            // toolStripStart
            // 
            resources.ApplyResources(toolStripStart, "toolStripStart");
            toolStripStart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripButtonStartNew, toolStripButtonStartOpen });
            toolStripStart.Name = "toolStripStart";
            // 
            // toolStripButtonStartNew
            // 
            toolStripButtonStartNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonStartNew, "toolStripButtonStartNew");
            toolStripButtonStartNew.Image = global::ParaLab.Properties.Resources.ToolStripNewImage;
            toolStripButtonStartNew.Name = "toolStripButtonStartNew";
            toolStripButtonStartNew.Click += new System.EventHandler(toolStripMenuItemNew_Click);
            // 
            // toolStripButtonStartOpen
            // 
            toolStripButtonStartOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonStartOpen, "toolStripButtonStartOpen");
            toolStripButtonStartOpen.Image = global::ParaLab.Properties.Resources.ToolStripOpenImage;
            toolStripButtonStartOpen.Name = "toolStripButtonStartOpen";
            toolStripButtonStartOpen.Click += new System.EventHandler(toolStripMenuItemOpen_Click);
            // 
            // toolStripMain
            // 
            resources.ApplyResources(toolStripMain, "toolStripMain");
            toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripButtonNew, toolStripButtonOpen, toolStripButtonSave, toolStripButtonPrint, toolStripSeparator15, toolStripButtonTopology, toolStripButtonNumComputers, toolStripButtonComputerProperties, toolStripButtonNetworkProperties, toolStripButtonDataExchange, toolStripSeparator16, toolStripButtonTaskProperties, toolStripButtonMethod, toolStripButtonGraphEditor, toolStripSeparator17, toolStripButtonVisualizationProperties, toolStripButtonDemoSpeed, toolStripSeparator18, toolStripButtonRunInActive, toolStripButtonRunInAll, toolStripButtonRunBySteps, toolStripButtonRunSeries, toolStripSeparator19, toolStripButtonExperimentLog });
            toolStripMain.Name = "toolStripMain";
            // 
            // toolStripButtonNew
            // 
            toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonNew, "toolStripButtonNew");
            toolStripButtonNew.Image = global::ParaLab.Properties.Resources.ToolStripNewImage;
            toolStripButtonNew.Name = "toolStripButtonNew";
            toolStripButtonNew.Click += new System.EventHandler(toolStripMenuItemNew_Click);
            // 
            // toolStripButtonOpen
            // 
            toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonOpen, "toolStripButtonOpen");
            toolStripButtonOpen.Image = global::ParaLab.Properties.Resources.ToolStripOpenImage;
            toolStripButtonOpen.Name = "toolStripButtonOpen";
            toolStripButtonOpen.Click += new System.EventHandler(toolStripMenuItemOpen_Click);
            // 
            // toolStripButtonSave
            // 
            toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonSave, "toolStripButtonSave");
            toolStripButtonSave.Image = global::ParaLab.Properties.Resources.ToolStripSaveImage;
            toolStripButtonSave.Name = "toolStripButtonSave";
            toolStripButtonSave.Click += new System.EventHandler(toolStripMenuItemSave_Click);
            // 
            // toolStripButtonPrint
            // 
            toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonPrint, "toolStripButtonPrint");
            toolStripButtonPrint.Image = global::ParaLab.Properties.Resources.ToolStripPrintImage;
            toolStripButtonPrint.Name = "toolStripButtonPrint";
            toolStripButtonPrint.Click += new System.EventHandler(toolStripMenuItemPrint_Click);
            // 
            // toolStripButtonTopology
            // 
            toolStripButtonTopology.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonTopology, "toolStripButtonTopology");
            toolStripButtonTopology.Image = global::ParaLab.Properties.Resources.ToolStripTopologyImage;
            toolStripButtonTopology.Name = "toolStripButtonTopology";
            toolStripButtonTopology.Click += new System.EventHandler(toolStripMenuItemTopology_Click);
            // 
            // toolStripButtonNumComputers
            // 
            toolStripButtonNumComputers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonNumComputers, "toolStripButtonNumComputers");
            toolStripButtonNumComputers.Image = global::ParaLab.Properties.Resources.ToolStripNumComputersImage;
            toolStripButtonNumComputers.Name = "toolStripButtonNumComputers";
            toolStripButtonNumComputers.Click += new System.EventHandler(toolStripMenuItemNumComputers_Click);
            // 
            // toolStripButtonComputerProperties
            // 
            toolStripButtonComputerProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonComputerProperties, "toolStripButtonComputerProperties");
            toolStripButtonComputerProperties.Image = global::ParaLab.Properties.Resources.ToolStripComputerPropertiesImage;
            toolStripButtonComputerProperties.Name = "toolStripButtonComputerProperties";
            toolStripButtonComputerProperties.Click += new System.EventHandler(toolStripMenuItemComputerProperties_Click);
            // 
            // toolStripButtonNetworkProperties
            // 
            toolStripButtonNetworkProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonNetworkProperties, "toolStripButtonNetworkProperties");
            toolStripButtonNetworkProperties.Image = global::ParaLab.Properties.Resources.ToolStripNetworkPropertiesImage;
            toolStripButtonNetworkProperties.Name = "toolStripButtonNetworkProperties";
            toolStripButtonNetworkProperties.Click += new System.EventHandler(toolStripMenuItemNetworkProperties_Click);
            // 
            // toolStripButtonDataExchange
            // 
            toolStripButtonDataExchange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonDataExchange, "toolStripButtonDataExchange");
            toolStripButtonDataExchange.Image = global::ParaLab.Properties.Resources.ToolStripDataExchangeImage;
            toolStripButtonDataExchange.Name = "toolStripButtonDataExchange";
            toolStripButtonDataExchange.Click += new System.EventHandler(toolStripMenuItemDataExchange_Click);
            // 
            // toolStripButtonTaskProperties
            // 
            toolStripButtonTaskProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonTaskProperties, "toolStripButtonTaskProperties");
            toolStripButtonTaskProperties.Image = global::ParaLab.Properties.Resources.ToolStripTaskPropertiesImage;
            toolStripButtonTaskProperties.Name = "toolStripButtonTaskProperties";
            toolStripButtonTaskProperties.Click += new System.EventHandler(toolStripMenuItemTaskProperties_Click);
            // 
            // toolStripButtonMethod
            // 
            toolStripButtonMethod.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonMethod, "toolStripButtonMethod");
            toolStripButtonMethod.Image = global::ParaLab.Properties.Resources.ToolStripMethodImage;
            toolStripButtonMethod.Name = "toolStripButtonMethod";
            toolStripButtonMethod.Click += new System.EventHandler(toolStripMenuItemMethod_Click);
            // 
            // toolStripButtonGraphEditor
            // 
            toolStripButtonGraphEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonGraphEditor, "toolStripButtonGraphEditor");
            toolStripButtonGraphEditor.Image = global::ParaLab.Properties.Resources.ToolStripGraphEditorImage;
            toolStripButtonGraphEditor.Name = "toolStripButtonGraphEditor";
            toolStripButtonGraphEditor.Click += new System.EventHandler(toolStripMenuItemGraphEditor_Click);
            // 
            // toolStripButtonVisualizationProperties
            // 
            toolStripButtonVisualizationProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonVisualizationProperties, "toolStripButtonVisualizationProperties");
            toolStripButtonVisualizationProperties.Image = global::ParaLab.Properties.Resources.ToolStripVisualizationPropertiesImage;
            toolStripButtonVisualizationProperties.Name = "toolStripButtonVisualizationProperties";
            toolStripButtonVisualizationProperties.Click += new System.EventHandler(toolStripMenuItemVisualizationProperties_Click);
            // 
            // toolStripButtonDemoSpeed
            // 
            toolStripButtonDemoSpeed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonDemoSpeed, "toolStripButtonDemoSpeed");
            toolStripButtonDemoSpeed.Image = global::ParaLab.Properties.Resources.ToolStripDemoSpeedImage;
            toolStripButtonDemoSpeed.Name = "toolStripButtonDemoSpeed";
            toolStripButtonDemoSpeed.Click += new System.EventHandler(toolStripMenuItemDemoSpeed_Click);
            // 
            // toolStripButtonRunInActive
            // 
            toolStripButtonRunInActive.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonRunInActive, "toolStripButtonRunInActive");
            toolStripButtonRunInActive.Image = global::ParaLab.Properties.Resources.ToolStripRunInActiveImage;
            toolStripButtonRunInActive.Name = "toolStripButtonRunInActive";
            toolStripButtonRunInActive.Click += new System.EventHandler(toolStripMenuItemRunInActive_Click);
            // 
            // toolStripButtonRunInAll
            // 
            toolStripButtonRunInAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonRunInAll, "toolStripButtonRunInAll");
            toolStripButtonRunInAll.Image = global::ParaLab.Properties.Resources.ToolStripRunInAllImage;
            toolStripButtonRunInAll.Name = "toolStripButtonRunInAll";
            toolStripButtonRunInAll.Click += new System.EventHandler(toolStripMenuItemRunInAll_Click);
            // 
            // toolStripButtonRunBySteps
            // 
            toolStripButtonRunBySteps.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonRunBySteps, "toolStripButtonRunBySteps");
            toolStripButtonRunBySteps.Image = global::ParaLab.Properties.Resources.ToolStripRunByStepsImage;
            toolStripButtonRunBySteps.Name = "toolStripButtonRunBySteps";
            toolStripButtonRunBySteps.Click += new System.EventHandler(toolStripMenuItemRunBySteps_Click);
            // 
            // toolStripButtonRunSeries
            // 
            toolStripButtonRunSeries.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonRunSeries, "toolStripButtonRunSeries");
            toolStripButtonRunSeries.Image = global::ParaLab.Properties.Resources.ToolStripRunSeriesImage;
            toolStripButtonRunSeries.Name = "toolStripButtonRunSeries";
            toolStripButtonRunSeries.Click += new System.EventHandler(toolStripMenuItemRunSeries_Click);
            // 
            // toolStripButtonExperimentLog
            // 
            toolStripButtonExperimentLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toolStripButtonExperimentLog, "toolStripButtonExperimentLog");
            toolStripButtonExperimentLog.Image = global::ParaLab.Properties.Resources.ToolStripExperimentLogImage;
            toolStripButtonExperimentLog.Name = "toolStripButtonExperimentLog";
            toolStripButtonExperimentLog.Click += new System.EventHandler(toolStripMenuItemResultsFromActive_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(toolStripStart);
            Controls.Add(toolStripMain);
            Controls.Add(menuStripStart);
            Controls.Add(menuStripMain);
            Controls.Add(menuStripSteps);
            Controls.Add(menuStripSeries);
            Controls.Add(menuStripStop);
            IsMdiContainer = true;
            MainMenuStrip = menuStripStart;
            Name = "FormMain";
            Activated += new System.EventHandler(FormMain_Activated);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(FormMain_FormClosing);
            MdiChildActivate += new System.EventHandler(FormMain_MdiChildActivate);
            menuStripStart.ResumeLayout(false);
            menuStripStart.PerformLayout();
            menuStripMain.ResumeLayout(false);
            menuStripMain.PerformLayout();
            menuStripSteps.ResumeLayout(false);
            menuStripSteps.PerformLayout();
            menuStripSeries.ResumeLayout(false);
            menuStripSeries.PerformLayout();
            menuStripStop.ResumeLayout(false);
            menuStripStop.PerformLayout();
            toolStripStart.ResumeLayout(false);
            toolStripStart.PerformLayout();
            toolStripMain.ResumeLayout(false);
            toolStripMain.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStripStart;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStartExperiment;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStartNew;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStartOpen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStartExit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStartLanguage;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStartRussian;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStartEnglish;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExperiment;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNew;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSave;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPrint;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSystem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEmulation;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCluster;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTopology;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNumComputers;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemComputerProperties;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNetworkProperties;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDataExchange;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClusterConnectionProperties;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTask;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTaskProperties;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMethod;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphEditor;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVisualization;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemIterationOffset;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVisualizationProperties;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDemoSpeed;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExchangeVisualization;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPackageSending;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPipeHighlighting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemIterationPictures;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWayOffset;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRun;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRunInActive;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRunInAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContinue;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRunBySteps;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRunSeries;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLog;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRecordResults;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAutoRecord;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShowResults;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResultsFromActive;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResultsFromAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWindow;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCascadeWindows;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemArrangeWindows;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveTemplate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemApplyTemplate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopyToAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLanguage;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRussian;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEnglish;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHelpContents;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAbout;
        private System.Windows.Forms.MenuStrip menuStripSteps;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStepsMake;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStepsMakeAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStepsClose;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStepsHelp;
        private System.Windows.Forms.MenuStrip menuStripSeries;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSeriesRun;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSeriesClose;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSeriesHelp;
        private System.Windows.Forms.MenuStrip menuStripStop;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStop;
        private System.Windows.Forms.ToolStrip toolStripStart;
        private System.Windows.Forms.ToolStripButton toolStripButtonStartNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonStartOpen;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        private System.Windows.Forms.ToolStripButton toolStripButtonTopology;
        private System.Windows.Forms.ToolStripButton toolStripButtonNumComputers;
        private System.Windows.Forms.ToolStripButton toolStripButtonComputerProperties;
        private System.Windows.Forms.ToolStripButton toolStripButtonNetworkProperties;
        private System.Windows.Forms.ToolStripButton toolStripButtonDataExchange;
        private System.Windows.Forms.ToolStripButton toolStripButtonTaskProperties;
        private System.Windows.Forms.ToolStripButton toolStripButtonMethod;
        private System.Windows.Forms.ToolStripButton toolStripButtonGraphEditor;
        private System.Windows.Forms.ToolStripButton toolStripButtonVisualizationProperties;
        private System.Windows.Forms.ToolStripButton toolStripButtonDemoSpeed;
        private System.Windows.Forms.ToolStripButton toolStripButtonRunInActive;
        private System.Windows.Forms.ToolStripButton toolStripButtonRunInAll;
        private System.Windows.Forms.ToolStripButton toolStripButtonRunBySteps;
        private System.Windows.Forms.ToolStripButton toolStripButtonRunSeries;
        private System.Windows.Forms.ToolStripButton toolStripButtonExperimentLog;
    }
}
