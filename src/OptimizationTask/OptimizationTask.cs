using System;
using System.Collections.Generic;

using System.Drawing;
using PlotComponentsGDI;
using PlotComponents;

using System.Windows.Forms;
using ParaLab.Properties;

namespace ParaLab
{
    /// <summary>
    /// Тип окраски точек на графике оптимизации
    /// </summary>
    public enum PointsColoringType
    {
        /// <summary>
        /// Точки покрашены в соответствии с вычислительными узлами
        /// </summary>
        ByComputers = 0,
        /// <summary>
        /// Точки покрашены в соответсвии с процессорными ядрами
        /// </summary>
        ByCoresInComputer = 1
    };

    /// <summary>
    /// Тип отображаемых точек при оптимизации
    /// </summary>
    public enum PointsToShowType
    {
        /// <summary>
        /// Все вычисленные точки
        /// </summary>
        All = 0,
        /// <summary>
        /// Точки с максимальным значением характеристики
        /// </summary>
        MaxIndex = 1
    };

    /// <summary>
    /// Представляет класс параллельной задачи оптимизации
    /// С базовым функционалом
    /// </summary>
    [Serializable]
    public abstract class OptimizationTask : Task
    {
        /// <summary>
        /// Номер функции Гришагина
        /// </summary>
        protected int GrishaginFunctionIndex = 1;

        /// <summary>
        /// Точность вычислений
        /// </summary>
        protected double Epsilon = 1e-5;

        /// <summary>
        /// Максимальное число разрешенных итераций
        /// </summary>
        protected int MaxIterationsInternal = 2000;

        /// <summary>
        /// Параметр надежности
        /// </summary>
        protected double MethodParameter = 1.5;

        /// <summary>
        /// Вектор ограничений
        /// </summary>
        protected List<Constraint> Constraints;

        /// <summary>
        /// Тип отображаемых точек при оптимизации
        /// </summary>
        protected PointsToShowType PointsToShow = PointsToShowType.MaxIndex;

        /// <summary>
        /// Перемммная для хранения начала названия функции ограничения
        /// </summary>
        protected const string ConstraintName = "Constraint ";

        /// <summary>
        /// Название линий уровня для палитры
        /// </summary>
        protected const string LevelLinesPlotName = "Level Lines";

        /// <summary>
        /// Имя для «точек-испытаний»
        /// </summary>
        protected const string TrialPointsPlotName = "Trial Points ";

        /// <summary>
        /// Объект функции Гришагина
        /// </summary>
        [NonSerialized]
        protected GrishaginFunction GrishaginFunction;

        /// <summary>
        /// One generator for all constraints, so constraints made in a quick loop differ
        /// </summary>
        private static readonly Random ConstraintRandom = new Random();

        /// <summary>
        /// Запас для упрощения отрисовки
        /// </summary>
        protected double Reservation;

        /// <summary>
        /// Необходимость обновления ограничений в палитре
        /// </summary>
        protected bool IsUpdateConstraints;

        /// <summary>
        /// Тип окраски точек на графике оптимизации
        /// </summary>
        protected PointsColoringType PointsColoring;

        /// <summary>
        /// Линии уровня целевой функции
        /// </summary>
        [NonSerialized]
        protected PlotComponentsGDI.Plot ObjectiveFunctionLevelLinesPlot;

        /// <summary>
        /// Название задачи
        /// </summary>
        public override string TaskName
        {
            get { return Resources.TaskName; }
        }

        /// <summary>
        /// Минимальный размер данных
        /// </summary>
        public override int MinDataCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Максимальный размер данных
        /// </summary>
        public override int MaxDataCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Размер данных может изменяться с заданным шагом
        /// </summary>
        public override int DataCountStep
        {
            get { return 1; }
        }

        /// <summary>
        /// Значение узлового отступа по умолчанию
        /// </summary>
        public override int DefaultIterationOffset
        {
            get { return 50; }
        }

        /// <summary>
        /// Максимальные число итераций
        /// </summary>
        public override int MaxIterations
        {
            get { return MaxIterationsInternal; }
        }

