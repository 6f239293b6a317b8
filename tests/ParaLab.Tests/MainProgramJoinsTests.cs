/*
 * Checks the main program's dialogs by building each form with test data. Private handlers are
 * called by name with a null sender and empty event arguments, and private controls are read by
 * field name. A message box shown by a handler holds the call in its modal loop, so a Windows
 * Forms timer that ticks inside that loop finds and closes the box and counts it. After that the
 * handler returns and the form's corrected values can be checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The test classes make forms and message boxes; under Mono they run one class at a time, so no
// two threads drive Windows Forms at once and no test closes another test's message box.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ParaLab.Tests
{
    /// <summary>
    /// Joins of the main program's windows, each through the program's own forms.
    /// </summary>
    public class MainProgramJoinsTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Names the experiment and gives it a default ring topology and a bubble sort task sized
        /// by that topology's computer, processor and core counts.
        /// </summary>
        private static Experiment MakeExperiment(string name)
        {
            Experiment experiment = new Experiment();
            experiment.Name = name;
            experiment.Topology = new RingTopology();
            experiment.Task = new BubbleArraySortTask(experiment.Topology.NumComputers,
                experiment.Topology.NumProcessors, experiment.Topology.NumCores);
            return experiment;
        }

        /// <summary>
        /// Passes a null sender and EventArgs.Empty, which fits the standard EventHandler
        /// signature; a handler that reads its sender would get null.
        /// </summary>
        private static void Invoke(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, Private).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void SeriesStartsByDataCountWithItsRange()
        {
            using (FormSeriesProperties form = new FormSeriesProperties(100, 1000, 2, 16))
            {
                Assert.Equal(SeriesType.ByDataCount, form.SeriesType);
                // From and To are expected to lie within the first two arguments, 100 to 1000,
                // with From strictly below To.
                Assert.True(form.From >= 100 && form.To <= 1000 && form.From < form.To);
            }
        }

        [Fact]
        public void ResultsRestoreTheRunOfTheSelectedRowOnceSortedAndReachThePlotMenu()
        {
            List<Experiment> results = new List<Experiment> { MakeExperiment("First"), MakeExperiment("Second"), MakeExperiment("Third") };
            using (FormResults form = new FormResults(results))
            {
                form.Show();
                DataGridView grid = (DataGridView)typeof(FormResults).GetField("dataGridViewExperiments", Private).GetValue(form);
                // After a descending sort on the first column, the top row shows "3", the third
                // run. Restore must map the selected row back to that run rather than to list
                // position 0, which is why "Third" is expected.
                grid.Sort(grid.Columns[0], System.ComponentModel.ListSortDirection.Descending);
                grid.ClearSelection();
                grid.Rows[0].Selected = true;

                // The plot surface must use the form's own plot context menu.
                Assert.Same(typeof(FormResults).GetField("contextMenuStripPlot", Private).GetValue(form),
                    ((Control)typeof(FormResults).GetField("plotSurface2D", Private).GetValue(form)).ContextMenuStrip);
                Assert.Equal("3", grid.Rows[0].Cells[0].Value);

                // Restore closes the window with the run of the selected row.
                Invoke(form, "toolStripMenuItemRestoreExperiment_Click");
                Assert.Equal("Third", form.RestoringExperiment.Name);
            }
        }

        /// <summary>
        /// Calls a handler of a dialog and closes the value messages it shows; returns their number.
        /// </summary>
        private static int InvokeClosingMessages(object owner, string handler)
        {
            // The tick closure raises this count and closes the boxes. Ticks only run while a
            // message loop pumps, here the modal loop of a shown box. If the handler shows
            // nothing, the count stays 0.
            int messages = 0;
            using (Timer closer = new Timer { Interval = 200 })
            {
                closer.Tick += (sender, e) =>
                {
                    // The matches are copied to a list first, because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        messages++;
                        open.Close();
                    }
                };
                closer.Start();
                // Disposing the timer at the end of the using block stops it, so it cannot close
                // forms of a later call.
                Invoke(owner, handler);
            }
            return messages;
        }

        [Fact]
        public void NumberDialogsCorrectValuesOutOfRange()
        {
            using (FormComputerProperties form = new FormComputerProperties())
            {
                // "9" is out of range: one message, and the power is reset to 5. "1,5" is expected
                // to be read as 1.5 with no message.
                form.Controls.Find("textBoxCoresPower", true)[0].Text = "9";
                Assert.Equal(1, InvokeClosingMessages(form, "textBoxCoresPower_Leave"));
                Assert.Equal(5, form.CoresPower);
                form.Controls.Find("textBoxCoresPower", true)[0].Text = "1,5";
                Assert.Equal(0, InvokeClosingMessages(form, "textBoxCoresPower_Leave"));
                Assert.Equal(1.5, form.CoresPower);
            }
            using (FormNetworkProperties form = new FormNetworkProperties())
            {
                form.NetworkLatency = 50;
                // A text that is not a usable number gives one message, and the latency keeps its
                // earlier 50.
                form.Controls.Find("textBoxLatency", true)[0].Text = "NaN";
                Assert.Equal(1, InvokeClosingMessages(form, "textBoxLatency_Leave"));
                Assert.Equal(50, form.NetworkLatency);
            }
            using (FormNumComputers form = new FormNumComputers(new RingTopology()))
            {
                // Unreadable text gives one message, and the count falls back to the ring
                // topology's first standard number of computers.
                form.Controls.Find("textBoxNumComputers", true)[0].Text = "many";
                Assert.Equal(1, InvokeClosingMessages(form, "textBoxNumComputers_Leave"));
                Assert.Equal(new RingTopology().StandardNumComputers[0], form.NumComputers);
            }
        }
    }
}
