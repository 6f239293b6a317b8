using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ParaLab.Tests
{
    /// <summary>
    /// Started by FormMainTests in a process of its own: FormMain looks for the task assemblies in
    /// the folder of the started program, here the test output folder. Each scenario drives the
    /// main window through its own handlers and prints what a test checks.
    /// </summary>
    static class FormMainProbe
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, Private).GetValue(owner);
        }

        private static void Invoke(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, Private).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Adds an experiment window with a method on a topology, as New does.
        /// </summary>
        private static FormExperiment AddExperiment(FormMain form, Topology topology, Type method)
        {
            Experiment experiment = new Experiment();
            experiment.Name = method.Name;
            experiment.Topology = topology;
            experiment.Task = (Task)Activator.CreateInstance(method, topology.NumComputers, topology.NumProcessors, topology.NumCores);
            form.Experiments.Add(experiment);
            form.Results.Add(new List<Experiment>());
            FormExperiment formExperiment = new FormExperiment(form.Experiments.Count - 1, experiment);
            formExperiment.MdiParent = form;
            formExperiment.Show();
            return formExperiment;
        }

        /// <summary>
        /// Closes each message box that opens, printing "message".
        /// </summary>
        private static void CloseMessages()
        {
            Timer closer = new Timer { Interval = 300 };
            closer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    if (open.GetType().Name.Contains("MessageBox"))
                    {
                        Console.WriteLine("message");
                        open.Close();
                    }
            };
            closer.Start();
        }

        [STAThread]
        static void Main(string[] args)
        {
            using (FormMain form = new FormMain())
            {
                Dictionary<string, List<Type>> taskMethods = (Dictionary<string, List<Type>>)Field(form, "taskMethods");
                switch (args[0])
                {
                    case "menu":
                        // One line for each task of the Task menu, in menu order: the task, its
                        // MenuOrder and its methods.
                        foreach (ToolStripItem item in ((ToolStripMenuItem)Field(form, "toolStripMenuItemTask")).DropDownItems)
                        {
                            List<Type> methods;
                            if (taskMethods.TryGetValue(item.Name.Substring(Math.Min(17, item.Name.Length)), out methods))
                                Console.WriteLine("{0} {1} {2}", item.Name.Substring(17),
                                    ((Task)Activator.CreateInstance(methods[0], 1, 1, 1)).MenuOrder,
                                    string.Join(",", methods.Select(type => type.Name).OrderBy(name => name)));
                        }
                        break;
                    case "shell":
                        // A Shell sort experiment, as Open shows it, then a topology it does not run on.
                        form.Show();
                        Type shell = taskMethods["ArraySortTask"].First(type => type.Name == "ShellArraySortTask");
                        FormExperiment formShell = AddExperiment(form, new HyperCubeTopology(), shell);
                        form.GetType().GetMethod("CorrectMenu", Private).Invoke(form, new object[] { formShell, form.Experiments[0] });
                        Console.WriteLine(formShell.MenuItemTask == null ? "none" : formShell.MenuItemTask.Name);
                        break;
                    case "template":
                        // Copy to all of a topology template, then the computers of one window change.
                        form.Show();
                        Type bubble = taskMethods["ArraySortTask"].First(type => type.Name == "BubbleArraySortTask");
                        AddExperiment(form, new RingTopology(), bubble);
                        AddExperiment(form, new RingTopology(), bubble);
                        form.GetType().GetField("template", Private).SetValue(form, form.Experiments[1].Clone());
                        Invoke(form, "toolStripMenuItemCopyToAll_Click");
                        form.Experiments[0].Topology.SetNumComputers(3, 1, 1);
                        Console.WriteLine(form.Experiments[1].Topology.NumComputers);
                        break;
                    case "cluster":
                        // An Emulation run, a run of the same window as a Cluster experiment (the
                        // error message it shows is closed), then an Emulation run again.
                        form.Show();
                        FormExperiment formCluster = AddExperiment(form, new RingTopology(), taskMethods["ArraySortTask"][0]);
                        CloseMessages();
                        foreach (ExperimentType type in new[] { ExperimentType.Emulation, ExperimentType.Cluster, ExperimentType.Emulation })
                        {
                            form.Experiments[0].Type = type;
                            Invoke(form, "toolStripMenuItemRunInActive_Click");
                            Application.DoEvents();
                            Console.WriteLine("{0} {1}", type, form.Experiments[0].Task.IsCompleted ? "completed" : "stopped");
                        }
                        break;
                    case "name":
                        // New's name dialog: OK on an empty name, its message closed, then OK on a typed name.
                        FormExperimentName formName = new FormExperimentName();
                        Button buttonOK = (Button)formName.Controls["buttonOK"];
                        int tick = 0;
                        Timer user = new Timer { Interval = 300 };
                        user.Tick += (sender, e) =>
                        {
                            if (++tick == 1)
                            {
                                formName.Controls["textBoxName"].Text = "";
                                buttonOK.PerformClick();
                            }
                            else if (tick == 2)
                            {
                                Console.WriteLine("{0} {1}", formName.Visible, formName.ExperimentName);
                                formName.Controls["textBoxName"].Text = "Alpha run";
                                buttonOK.PerformClick();
                            }
                        };
                        CloseMessages();
                        user.Start();
                        Console.WriteLine("{0} {1}", formName.ShowDialog(), formName.ExperimentName);
                        break;
                    case "pictures":
                        // The pictures window open on a window whose experiment is restored from the results.
                        form.Show();
                        FormExperiment formPictures = AddExperiment(form, new RingTopology(), taskMethods["ArraySortTask"][0]);
                        form.ShowIterationPictures(0, formPictures.IterationPictures);
                        formPictures.InitFormByExperiment(0, (Experiment)form.Experiments[0].Clone());
                        formPictures.IterationPictures[0].Add(new Bitmap(4, 4));
                        form.FormIterationPictures.RefreshIterationPictures();
                        Console.WriteLine(form.FormIterationPictures.Controls["flowLayoutPanelPictures"].Controls.Count);
                        break;
                }
            }
        }
    }
}
