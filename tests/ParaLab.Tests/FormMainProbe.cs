using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ParaLab.Tests
{
    /// <summary>
    /// Started by FormMainTests in a process of its own: FormMain looks for the task assemblies in
    /// the folder of the started program, here the test output folder. Prints one line for each
    /// task of the Task menu, in menu order: the task, its MenuOrder and its methods.
    /// </summary>
    static class FormMainProbe
    {
        [STAThread]
        static void Main()
        {
            using (FormMain form = new FormMain())
            {
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                Dictionary<string, List<Type>> taskMethods =
                    (Dictionary<string, List<Type>>)typeof(FormMain).GetField("taskMethods", flags).GetValue(form);
                ToolStripMenuItem menuTask = (ToolStripMenuItem)typeof(FormMain).GetField("toolStripMenuItemTask", flags).GetValue(form);
                foreach (ToolStripItem item in menuTask.DropDownItems)
                {
                    List<Type> methods;
                    if (taskMethods.TryGetValue(item.Name.Substring(Math.Min(17, item.Name.Length)), out methods))
                        Console.WriteLine("{0} {1} {2}", item.Name.Substring(17),
                            ((Task)Activator.CreateInstance(methods[0], 1, 1, 1)).MenuOrder,
                            string.Join(",", methods.Select(type => type.Name).OrderBy(name => name)));
                }
            }
        }
    }
}
