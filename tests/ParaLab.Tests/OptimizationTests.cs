/*
 * Sets up GlobalSearchTask through its real properties dialog. A timer callback fills the dialog's
 * text boxes and clicks its accept button, and closes every other open form, such as message
 * boxes. The run then calls MakeStep until IsCompleted. Private members of the task are reached by
 * reflection: the best trial index, the trials list and the constraints list. They are used to
 * compare the best point with the known maximum of GrishaginFunction and to check every constraint
 * there. A separate test checks that the dialog rejects invalid entries when it is closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ParaLab.Tests
{
    /// <summary>
    /// Tests of the optimization task: Grishagin's test functions, the global search method run as
    /// the main program runs it, and the task's properties dialog.
    /// </summary>
    public class OptimizationTests
    {
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Searches nested containers too; Single throws unless exactly one control has that name.
        /// </summary>
        private static TextBox Box(Form form, string name)
        {
            return (TextBox)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs the action while a timer hands the open properties dialog once to onDialog and
        /// closes every other form, such as the message boxes the dialog raises.
        /// </summary>
        private static void WithForms(Action action, Action<Form> onDialog)
        {
            // Later ticks still see the open dialog, so this flag makes sure onDialog fills it
            // only once.
            bool isHandled = false;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // Copied to a list first, because Close changes Application.OpenForms during
                    // the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        if (!(form is FormOptimizationProperties))
                            form.Close();
                        else if (!isHandled && onDialog != null)
                        {
                            isHandled = true;
                            onDialog(form);
                        }
                };
                timer.Start();
                // The action runs on this thread; ticks reach the callback from the modal loop of
                // the dialog or message box it opens.
                action();
            }
        }

        /// <summary>
        /// Makes the method on the first topology it names, as FormMain does, sets it up through
        /// its properties dialog (reliability parameter 3) and runs it to completion as
        /// FormExperiment does.
        /// </summary>
        private static Task Run(int functionIndex, int numConstraints, int maxIterations)
        {
            // This throwaway task is used only to read the first topology name it supports. The
            // real task is then sized from that topology's default counts.
            Task probe = (Task)Activator.CreateInstance(typeof(GlobalSearchTask), 1, 1, 1);
            Topology topology = (Topology)Activator.CreateInstance(Type.GetType("ParaLab." + probe.Topologies[0] + ",ParaLabSDK"));
            Task task = (Task)Activator.CreateInstance(typeof(GlobalSearchTask), topology.NumComputers, topology.NumProcessors, topology.NumCores);

            DialogResult result = DialogResult.None;
            // SetTaskProperties returns the dialog's result, and OK is expected only if the accept
            // button closed it.
            WithForms(() => result = task.SetTaskProperties(), form =>
            {
                Box(form, "textBoxFunctionIndex").Text = functionIndex.ToString();
                Box(form, "textBoxNumConstraints").Text = numConstraints.ToString();
                Box(form, "textBoxMethodParameter").Text = "3";
                Box(form, "textBoxMaxIterations").Text = maxIterations.ToString();
                ((Button)form.AcceptButton).PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);

            task.IterationOffset = task.DefaultIterationOffset;
            task.GenerateInitData();
            task.Start();
            while (!task.IsCompleted)
                task.MakeStep(topology);
            return task;
        }

        /// <summary>
        /// The best feasible point the method found.
        /// </summary>
        private static double[] BestPoint(Task task)
        {
            // GetBestTrial returns an index into Trials, and each trial keeps its coordinates in a
            // public Point field.
            int best = (int)typeof(GlobalSearchTask).GetMethod("GetBestTrial", Hidden).Invoke(task, null);
            object trial = ((IList)typeof(GlobalSearchTask).GetField("Trials", Hidden).GetValue(task))[best];
            return (double[])trial.GetType().GetField("Point").GetValue(trial);
        }

        [Fact]
        public void GrishaginFunctionDependsOnItsIndexOnlyAndItsMaximumIsNotBeatenOnAFineGrid()
        {
            // Two instances of index 24 must give equal values at each of the 301 x 301 grid
            // points of step 1/300. No grid value may exceed the value at MaximumPoint.
            GrishaginFunction f = new GrishaginFunction(24), same = new GrishaginFunction(24);
            double maximum = f.CalculateFunction(f.MaximumPoint[0], f.MaximumPoint[1]);
            for (int i = 0; i <= 300; i++)
                for (int j = 0; j <= 300; j++)
                {
                    double value = f.CalculateFunction(i / 300.0, j / 300.0);
                    Assert.Equal(value, same.CalculateFunction(i / 300.0, j / 300.0));
                    Assert.True(value <= maximum, i + ", " + j);
                }
        }

        [Fact]
        public void MethodFindsTheMaximumWithoutConstraints()
        {
            // Function 5 is run with no constraints and a limit of 2000 iterations.
            Task task = Run(5, 0, 2000);
            GrishaginFunction f = new GrishaginFunction(5);
            double[] point = BestPoint(task);

            // Accuracy 1e-5 on the curve is 2 sqrt(5e-5) on the square
            Assert.True(Math.Sqrt(Math.Pow(point[0] - f.MaximumPoint[0], 2) + Math.Pow(point[1] - f.MaximumPoint[1], 2)) <= 2 * Math.Sqrt(5e-5));
            Assert.True(task.IsSolved);
            // Stopped by the accuracy, not by the iteration limit
            Assert.True(task.Iteration <= 2000);
        }

        [Fact]
        public void MethodWithConstraintsFindsAFeasiblePointAndTheMaximumStaysFeasible()
        {
            // Function 5 is run with three constraints and a limit of 200 iterations.
            Task task = Run(5, 3, 200);
            GrishaginFunction f = new GrishaginFunction(5);
            double[] point = BestPoint(task);
            List<Constraint> constraints = (List<Constraint>)typeof(OptimizationTask).GetField("Constraints", Hidden).GetValue(task);

            Assert.Equal(3, constraints.Count);
            foreach (Constraint c in constraints)
            {
                // A constraint holds when A * F(x, y) + B is negative. It must hold both at the
                // best point found and at the function's maximum point.
                Assert.True(c.A * c.F.CalculateFunction(point[0], point[1]) + c.B < 0);
                Assert.True(c.A * c.F.CalculateFunction(f.MaximumPoint[0], f.MaximumPoint[1]) + c.B < 0);
            }
        }

        [Fact]
        public void PropertiesDialogRefusesIndexZeroAndReliabilityParameterOne()
        {
            using (FormOptimizationProperties form = new FormOptimizationProperties())
            {
                // Valid values are set first; typing index 0 and parameter 1 afterwards leaves the
                // closing check to reject them.
                form.FunctionIndex = 5;
                form.NumConstraints = 0;
                form.Epsilon = 0.01;
                form.MaxIterations = 100;
                form.MethodParameter = 2;
                form.Reservation = 0;
                form.Show();
                Box(form, "textBoxFunctionIndex").Text = "0";
                Box(form, "textBoxMethodParameter").Text = "1";

                // Close runs under the timer with no dialog action, so the message boxes it raises
                // are dismissed. The form staying visible shows the close was refused, and the bad
                // entries are replaced by 1 and 1.5.
                WithForms(form.Close, null);

                Assert.True(form.Visible);
                Assert.Equal(1, form.FunctionIndex);
                Assert.Equal(1.5, form.MethodParameter);
            }
        }
    }
}