        /// <summary>
        /// Порядок, в котором задача будет отображена в меню
        /// </summary>
        /// <remarks>чем больше параметр, тем ниже в меню окажется задача</remarks>
        public override double MenuOrder
        {
            get { return 7; }
        }

        /// <summary>
        /// Флаг двухмерного отображения
        /// </summary>
        /// <remarks>
        /// Если флаг установлен (результаты отображаются), 
        /// то пользователь может выбирать тип визуализации в соответствии с флагом IsUsing2DPlotPanel
        /// </remarks>
        public override bool IsUsing2DVisualization
        {
            get { return true; }
        }

        /// <summary>
        /// Флаг трехмерного отображения
        /// </summary>
        /// <remarks>
        /// Если флаг установлен (результаты отображаются), 
        /// то пользователь может выбирать тип визуализации в соответствии с флагом IsUsing3DPictureBox
        /// </remarks>
        public override bool IsUsing3DVisualization
        {
            get { return false; }
        }

        /// <summary>
        /// Описание итерации
        /// </summary>
        /// <remarks>
        /// Выводится в таблице итераций
        /// </remarks>
        public override string DataStateDescription
        {
            get { return Resources.DataStateDescription; }
        }

        /// <summary>
        /// Свойства задачи
        /// </summary>
        /// <remarks>
        /// Массив состоит и пар вида «название—значение»
        /// </remarks>
        public override SummaryElement[] Summary
        {
            get
            {
                SummaryElement[] parameters = new SummaryElement[5];

                parameters[0].Name = Resources.GrishaginFunctionIndex;
                parameters[0].Value = GrishaginFunctionIndex.ToString();

                parameters[1].Name = Resources.Constraints;
                if (Constraints.Count == 0) parameters[1].Value = Resources.No;
                else parameters[1].Value = Constraints.Count.ToString();

                parameters[2].Name = Resources.Epsilon;
                parameters[2].Value = Epsilon.ToString(System.Globalization.CultureInfo.InvariantCulture);

                parameters[3].Name = Resources.MaxIterations;
                parameters[3].Value = MaxIterationsInternal.ToString();

                parameters[4].Name = Resources.MethodParameter;
                parameters[4].Value = MethodParameter.ToString();

                return parameters;
            }
        }

        /// <summary>
        /// Флаг обработки графов
        /// </summary>
        /// <remarks>
        /// Если флаг установлен, 
        /// то есть задача может работать с графами
        /// и на вход треубтся подавать граф 
        /// </remarks>
        public override bool IsGraphProcessingTask
        {
            get { return false; }
        }

        /// <summary>
        /// Смещение по времени при отображении циклической диаграммы
        /// </summary>
        /// <remarks>
        /// Если задача возвращает возникновение коллективных операций раньше, 
        /// чем минимальное время выполнения вычислительника, 
        /// то для корректного отображения диаграммы необходимо задать 
        /// положительное смещение по времени, 
        /// при котором коллективные операции могут быть завершены, 
        /// только когда все вычислители завершили свою работу
        /// </remarks>
        public override int MaxWayOffset
        {
            get { return 0; }
        }
        
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="numComputers">количество вычислительных узлов</param>
        /// <param name="numProcessors">количество вычислительных процессоров</param>
        /// <param name="numCores">количество процессорных ядер</param>
        public OptimizationTask(int numComputers, int numProcessors, int numCores)
            : base(numComputers, numProcessors, numCores)
        {
            Constraints = new List<Constraint>();
            GrishaginFunction = new GrishaginFunction(GrishaginFunctionIndex);
        }

        /// <summary>
        /// Метод функции ограничения
        /// </summary>
        /// <param name="constraint">ограничение</param>
        /// <returns></returns>
        protected static PlotComponentsGDI.SurfaceDelegate ConstraintFunction(Constraint constraint)
        {
            PlotComponentsGDI.SurfaceDelegate function = delegate(double x, double y)
            {
                return (constraint.A * constraint.F.CalculateFunction(x, y) + constraint.B);
            };

            return function;
        }

