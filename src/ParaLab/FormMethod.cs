/*
 * Dialog that lists method types as radio buttons and reports which type is chosen, linking each
 * button to its type through the button's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ParaLab.Properties;

namespace ParaLab
{
    public partial class FormMethod : Form
    {
        /// <summary>
        /// Keyed by Type.Name, so adding a second type with an existing name throws.
        /// </summary>
        Dictionary<string, Type> methodTypes;

        public FormMethod()
        {
            InitializeComponent();

            methodTypes = new Dictionary<string, Type>();
        }

        public void AddMethod(Type methodType, bool isEnabled)
        {
            methodTypes.Add(methodType.Name, methodType);

            RadioButton radioButton = new RadioButton();
            radioButton.Name = "radioButton" + methodType.Name;
            radioButton.AutoSize = true;
            radioButton.Enabled = isEnabled;
            // Each button sits 20 pixels below the previous one. The label comes from a throwaway
            // instance built with arguments (1, 1, 1), so every type must derive from Task and
            // have such a constructor.
            radioButton.Location = new System.Drawing.Point(20, 20 + 20 * groupBoxMethods.Controls.Count);
            radioButton.Text = ((Task)Activator.CreateInstance(methodType, new object[] { 1, 1, 1 })).MethodName;

            groupBoxMethods.Controls.Add(radioButton);
        }

        public Type Method
        {
            get
            {
                // Each child is cast to RadioButton, so the group box must hold nothing else. The
                // 11-character prefix is stripped to get the dictionary key, and null means no
                // button is checked.
                foreach (RadioButton radioButton in groupBoxMethods.Controls)
                    if (radioButton.Checked)
                        return methodTypes[radioButton.Name.Substring(11)]; // "radioButton".Length = 11
                
                return null;
            }
            set
            {
                // A null value throws on value.Name; a type that was never added leaves the
                // selection unchanged.
                foreach (RadioButton radioButton in groupBoxMethods.Controls)
                    if (radioButton.Name == "radioButton" + value.Name)
                    {
                        radioButton.Checked = true;

                        break;
                    }
            }
        }
    }
}
