/*
 * Asks whether a saved template is a network topology or a problem and exposes the answer as
 * TemplateType, which maps to and from the two radio buttons.
 */
using System.Windows.Forms;

namespace ParaLab
{
	public partial class FormSaveTemplate : Form
	{
		public TemplateType TemplateType
		{
			get 
            {
                if (radioButtonTopology.Checked == true)
                    return TemplateType.Topology;
                else if (radioButtonTask.Checked == true)
                    return TemplateType.Task;
                // With neither button checked, the getter reports Topology.
                return TemplateType.Topology;
			}
			set 
            { 
                // Checking one button clears the other because they share a parent. A value other
                // than these two cases changes nothing.
                switch (value)
                {
                    case TemplateType.Topology:
                        radioButtonTopology.Checked = true;
                        break;
                    case TemplateType.Task:
                        radioButtonTask.Checked = true;
                        break;
                }
			}
		}

		public FormSaveTemplate()
		{
			InitializeComponent();
		}
	}
}