        /// <summary>
        /// Метод отрисовки поверхности цельевой функции
        /// </summary>
        /// <param name="x">координата x</param>
        /// <param name="y">координата y</param>
        /// <returns></returns>
        protected double VisualObjectiveFunction(double x, double y)
        {
            return -GrishaginFunction.CalculateFunction(x, y);
        }

        /// <summary>
        /// Создает клон задачи
        /// </summary>
        /// <param name="newNumComputers">количество вычислительных узлов клона</param>
        /// <param name="newNumProcessors">количество вычислительных процессоров клона</param>
        /// <param name="newNumCores">количество процессорных ядер клона</param>
        /// <returns></returns>
        public override Task MakeClone(int newNumComputers, int newNumProcessors, int newNumCores)
        {
            OptimizationTask clone = (OptimizationTask)Activator.CreateInstance(this.GetType(),
                 newNumComputers, newNumProcessors, newNumCores);

            clone.Constraints = new List<Constraint>(this.Constraints);

            clone.GrishaginFunctionIndex = GrishaginFunctionIndex;
            clone.GrishaginFunction = new GrishaginFunction(GrishaginFunctionIndex);

            clone.Epsilon = Epsilon;
            clone.MaxIterationsInternal = MaxIterationsInternal;
            clone.MethodParameter = MethodParameter;

            clone.Reservation = Reservation;

            return clone;
        }

        /// <summary>
        /// Генерирует правило(ограничение)
        /// </summary>
        public void GenerateConstraint()
        {
            Constraint constraint = new Constraint();

            Random r = ConstraintRandom;

            constraint.A = 0;
            constraint.B = 0;
            constraint.F = new GrishaginFunction(1);

            //while ограничение нарушается в точке минимума
            while (ConstraintFunction(constraint)(GrishaginFunction.MaximumPoint[0], GrishaginFunction.MaximumPoint[1]) >= 0)
            {
                constraint.A = r.NextDouble() + 1;
                constraint.B = -(r.NextDouble() * 2 + 3);

                switch (Constraints.Count)
                {
                    case 0:
                        {
                            constraint.F = new GrishaginFunction(r.Next(1, 34));
                            break;
                        }
                    case 1:
                        {
                            constraint.F = new GrishaginFunction(r.Next(34, 68));
                            break;
                        }
                    case 2:
                        {
                            constraint.F = new GrishaginFunction(r.Next(68, 101));
                            break;
                        }
                    default:
                        break;
                }
            }

            Constraints.Add(constraint);
        }

        /// <summary>
        /// Настройка параметров задачи
        /// </summary>
        /// <returns>подтверждено ли изменение</returns>
        public override DialogResult SetTaskProperties()
        {
            DialogResult result = DialogResult.None;

            FormOptimizationProperties f = new FormOptimizationProperties();

            f.NumConstraints = Constraints.Count;
            f.FunctionIndex = GrishaginFunctionIndex;
            f.Epsilon = Epsilon;
            f.MaxIterations = MaxIterationsInternal;
            f.MethodParameter = MethodParameter;
            f.Reservation = Reservation;

            if (f.ShowDialog() == DialogResult.OK)
            {
                GrishaginFunctionIndex = f.FunctionIndex;
                GrishaginFunction = new GrishaginFunction(f.FunctionIndex);
                if ((f.RegenerateConstraints) || (f.NumConstraints != Constraints.Count))
                {
                    Constraints.Clear();
                    for (int i = 0; i < f.NumConstraints; i++) GenerateConstraint();
                }

                Epsilon = f.Epsilon;
                MaxIterationsInternal = f.MaxIterations;
                MethodParameter = f.MethodParameter;
                Reservation = f.Reservation;
                IsUpdateConstraints = true;
            }

            result = f.DialogResult;
            f.Dispose();
            return result;
        }

