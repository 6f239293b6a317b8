using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace ParaLab.Tests
{
    public class FormMainTests
    {
        [Fact]
        public void FormMainGroupsTheMethodsUnderTheirTasksAndOrdersTheTaskMenu()
        {
            string probe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ParaLab.Tests.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + probe + "\"");
            start.WorkingDirectory = Path.GetDirectoryName(probe);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            string[][] lines;
            using (Process process = Process.Start(start))
            {
                lines = process.StandardOutput.ReadToEnd().Split('\n')
                    .Where(line => line.Trim().Length > 0).Select(line => line.Trim().Split(' ')).ToArray();
                process.WaitForExit();
                Assert.True(lines.Length > 0, process.StandardError.ReadToEnd());
            }

            Assert.Equal(7, lines.Length);
            Assert.Contains(new[] { "ArraySortTask", "BubbleArraySortTask,QuickArraySortTask,ShellArraySortTask" },
                lines.Select(line => new[] { line[0], line[2] }));
            Assert.Contains(new[] { "GraphProcessingTask", "DijkstraGraphTask,FloydGraphTask,PrimGraphTask" },
                lines.Select(line => new[] { line[0], line[2] }));
            double[] orders = lines.Select(line => double.Parse(line[1], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(orders.OrderBy(order => order), orders);
        }
    }
}
