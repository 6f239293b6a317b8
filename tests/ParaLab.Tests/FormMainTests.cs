/*
 * Each test runs the test assembly itself under mono as a separate process, passing a scenario
 * name that FormMainProbe's Main switches on, then compares the lines that process prints with the
 * expected ones. RunProbe reads standard output on a background task while it waits, kills the
 * process after a minute, then waits at most five more seconds for the reader. Output is cut into
 * trimmed, non-empty lines, so a probe that prints nothing gives an empty array and fails every
 * Equal check.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace ParaLab.Tests
{
    /// <summary>
    /// The main window, started with the task assemblies of its folder (FormMainProbe).
    /// </summary>
    public class FormMainTests
    {
        private static string[] RunProbe(string scenario)
        {
            string probe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ParaLab.Tests.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + probe + "\" " + scenario);
            start.WorkingDirectory = Path.GetDirectoryName(probe);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process process = Process.Start(start))
            {
                string output = "";
                // Output is read concurrently because a child that fills the redirected pipe would
                // block, and WaitForExit would then time out instead of returning.
                System.Threading.Tasks.Task reading = System.Threading.Tasks.Task.Run(() => output = process.StandardOutput.ReadToEnd());
                if (!process.WaitForExit(60000))
                    process.Kill();
                reading.Wait(5000);
                // Trimming removes the carriage return a line may keep after splitting on '\n',
                // and blank lines are dropped.
                return output.Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0).ToArray();
            }
        }

        [Fact]
        public void FormMainGroupsTheMethodsUnderTheirTasksAndOrdersTheTaskMenu()
        {
            string[][] lines = RunProbe("menu").Select(line => line.Split(' ')).ToArray();

            // Each line is the task name, its MenuOrder and its method names sorted and joined by
            // commas, so seven lines means seven task menu items matched a task with methods.
            Assert.Equal(7, lines.Length);
            Assert.Contains(new[] { "ArraySortTask", "BubbleArraySortTask,QuickArraySortTask,ShellArraySortTask" },
                lines.Select(line => new[] { line[0], line[2] }));
            Assert.Contains(new[] { "GraphProcessingTask", "DijkstraGraphTask,FloydGraphTask,PrimGraphTask" },
                lines.Select(line => new[] { line[0], line[2] }));
            double[] orders = lines.Select(line => double.Parse(line[1], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            // Comparing with the sorted copy requires the printed MenuOrder values to be
            // non-decreasing, for example 1, 2, 2, 5 passes and 2, 1 fails.
            Assert.Equal(orders.OrderBy(order => order), orders);
        }

        [Fact]
        public void MethodDerivedFromAnotherMethodTicksItsTask()
        {
            Assert.Equal(new[] { "toolStripMenuItemArraySortTask" }, RunProbe("shell"));
        }

        [Fact]
        public void EmptyExperimentNameKeepsTheDialogOpenWithTheDefaultName()
        {
            Assert.Equal(new[] { "message", "True Experiment", "OK Alpha run" }, RunProbe("name"));
        }

        [Fact]
        public void CopiedTemplateLeavesEachWindowItsOwnTopology()
        {
            // The second window must still report 5 computers after the first window's topology is
            // set to 3, so the copy did not make the windows share one topology object.
            Assert.Equal(new[] { "5" }, RunProbe("template"));
        }

        [Fact]
        public void ClusterRunStopsAtOnceWithAnErrorAndTheNextRunGoesToTheEnd()
        {
            Assert.Equal(new[] { "Emulation completed", "message", "Cluster completed", "Emulation completed" }, RunProbe("cluster"));
        }

        [Fact]
        public void IterationPicturesFollowTheListsOfARestoredExperiment()
        {
            Assert.Equal(new[] { "1" }, RunProbe("pictures"));
        }
    }
}