        /// <summary>
        /// Настройка параметров визуализации
        /// рекомендуется делать, только если задача работает по слою 2
        /// иначе при сериализации возникает ошибка
        /// </summary>
        /// <returns>подтверждено ли изменение</returns>
        public override DialogResult SetVisualizationProperties()
        {
            DialogResult result = DialogResult.None;

            FormOptimVisualProperties f = new FormOptimVisualProperties(
                IsUsing2DVisualization, IsUsing3DVisualization);

            f.DataVisualizationType = DataVisualizationType;

            f.PointsToShow = PointsToShow;
            f.PointsColoring = PointsColoring;

            f.ColorTheme = ColorTheme;

            if (f.ShowDialog() == DialogResult.OK)
            {
                DataVisualizationType = f.DataVisualizationType;
                PointsToShow = f.PointsToShow;
                PointsColoring = f.PointsColoring;
                ColorTheme = f.ColorTheme;
            }

            result = f.DialogResult;
            f.Dispose();
            return result;
        }

        /// <summary>
        /// Процедура генерирования исходных данных задачи
        /// </summary>
        public override void GenerateInitData()
        {
            ObjectiveFunctionLevelLinesPlot = PlotComponentsGDI.Triangulator.SurfaceLevelLines(
                VisualObjectiveFunction, 0, 1, 0, 1, 100, 100, 15);
            ObjectiveFunctionLevelLinesPlot.Information.Name = LevelLinesPlotName;

            IsUpdateConstraints = true;
        }

        /// <summary>
        /// Процедура визуализирует состояние данных с помощью формы PlotBuilder
        /// </summary>
        /// <param name="g">графический контекст, на котором нужно рисовать</param>
        /// <param name="rect">размер графического контекста</param>
        /// <param name="plotBuilder">форма для рисования</param>
        /// <param name="selectedCore">выбранное для отображения процессорное ядро</param>
        public override void DrawDataState(Graphics g, Rectangle rect, PlotComponents.PlotBuilder plotBuilder, int selectedCore)
        {
        }

        /// <summary>
        /// Процедура визуализирует состояние данных с помощью формы PlotBuilder
        /// </summary>
        /// <param name="g">графический контекст, на котором нужно рисовать</param>
        /// <param name="rect">размер графического контекста</param>
        /// <param name="plotBuilder">форма для рисования</param>
        /// <param name="selectedCore">выбранное для отображения процессорное ядро</param>
        public virtual void DrawDataStateOpt(Graphics g, Rectangle rect, PlotComponentsGDI.PlotBuilder plotBuilder, int selectedCore)
        {
            if (IsNeedDataVisualization)
            {
                plotBuilder.RemoveAllPlots();
                if (plotBuilder.ShowAxises) IsUpdateConstraints = true;
                plotBuilder.ShowAxises = false;
                plotBuilder.ShowGrid = true;
                plotBuilder.ShowNumbers = false;

                ObjectiveFunctionLevelLinesPlot.Color = ColorTheme["LevelLinesColor"].Color;
                plotBuilder.AddPlot(ObjectiveFunctionLevelLinesPlot);
                plotBuilder.PictureLocation = new PointF((float)GrishaginFunction.MaximumPoint[0],
                                                         (float)GrishaginFunction.MaximumPoint[1]);

                Color[] colors = new Color[] { Color.DarkGray, Color.Pink, Color.Cyan };
                if (IsUpdateConstraints)
                {
                    plotBuilder.RemoveAllConstraints();
                    for (int i = 0; i < Constraints.Count; i++)
                    {
                        plotBuilder.ConstraintColor = colors[i];
                        plotBuilder.AddConstraint(ConstraintName + i, ConstraintFunction(Constraints[i]));
                    }
                    IsUpdateConstraints = false;
                }
            }
        }

        /// <summary>
        /// После десериализации обновление данных
        /// </summary>
        override public void RestoreAfterDeserialization()
        {
            base.RestoreAfterDeserialization();

            GrishaginFunction = new GrishaginFunction(GrishaginFunctionIndex);
            GenerateInitData();
        }
    }

    /// <summary>
    /// Описатель линейного правила
    /// </summary>
    [Serializable]
    public struct Constraint
    {
        /// <summary>
        /// Коэффициент А
        /// </summary>
        public double A;

        /// <summary>
        /// Коэффициент В
        /// </summary>
        public double B;

        /// <summary>
        /// Функция Гришагина
        /// </summary>
        public GrishaginFunction F;
    }
}
