using System;
using System.Windows.Forms;

namespace ParaLab
{
    /// <summary>
    /// Тип граничных условий для задачи моделирования процесса диффузии.
    /// </summary>
    public enum BoundaryConditionsType
    {
        Zero, // нулевые граничные условия
        Arc, // полукруговые граничные условия (граничные условия на левой, верхней и правой границах сетки)
        Random // граничные условия, заполненые случайными числами
    }

    /// <summary>
    /// Тип начального заполнения сетки для задачи моделирования процесса диффузии.
    /// </summary>
    public enum StartFillType
    {
        Zero, // нулевое начальное заполнение
        Random // начальное заполнение, выполненное случайными числами
    }

    [Serializable]
    public abstract class DifferentialEquationTask : ParaLab.Task
    {
        #region Public properties

        /// <summary>
        /// Получает имя задачи.
        /// </summary>
        public override string TaskName
        {
            get { return Properties.Resources.TaskName; }
        }

        /// <summary>
        /// Получает минимально допустимый для данной задачи параметр DataCount.
        /// </summary>
        public override int MinDataCount
        {
            get { return 5; }
        }

        /// <summary>
        /// Получает максимально допустимый для данной задачи параметр DataCount.
        /// </summary>
        public override int MaxDataCount
        {
            get { return 100; }
        }

        /// <summary>
        /// Получает величину приращения DataCount, приемлемую для данной задачи.
        /// </summary>
        public override int DataCountStep
        {
            get { return 5; }
        }

        /// <summary>
        /// Получает информацию о смещении номера итерации при проверке в режиме отображения:
        /// номер_итерации + DefaultIterationOffset - (DataCount * DataCount).
        /// </summary>
        public override int DefaultIterationOffset
        {
            get { return 50; }
        }

        /// <summary>
        /// Получает максимально возможное количество итераций для рогносцирования.
        /// </summary>
        public override int MaxIterations
        {
            get { return MaxIterationsInternal; }
        }

        /// <summary>
        /// Получает позицию задачи в меню.
        /// </summary>
        public override double MenuOrder
        {
            get { return 6; }
        }

        /// <summary>
        /// Получает описание состояния выводимых данных.
        /// </summary>
        public override string DataStateDescription
        {
            get { return Properties.Resources.DataStateDescription; }
        }

        /// <summary>
        /// Получает полный список основных параметров объекта в виде пар (параметр, значение).
        /// </summary>
        public override SummaryElement[] Summary
        {
            get
            {
                SummaryElement[] Elements = new SummaryElement[5];

                // тип граничных условий
                Elements[0].Name = Properties.Resources.BoundaryConditions;
                switch (BoundaryConditions)
                {
                    case BoundaryConditionsType.Zero:
                        Elements[0].Value = Properties.Resources.BCZero;
                        break;
                    case BoundaryConditionsType.Arc:
                        Elements[0].Value = Properties.Resources.BCArc;
                        break;
                    case BoundaryConditionsType.Random:
                        Elements[0].Value = Properties.Resources.BCRandom;
                        break;
                }

                // тип начального заполнения
                Elements[1].Name = Properties.Resources.StartFill;
                switch (StartFill)
                {
                    case StartFillType.Zero:
                        Elements[1].Value = Properties.Resources.SFZero;
                        break;
                    case StartFillType.Random:
                        Elements[1].Value = Properties.Resources.SFRandom;
                        break;
                }

                // размер решетки
                Elements[2].Name = Properties.Resources.GridSize;
                Elements[2].Value = DataCount.ToString();

                // вещественное число, задающее точность решения задачи
                Elements[3].Name = Properties.Resources.Epsilon;
                Elements[3].Value = Epsilon.ToString(System.Globalization.CultureInfo.InvariantCulture);

                // целое число, задающее максимальное количество итераций метода
                Elements[4].Name = Properties.Resources.MaxIterations;
                Elements[4].Value = MaxIterationsInternal.ToString();

                return Elements;
            }
        }

