/*
 * Dialog for editing the diffusion task's settings: the caller writes the current values into the
 * public properties before showing it and reads them back after OK. Boundary conditions and start
 * fill are read straight from the checked radio buttons, while grid size, precision and iteration
 * limit live in backing fields whose setters also refresh the trackbar, label or text box. Text
 * boxes are checked when they lose focus and again when the dialog closes with OK. If the closing
 * check corrects a value, the dialog stays open with the corrected text so the user can confirm
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace ParaLab
{
    /// <summary>
    /// Форма ввода свойств задачи.
    /// </summary>
    public class FormDifferentialEquationProperties : Form
    {
        #region Control fields

        /// <summary>
        /// Контейнер компонентов формы.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Boundary condition choice: each picture box beside a radio button acts as a larger click
        /// target for that option.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxBoundaryConditions;
        private System.Windows.Forms.PictureBox pictureBoxBoundaryZero;
        private System.Windows.Forms.PictureBox pictureBoxBoundaryArc;
        private System.Windows.Forms.PictureBox pictureBoxBoundaryRandom;
        private System.Windows.Forms.RadioButton radioButtonBoundaryZero;
        private System.Windows.Forms.RadioButton radioButtonBoundaryArc;
        private System.Windows.Forms.RadioButton radioButtonBoundaryRandom;
        /// <summary>
        /// Start fill choice; the two radio buttons share this group box, so checking one clears
        /// the other.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxStartFill;
        private System.Windows.Forms.RadioButton radioButtonFillZero;
        private System.Windows.Forms.RadioButton radioButtonFillRandom;
        private System.Windows.Forms.GroupBox groupBoxGridSize;
        /// <summary>
        /// Grid size slider; its range and steps are set in the constructor, not in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.TrackBar trackBarGridSize;
        private System.Windows.Forms.Label labelComment;
        /// <summary>
        /// Shows the current grid size number; updated only through the GridSize setter.
        /// </summary>
        private System.Windows.Forms.Label labelGridSize;
        private System.Windows.Forms.Label labelEpsilon;
        /// <summary>
        /// Precision entry; parsed on Leave and on closing with OK.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxEpsilon;
        private System.Windows.Forms.Label labelMaxIterations;
        /// <summary>
        /// Iteration limit entry; parsed on Leave and on closing with OK.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxMaxIterations;
        /// <summary>
        /// OK and Cancel set DialogResult; OK also serves as the AcceptButton and Cancel as the
        /// CancelButton, so Enter and Escape trigger them.
        /// </summary>
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;

        #endregion

        #region Control disposing

        /// <summary>
        /// Освобождает все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only if it was created; base.Dispose then releases the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Control initializing

        /// <summary>
        /// Инициализация компонентов формы.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDifferentialEquationProperties));
            this.groupBoxBoundaryConditions = new System.Windows.Forms.GroupBox();
            this.pictureBoxBoundaryZero = new System.Windows.Forms.PictureBox();
            this.pictureBoxBoundaryArc = new System.Windows.Forms.PictureBox();
            this.pictureBoxBoundaryRandom = new System.Windows.Forms.PictureBox();
            this.radioButtonBoundaryZero = new System.Windows.Forms.RadioButton();
            this.radioButtonBoundaryArc = new System.Windows.Forms.RadioButton();
            this.radioButtonBoundaryRandom = new System.Windows.Forms.RadioButton();
            this.groupBoxStartFill = new System.Windows.Forms.GroupBox();
            this.radioButtonFillZero = new System.Windows.Forms.RadioButton();
            this.radioButtonFillRandom = new System.Windows.Forms.RadioButton();
            this.groupBoxGridSize = new System.Windows.Forms.GroupBox();
            this.trackBarGridSize = new System.Windows.Forms.TrackBar();
            this.labelComment = new System.Windows.Forms.Label();
            this.labelGridSize = new System.Windows.Forms.Label();
            this.labelEpsilon = new System.Windows.Forms.Label();
            this.textBoxEpsilon = new System.Windows.Forms.TextBox();
            this.labelMaxIterations = new System.Windows.Forms.Label();
            this.textBoxMaxIterations = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBoxBoundaryConditions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBoundaryZero)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBoundaryArc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBoundaryRandom)).BeginInit();
            this.groupBoxStartFill.SuspendLayout();
            this.groupBoxGridSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGridSize)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxBoundaryConditions
            // 
            this.groupBoxBoundaryConditions.Controls.Add(this.pictureBoxBoundaryZero);
            this.groupBoxBoundaryConditions.Controls.Add(this.pictureBoxBoundaryArc);
            this.groupBoxBoundaryConditions.Controls.Add(this.pictureBoxBoundaryRandom);
            this.groupBoxBoundaryConditions.Controls.Add(this.radioButtonBoundaryZero);
            this.groupBoxBoundaryConditions.Controls.Add(this.radioButtonBoundaryArc);
            this.groupBoxBoundaryConditions.Controls.Add(this.radioButtonBoundaryRandom);
            resources.ApplyResources(this.groupBoxBoundaryConditions, "groupBoxBoundaryConditions");
            this.groupBoxBoundaryConditions.Name = "groupBoxBoundaryConditions";
            this.groupBoxBoundaryConditions.TabStop = false;
            // 
            // pictureBoxBoundaryZero
            // 
            this.pictureBoxBoundaryZero.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.pictureBoxBoundaryZero, "pictureBoxBoundaryZero");
            this.pictureBoxBoundaryZero.Name = "pictureBoxBoundaryZero";
            this.pictureBoxBoundaryZero.TabStop = false;
            this.pictureBoxBoundaryZero.Click += new System.EventHandler(this.pictureBoxBoundaryZero_Click);
            // 
            // pictureBoxBoundaryArc
            // 
            this.pictureBoxBoundaryArc.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.pictureBoxBoundaryArc, "pictureBoxBoundaryArc");
            this.pictureBoxBoundaryArc.Name = "pictureBoxBoundaryArc";
            this.pictureBoxBoundaryArc.TabStop = false;
            this.pictureBoxBoundaryArc.Click += new System.EventHandler(this.pictureBoxBoundaryArc_Click);
            // 
            // pictureBoxBoundaryRandom
            // 
            this.pictureBoxBoundaryRandom.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.pictureBoxBoundaryRandom, "pictureBoxBoundaryRandom");
            this.pictureBoxBoundaryRandom.Name = "pictureBoxBoundaryRandom";
            this.pictureBoxBoundaryRandom.TabStop = false;
            this.pictureBoxBoundaryRandom.Click += new System.EventHandler(this.pictureBoxBoundaryRandom_Click);
            // 
            // radioButtonBoundaryZero
            // 
            resources.ApplyResources(this.radioButtonBoundaryZero, "radioButtonBoundaryZero");
            this.radioButtonBoundaryZero.Name = "radioButtonBoundaryZero";
            this.radioButtonBoundaryZero.UseVisualStyleBackColor = true;
            // 
            // radioButtonBoundaryArc
            // 
            resources.ApplyResources(this.radioButtonBoundaryArc, "radioButtonBoundaryArc");
            this.radioButtonBoundaryArc.Name = "radioButtonBoundaryArc";
            this.radioButtonBoundaryArc.UseVisualStyleBackColor = true;
            // 
            // radioButtonBoundaryRandom
            // 
            resources.ApplyResources(this.radioButtonBoundaryRandom, "radioButtonBoundaryRandom");
            this.radioButtonBoundaryRandom.Name = "radioButtonBoundaryRandom";
            this.radioButtonBoundaryRandom.UseVisualStyleBackColor = true;
            // 
            // groupBoxStartFill
            // 
            this.groupBoxStartFill.Controls.Add(this.radioButtonFillZero);
            this.groupBoxStartFill.Controls.Add(this.radioButtonFillRandom);
            resources.ApplyResources(this.groupBoxStartFill, "groupBoxStartFill");
            this.groupBoxStartFill.Name = "groupBoxStartFill";
            this.groupBoxStartFill.TabStop = false;
            // 
            // radioButtonFillZero
            // 
            resources.ApplyResources(this.radioButtonFillZero, "radioButtonFillZero");
            this.radioButtonFillZero.Name = "radioButtonFillZero";
            this.radioButtonFillZero.UseVisualStyleBackColor = true;
            // 
            // radioButtonFillRandom
            // 
            resources.ApplyResources(this.radioButtonFillRandom, "radioButtonFillRandom");
            this.radioButtonFillRandom.Name = "radioButtonFillRandom";
            this.radioButtonFillRandom.UseVisualStyleBackColor = true;
            // 
            // groupBoxGridSize
            // 
            this.groupBoxGridSize.Controls.Add(this.trackBarGridSize);
            this.groupBoxGridSize.Controls.Add(this.labelComment);
            this.groupBoxGridSize.Controls.Add(this.labelGridSize);
            resources.ApplyResources(this.groupBoxGridSize, "groupBoxGridSize");
            this.groupBoxGridSize.Name = "groupBoxGridSize";
            this.groupBoxGridSize.TabStop = false;
            // 
            // trackBarGridSize
            // 
            resources.ApplyResources(this.trackBarGridSize, "trackBarGridSize");
            this.trackBarGridSize.LargeChange = 1;
            this.trackBarGridSize.Name = "trackBarGridSize";
            this.trackBarGridSize.Scroll += new System.EventHandler(this.trackBarGridSize_Scroll);
            // 
            // labelComment
            // 
            resources.ApplyResources(this.labelComment, "labelComment");
            this.labelComment.Name = "labelComment";
            // 
            // labelGridSize
            // 
            resources.ApplyResources(this.labelGridSize, "labelGridSize");
            this.labelGridSize.Name = "labelGridSize";
            // 
            // labelEpsilon
            // 
            resources.ApplyResources(this.labelEpsilon, "labelEpsilon");
            this.labelEpsilon.Name = "labelEpsilon";
            // 
            // textBoxEpsilon
            // 
            resources.ApplyResources(this.textBoxEpsilon, "textBoxEpsilon");
            this.textBoxEpsilon.Name = "textBoxEpsilon";
            this.textBoxEpsilon.Leave += new System.EventHandler(this.textBoxEpsilon_Leave);
            // 
            // labelMaxIterations
            // 
            resources.ApplyResources(this.labelMaxIterations, "labelMaxIterations");
            this.labelMaxIterations.Name = "labelMaxIterations";
            // 
            // textBoxMaxIterations
            // 
            resources.ApplyResources(this.textBoxMaxIterations, "textBoxMaxIterations");
            this.textBoxMaxIterations.Name = "textBoxMaxIterations";
            this.textBoxMaxIterations.Leave += new System.EventHandler(this.textBoxMaxIterations_Leave);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = global::ParaLab.Properties.Resources.ButtonOKImage;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::ParaLab.Properties.Resources.ButtonCancelImage;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = global::ParaLab.Properties.Resources.ButtonHelpImage;
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // FormDifferentialEquationProperties
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBoxBoundaryConditions);
            this.Controls.Add(this.groupBoxStartFill);
            this.Controls.Add(this.groupBoxGridSize);
            this.Controls.Add(this.labelEpsilon);
            this.Controls.Add(this.textBoxEpsilon);
            this.Controls.Add(this.labelMaxIterations);
            this.Controls.Add(this.textBoxMaxIterations);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDifferentialEquationProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDifferentialEquationProperties_FormClosing);
            this.groupBoxBoundaryConditions.ResumeLayout(false);
            this.groupBoxBoundaryConditions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBoundaryZero)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBoundaryArc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBoundaryRandom)).EndInit();
            this.groupBoxStartFill.ResumeLayout(false);
            this.groupBoxStartFill.PerformLayout();
            this.groupBoxGridSize.ResumeLayout(false);
            this.groupBoxGridSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGridSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Public fields and properties

        /// <summary>
        /// Получает тип граничных условий задачи.
        /// </summary>
        public BoundaryConditionsType BoundaryConditions
        {
            get
            {
                // Buttons are tested in enum order; the first checked one wins.
                if (radioButtonBoundaryZero.Checked)
                    return BoundaryConditionsType.Zero;
                if (radioButtonBoundaryArc.Checked)
                    return BoundaryConditionsType.Arc;
                if (radioButtonBoundaryRandom.Checked)
                    return BoundaryConditionsType.Random;
                // With no button checked, Arc is reported, matching the task's default boundary
                // type.
                return BoundaryConditionsType.Arc;
            }
            set
            {
                // A value outside the three listed cases leaves the current selection as it was.
                switch (value)
                {
                    case BoundaryConditionsType.Zero:
                        // Checking one button in the group box clears the other two automatically.
                        radioButtonBoundaryZero.Checked = true;
                        break;
                    case BoundaryConditionsType.Arc:
                        radioButtonBoundaryArc.Checked = true;
                        break;
                    case BoundaryConditionsType.Random:
                        radioButtonBoundaryRandom.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Получает тип начального заполнения задачи.
        /// </summary>
        public StartFillType StartFill
        {
            get
            {
                if (radioButtonFillZero.Checked)
                    return StartFillType.Zero;
                if (radioButtonFillRandom.Checked)
                    return StartFillType.Random;
                // With neither button checked, Zero is reported.
                return StartFillType.Zero;
            }
            set
            {
                // Only the two listed values change the selection; any other value is ignored.
                switch (value)
                {
                    case StartFillType.Zero:
                        radioButtonFillZero.Checked = true;
                        break;
                    case StartFillType.Random:
                        radioButtonFillRandom.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Целое число, задающее размер сетки.
        /// </summary>
        private int gridSize;
        /// <summary>
        /// Grid size as last set by the caller or by the slider; the field, not the slider, is what
        /// the getter returns.
        /// </summary>
        public int GridSize
        {
            get
            {
                return gridSize;
            }
            set
            {
                gridSize = value;
                // Assigning a trackbar value outside Minimum..Maximum throws, so this setter must
                // run after the constructor has set the range (for the task, 5 to 100).
                trackBarGridSize.Value = value;
                // Keeps the visible number in step with the stored value.
                labelGridSize.Text = value.ToString();
            }
        }

        /// <summary>
        /// Вещественное число, задающее точность решения задачи.
        /// </summary>
        private double epsilon;
        public double Epsilon
        {
            get
            {
                return epsilon;
            }
            set
            {
                epsilon = value;
                // Invariant culture keeps the decimal point a dot, e.g. 0.01 shows as "0.01"
                // whatever the system locale.
                textBoxEpsilon.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Целое число, задающее максимальное количество итераций метода.
        /// </summary>
        private int maxIterations;
        public int MaxIterations
        {
            get
            {
                return maxIterations;
            }
            set
            {
                maxIterations = value;
                // Writing the text back also replaces whatever the user typed with the accepted
                // number.
                textBoxMaxIterations.Text = value.ToString();
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Конструктор класса FormDifferentialEquationProperties.
        /// </summary>
        /// <param name="minGridSize">Минимальный размер решетки.</param>
        /// <param name="maxGridSize">Максимальный размер решетки.</param>
        /// <param name="gridSizeStep">Шаг приращения размера решетки.</param>
        public FormDifferentialEquationProperties(int minGridSize, int maxGridSize, int gridSizeStep)
        {
            InitializeComponent();

            // установка параметров блока выбора размера решетки 
            trackBarGridSize.Minimum = minGridSize;
            // Range comes from the task's MinDataCount and MaxDataCount.
            trackBarGridSize.Maximum = maxGridSize;

            trackBarGridSize.SmallChange = gridSizeStep;
            // With a step of 5, arrow keys move the slider by 5 and Page Up/Down by 20; this
            // overrides the LargeChange of 1 set during initialisation.
            trackBarGridSize.LargeChange = gridSizeStep * 4;
            // One tick mark per step, e.g. every 5 between 5 and 100.
            trackBarGridSize.TickFrequency = gridSizeStep;
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Обработчик типа граничных условий.
        /// </summary>
        /// <param name="sender">Объект, инициирующий это событие.</param>
        /// <param name="e">Объект, хранящий параметры этого события.</param>
        private void pictureBoxBoundaryZero_Click(object sender, EventArgs e)
        {
            // Selecting through the picture also clears the other radio buttons in the group.
            radioButtonBoundaryZero.Checked = true;
        }
        /// <summary>
        /// Обработчик типа граничных условий.
        /// </summary>
        /// <param name="sender">Объект, инициирующий это событие.</param>
        /// <param name="e">Объект, хранящий параметры этого события.</param>
        private void pictureBoxBoundaryArc_Click(object sender, EventArgs e)
        {
            radioButtonBoundaryArc.Checked = true;
        }
        /// <summary>
        /// Обработчик типа граничных условий.
        /// </summary>
        /// <param name="sender">Объект, инициирующий это событие.</param>
        /// <param name="e">Объект, хранящий параметры этого события.</param>
        private void pictureBoxBoundaryRandom_Click(object sender, EventArgs e)
        {
            radioButtonBoundaryRandom.Checked = true;
        }

        /// <summary>
        /// Обработчик размера решетки.
        /// Выполняется при перетаскивании указателя трека.
        /// </summary>
        /// <param name="sender">Объект, инициирующий это событие.</param>
        /// <param name="e">Объект, хранящий параметры этого события.</param>
        private void trackBarGridSize_Scroll(object sender, EventArgs e)
        {
            // Routed through the property so the stored value and the label follow the slider.
            GridSize = trackBarGridSize.Value;
        }

        /// <summary>
        /// Обработчик нажатия кнопки "Помощь".
        /// </summary>
        /// <param name="sender">Объект, инициирующий это событие.</param>
        /// <param name="e">Объект, хранящий параметры этого события.</param>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Обработчик операции выхода из фокуса для поля точности решения.
        /// </summary>
        /// <param name="sender">Объект, инициирующий это событие.</param>
        /// <param name="e">Объект, хранящий параметры этого события.</param>
        private void textBoxEpsilon_Leave(object sender, EventArgs e)
        {
            // The flag allows at most one message for this check.
            double Res = 0;
            bool errorMessageShown = false;

            try
            {
                // Tools.ParseDouble is expected to throw on text it cannot read; any exception
                // lands in the catch below.
                Res = Tools.ParseDouble(textBoxEpsilon.Text);
            }
            catch 
            {
                // Unreadable text falls back to 0.01, the task's default precision; since that is
                // positive, the next check cannot fire as well.
                Res = 0.01;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (Res <= 0)
            {
                // Zero or negative precision is raised to 0.00001, e.g. "-3" becomes 0.00001 with
                // a too-small warning.
                Res = 0.00001;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }
            // The setter rewrites the text box, so the user sees the corrected value.
            Epsilon = Res;
        }

        /// <summary>
        /// Обработчик операции выхода из фокуса для поля максимального числа итераций.
        /// </summary>
        /// <param name="sender">Объект, инициирующий это событие.</param>
        /// <param name="e">Объект, хранящий параметры этого события.</param>
        private void textBoxMaxIterations_Leave(object sender, EventArgs e)
        {
            int Res = 0;
            bool errorMessageShown = false;

            try
            {
                // Int32.Parse throws on empty, fractional or out-of-range text such as "1.5" or
                // "99999999999".
                Res = Int32.Parse(textBoxMaxIterations.Text);
            }
            catch 
            {
                // Unreadable text falls back to 300, the task's default iteration limit.
                Res = 300;

                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (Res <= 0)
            {
                // Zero or negative limits become 1, e.g. "-10" gives 1 with a too-small warning.
                Res = 1;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }
            // The setter rewrites the text box with the accepted number.
            MaxIterations = Res;
        }

        /// <summary>
        /// Обработчик события закрытия окна.
        /// </summary>
        /// <param name="sender">Объект, инициирующий это событие.</param>
        /// <param name="e">Объект, хранящий параметры этого события.</param>
        private void FormDifferentialEquationProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            double Res = 0;
            bool errorMessageShown = false;

            // Only confirmed values are checked; Cancel, Escape and the close box close at once.
            if (DialogResult != DialogResult.OK)
                return;

            // Same precision check as textBoxEpsilon_Leave, repeated here so the final text is
            // validated even if Leave never ran after the last edit.
            try
            {
                Res = Tools.ParseDouble(textBoxEpsilon.Text);
            }
            catch
            {
                Res = 0.01;
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (Res <= 0)
            {
                Res = 0.00001;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }
            // Stored before the iteration check so a later cancel still keeps the corrected text
            // on screen.
            Epsilon = Res;

            // обработка поля максимального числа итераций
            int MaxIt = 0;

            try
            {
                // Same iteration check as textBoxMaxIterations_Leave; the shared flag means one
                // message at most for both fields together.
                MaxIt = Int32.Parse(textBoxMaxIterations.Text);
            }
            catch
            {
                MaxIt = 300;

                // Example: precision "x" and limit "0" produce only the invalid-value message, yet
                // both are corrected (to 0.01 and 1) and closing is cancelled.
                if (errorMessageShown == false)
                {
                    Tools.ShowInvalidValueMessage();
                    errorMessageShown = true;
                }
            }
            if (MaxIt <= 0)
            {
                MaxIt = 1;
                if (errorMessageShown == false)
                {
                    Tools.ShowSmallValueMessage();
                    errorMessageShown = true;
                }
            }
            MaxIterations = MaxIt;


            // Any correction keeps the dialog open so the user sees the changed values and must
            // press OK again; a clean second pass lets it close.
            if (errorMessageShown)
                e.Cancel = true;
        }

        #endregion
    }
}