        /// <summary>
        /// Возвращает признак обработки задачим графических объектов.
        /// </summary>
        public override bool IsGraphProcessingTask
        {
            get { return false; }
        }

        /// <summary>
        /// Получает максимальное число левых и правых ячеек, в которых может располагаться поток.
        /// </summary>
        public override int MaxWayOffset
        {
            get { return 0; }
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Тип граничных условий задачи.
        /// </summary>
        protected BoundaryConditionsType BoundaryConditions = BoundaryConditionsType.Arc;

        /// <summary>
        /// Тип начального заполнения задачи.
        /// </summary>
        protected StartFillType StartFill;

        /// <summary>
        /// Вещественное число, задающее точность решения задачи.
        /// </summary>
        protected double Epsilon = 0.01;

        /// <summary>
        /// Целое число, задающее максимально допустимое количество итераций для решения задачи.
        /// </summary>
        protected int MaxIterationsInternal = 300;

        #endregion

        #region Constructor

        /// <summary>
        /// Конструктор DifferentialEquationTask.
        /// </summary>
        /// <param name="numComputers">Количество компьютеров, выделяемых для решения задачи.</param>
        /// <param name="numProcessors">Количество процессоров на каждый компьютер.</param>
        /// <param name="numCores">Количество ядер на каждый процессор.</param>
        public DifferentialEquationTask(int numComputers, int numProcessors, int numCores)
            : base(numComputers, numProcessors, numCores)
        {
            DataCount = 50;
        }
        #endregion

        #region Public functions

        /// <summary>
        /// Создает копию объекта.
        /// </summary>
        /// <param name="newNumComputers">Количество компьютеров для задачи-копии.</param>
        /// <param name="newNumProcessors"> Количество процессоров для задачи-копии.</param>
        /// <param name="newNumCores">Количество ядер для задачи-копии.</param>
        /// <returns>Объект-копия.</returns>
        public override Task MakeClone(int newNumComputers, int newNumProcessors, int newNumCores)
        {
            DifferentialEquationTask Clone = (DifferentialEquationTask)Activator.CreateInstance(this.GetType(), newNumComputers, newNumProcessors, newNumCores);
            Clone.BoundaryConditions = BoundaryConditions;
            Clone.StartFill = StartFill;
            Clone.DataCount = DataCount;
            Clone.Epsilon = Epsilon;
            Clone.MaxIterationsInternal = MaxIterationsInternal;
            return Clone;
        }

        /// <summary>
        /// Устанавливает свойства задачи.
        /// </summary>
        /// <returns>Код, возвращаенмый диалогом.</returns>
        public override DialogResult SetTaskProperties()
        {
            // инициализация формы диалога
            FormDifferentialEquationProperties formProperties = new FormDifferentialEquationProperties(MinDataCount, MaxDataCount, DataCountStep);
            // выставляем значения для окна изменения свойств
            formProperties.BoundaryConditions = BoundaryConditions;
            formProperties.StartFill = StartFill;
            formProperties.GridSize = DataCount;
            formProperties.Epsilon = Epsilon;
            formProperties.MaxIterations = MaxIterationsInternal;

            // вывод формы диалога
            if (formProperties.ShowDialog() == DialogResult.OK)
            {
                // если нажата кнопка 'ОК', то устанавливаем новые свойства
                BoundaryConditions = formProperties.BoundaryConditions;
                StartFill = formProperties.StartFill;
                DataCount = formProperties.GridSize;
                Epsilon = formProperties.Epsilon;
                MaxIterationsInternal = formProperties.MaxIterations;
            }

            DialogResult res = formProperties.DialogResult;
            formProperties.Dispose();

            // возвращаем код нажатой кнопки
            return res;
        }

        /// <summary>
        /// Отладочный механизм, позволяющий задаче выполнить действия
        /// по инициализации членов, не сериализуемых средствами .NET.
        /// </summary>
        public override void RestoreAfterDeserialization()
        {
            // нет никаких иных действий, отличных от тех,
            // что выполняются для базового класса
            base.RestoreAfterDeserialization();
        }
        #endregion
    }
}
