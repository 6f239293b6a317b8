using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PlotComponents;
using ParaLab.Properties;

namespace ParaLab
{
  /// <summary>
  /// Структура сводного элемента, <b>Summary</b>. 
  /// Содержит два поля типа <b>string</b> (строка). При отображении в таблице, первое поле отображается в левом столбце, 
  /// а второе в правом столбце. В случае использования отрицательных (обратных) приращений по процессорам и ядрам, 
  /// первое поле отображается справа, а второе слева. В ячейку сводного таблицы можно вывести, к примеру, два параметра, 
  /// разделенных символом ":". Таким методом можно вывести все сводные параметры - каждый в своей строке таблицы.
  /// </summary>
  [Serializable]
  public struct SummaryElement
  {
    public string Name;
    public string Value;
    /// <summary>
    /// Конструктор сводного элемента.
    /// </summary>
    /// <param name="name">Имя свойства</param>
    /// <param name="value">Значение свойства</param>
    public SummaryElement(string name, string value)
    {
      Name = name;
      Value = value;
    }
  };

  /// <summary>
  /// Структура элемента цветового оформления задачи.
  /// Содержит имя цвета и соответсствующий ему <b>Color</b>.
  /// </summary>
  [Serializable]
  public struct ColorThemeElement
  {
    public string Name;
    public Color Color;
    /// <summary>
    /// Конструктор структуры.
    /// </summary>
    /// <param name="name">Имя цвета.</param>
    /// <param name="color">Цвет.</param>
    public ColorThemeElement(string name, Color color)
    {
      Name = name;
      Color = color;
    }
  };
  [Serializable]
  public struct DataExchangePair
  {
    public int From, To, DataCount;
    public DataExchangePair(int from, int to, int dataCount)
    {
      From = from; To = to; DataCount = dataCount;
    }
  };

  /// <summary>
  /// Абстрактный класс, представляющий параллельную задачу.
  /// </summary>
  [Serializable]
  public abstract class Task
  {
    /// <summary>
    /// Event delegates are excluded from serialization because subscribers such as forms are not
    /// serializable. RestoreAfterDeserialization resets them.
    /// </summary>
    [NonSerialized]
    private EventHandler<EventArgs> needDataExchange;
    /// <summary>
    /// <b>Событие</b>, необходимости подсчета времени пересылки данных
    /// по ходу имитации параллельного выполнения задачи.
    /// <b>Подписчиком на это событие является основная программа</b>.
    /// </summary>
    public event EventHandler<EventArgs> NeedDataExchange
    {
      add { needDataExchange += value; }
      remove { needDataExchange -= value; }
    }
    public void RaiseDataExchange()
    {
      // The sender and args are passed as null, so subscribers must not rely on them.
      if (needDataExchange != null)
        needDataExchange(null, null);
    }

    [NonSerialized]
    private EventHandler<EventArgs> needVisualRefresh;
    /// <summary>
    /// <b>Событие</b>, необходимости обновить основную визуализацию.
    /// <b>Подписчиком на это событие является основная программа</b>.
    /// </summary>
    public event EventHandler<EventArgs> NeedVisualRefresh
    {
      add { needVisualRefresh += value; }
      remove { needVisualRefresh -= value; }
    }
    public void RaiseVisualRefresh()
    {
      if (needVisualRefresh != null)
        needVisualRefresh(null, null);
    }

    /// <summary>
    /// Отдельный объем данных задачи, в байтах
    /// </summary>
    private double unitDataSize = 8;
    public double UnitDataSize
    {
      get { return unitDataSize; }
      set { unitDataSize = value; }
    }

    /// <summary>
    /// Текущий объем данных задачи
    /// </summary>
    private int dataCount;
    public int DataCount
    {
      get { return dataCount; }
      set { dataCount = value; }
    }

    /// <summary>
    /// Итерация, обрабатываемая в данный момент имитации параллельного выполнения задачи
    /// </summary>
    private int iteration;
    public int Iteration
    {
      get
      {
        return iteration;
      }
      protected set
      {
        iteration = value;
      }
    }

    private int iterationOffset;
    public int IterationOffset
    {
      get { return iterationOffset; }
      set { iterationOffset = value; }
    }
    public virtual int DefaultIterationOffset { get { return 1; } }

    /// <summary>
    /// Признак завершения задачи
    /// </summary>
    private bool isCompleted;
    public bool IsCompleted
    {
      get { return isCompleted; }
      set { isCompleted = value; }
    }

    public virtual bool IsSolved { get { return true; } }

    /// <summary>
    /// Количество арифметических операций над данными, выполненных на каждом ядре
    /// </summary>
    protected double[] OperationCounts;

    /// <summary>
    /// Последовательность обменов, накопленных в процессе организации очередного этапа
    /// параллельного вычислительного процесса.
    /// Описываются в формате: источник, приемник, объем сообщения
    /// </summary>
    private List<DataExchangePair> exchangePairs;
    public List<DataExchangePair> ExchangePairs
    {
      get { return exchangePairs; }
      set { exchangePairs = value; }
    }
    
    /// <summary>
    /// Время выполнения вычислений данной задачи.
    /// </summary>
    private double timeCalculations;
    public double TimeCalculations
    {
      get { return timeCalculations; }
      protected set { timeCalculations = value; }
    }

    private double timeDataExchange;
    public double TimeDataExchange
    {
      get { return timeDataExchange; }
      protected set { timeDataExchange = value; }
    }

    /// <summary>
    /// Полное время гипотетического выполнения всех вычислительных процессов данной задачи.
    /// </summary>
    public double TimeAll
    {
      get { return TimeCalculations + TimeDataExchange; }
    }

    /// <summary>
    /// Оценка умозрительного параллельного времени выполнения задачи
    /// на многопроцессорной вычислительной системе.
    /// </summary>
    public double GetParallelTime(Topology topology)
    {
      return GetParallelCalcTime(topology) + GetParallelExchangeTime(topology);
    }
    
    /// <summary>
    /// Вычислительное время выполнения задачи
    /// на вычислительной системе 
    /// с заданной топологией, c учетом специфики решаемой задачи,
    /// с учетом перекрытия вычислений и обменов
    /// </summary>
    public abstract double GetParallelCalcTime(Topology topology);

    /// <summary>
    /// Время обменов при выполнения задачи
    /// на вычислительной системе 
    /// с заданной топологией, c учетом специфики решаемой задачи
    /// </summary>
    public abstract double GetParallelExchangeTime(Topology topology);

    /// <summary>
    /// Переменная параметра отображения режима визуализации данных (2D или 3D),
    /// либо отсутствия таковой визуализации.
    /// Фиксирует также настройки визуализации
    /// (В зависимости от задачи, можно задавать различные настройки. Например: тип построения графических фигур,
    /// держащих данные задачи и их свойств (цвета, формы, размера, позиции), а также других каких-либо настроек) .
    /// </summary>
    private PlotType dataVisualizationType;
    public PlotType DataVisualizationType
    {
      get { return dataVisualizationType; }
      set { dataVisualizationType = value; }
    }

    /// <summary>
    /// Признак необходимости визуализации данных.
    /// </summary>
    private bool isNeedDataVisualization = true;      
    public bool IsNeedDataVisualization 
    {
      get { return isNeedDataVisualization; }
      set { isNeedDataVisualization = value; }
    }
     
    /// <summary>
    /// Признак необходимости визуализации обменов данными (пакетов с данными).
    /// </summary>
    private bool isNeedDataExchangeVisualization = true;
    public bool IsNeedDataExchangeVisualization 
    {
      get { return isNeedDataExchangeVisualization; }
      set { isNeedDataExchangeVisualization = value; }
    }

    /// <summary>
    /// Цветовое оформление задачи.
    /// </summary>
    private Dictionary<string, ColorThemeElement> colorTheme;
    public Dictionary<string, ColorThemeElement> ColorTheme
    {
      get { return colorTheme; }
      set { colorTheme = value; }
    }

    /// <summary>
    /// Граф задачи.
    /// </summary>
    private Graph graph = new Graph();
    public Graph Graph
    {
      get { return graph; }
      set { graph = value; }
    }

    /// <summary>
    /// Имя задачи (например, «Умножение матрицы на вектор» и т.д.)
    /// </summary>
    public abstract string TaskName { get; }

    /// <summary>
    /// Описание метода решения задачи
    /// </summary>
    public abstract string MethodName { get; }

    /// <summary>
    /// Список названий топологий многопроцессорной системы в обратном порядке меню
    /// (используется для отображения их в списке на форме настроек топологии)
    /// </summary>
    public abstract string[] Topologies { get; }

    /// <summary>
    /// Минимальный объем данных задачи
    /// </summary>
    public abstract int MinDataCount { get; }

    /// <summary>
    /// Максимальный объем данных задачи
    /// </summary>
    public abstract int MaxDataCount { get; }

    /// <summary>
    /// Приращение объема данных задачи
    /// </summary>
    public abstract int DataCountStep { get; }

    /// <summary>
    /// Максимальное количество итераций задачи.
    /// </summary>
    public abstract int MaxIterations { get; }

    /// <summary>
    /// Порядок в меню задач
    /// </summary>
    public abstract double MenuOrder { get; }

    /// <summary>
    /// Признак поддержки плоской визуализации
    /// </summary>
    public abstract bool IsUsing2DVisualization { get; }

    /// <summary>
    /// Признак поддержки визуализации в 3D
    /// </summary>
    public abstract bool IsUsing3DVisualization { get; }

    /// <summary>
    /// Описание состояния обрабатываемых задачей данных (одним предложением)
    /// </summary>
    public abstract string DataStateDescription { get; }

    /// <summary>
    /// Сводные параметры выполнения задачи (набор имя-значение:значение)
    /// </summary>
    public abstract SummaryElement[] Summary { get; }

    /// <summary>
    /// Описание состояний процессоров
    /// </summary>
    public abstract string IterationDescription { get; }

    /// <summary>
    /// Признак необходимости описания после выполнитения задачи
    /// </summary>
    public abstract bool IsNeedDescriptionAfterCompleting { get; }

    /// <summary>
    /// Признак того, что решаемая задача - задача обработки графов
    /// </summary>
    public abstract bool IsGraphProcessingTask { get; }

    /// <summary>
    /// Величина смещения процессоров и ядер основной последовательности (селектора для дерева, волны) - в пределах этапа, итерации
    /// </summary>
    private int wayOffset;
    public int WayOffset
    {
      get { return wayOffset; }
      set { wayOffset = value; }
    }

    /// <summary>
    /// Максимальная величина смещения в последовательности
    /// </summary>
    public abstract int MaxWayOffset { get; }

    /// <summary>
    /// Количество вычислительных узлов в системе
    /// </summary>
    protected readonly int NumComputers;
    /// <summary>
    /// Количество процессоров на одном вычислительном узле
    /// </summary>
    protected readonly int NumProcessors;
    /// <summary>
    /// Количество ядер на каждом процессоре
    /// </summary>
    protected readonly int NumCores;


    /// <summary>
    /// Конструктор класса Task.
    /// Создает массив операций обрабатываемых ядрами, список обменов данными
    /// и цветовое оформление задачи.
    /// </summary>
    /// <param name="numComputers">Количество вычислительных узлов в системе.</param>
    /// <param name="numProcessors">Количество процессоров на одном вычислительном узле.</param>
    /// <param name="numCores">Количество ядер на каждом процессоре.</param>
    public Task(int numComputers, int numProcessors, int numCores)
    {
      NumComputers = numComputers;
      NumProcessors = numProcessors;
      NumCores = numCores;

      // One counter is kept per core of a single processor, not per core in the whole system.
      // Derived classes that index by global core need a larger array.
      OperationCounts = new double[numCores];
      ExchangePairs = new List<DataExchangePair>();
      ColorTheme = new Dictionary<string, ColorThemeElement>();
    }

    /// <summary>
    /// Создает дубликат (клон) данной задачи 
    /// с указанием количественных параметров многопроцессорной системы, Применяется для сравнительного анализа вариантов
    /// параллельного выполнения 
    /// </summary>
    public abstract Task MakeClone(int newNumComputers, int newNumProcessors, int newNumCores);
    
    /// <summary>
    /// Открытие модального диалога задания свойств задачи 
    /// с целью их установки в нужное положение перед запуском решения
    /// </summary>
    public abstract DialogResult SetTaskProperties();

    /// <summary>
    /// Задание (или генерация) исходных данных данной задачи
    /// и разбиение их на участки, ассоциированные с процессорами
    /// </summary>
    public abstract void GenerateInitData();

    /// <summary>
    /// Имитация выполнения очередного «шага» параллельного вычислительного процесса
    /// для решения рассматриваемой задачи
    /// </summary>
    public abstract void MakeStep(Topology topology);

    /// <summary>
    /// Метод оценки ожидаемого последовательного времени выполнения задачи на одном ядре.
    /// Фиксируется время, которое теоретически было бы затрачено на вычисления при последовательном выполнении всех операций.
    /// Это время пропорционально трудоемкости последовательного алгоритма решения задачи.
    /// Вычислительное время полагается обратно пропорциональным производительности
    /// процессорного элемента и пропорциональным количеству операций в алгоритме
    /// </summary>
    public abstract double GetSequentialTime(double corePower);

    /// <summary>
    /// Отображение текущего состояния обрабатываемых данных.
    /// </summary>
    public abstract void DrawDataState(Graphics g, Rectangle rect, PlotBuilder plotBuilder, int selectedCore);

    /// <summary>
    /// Отображение данных ассоциированных с конкретным ядром
    /// </summary>
    public abstract void DrawCoreData(Graphics g, Rectangle rect, int core, int selectedCore);

    /// <summary>
    /// Картинки итераций, выполненных на заданном ядре.
    /// </summary>
    public abstract List<Bitmap> GetIterationPictures(int core);

    public virtual DialogResult SetVisualizationProperties()
    {
      var dialogResult = DialogResult.None;
      FormVisualizationProperties formVisualizationProperties = 
        new FormVisualizationProperties(IsUsing2DVisualization, IsUsing3DVisualization);
      formVisualizationProperties.DataVisualizationType = DataVisualizationType;
      formVisualizationProperties.ColorTheme = ColorTheme;
      // Settings are copied back only on OK, so Cancel leaves the task unchanged. The ColorTheme
      // dictionary is shared by reference, so the form could edit it directly.
      if (formVisualizationProperties.ShowDialog() == DialogResult.OK)
      {
        DataVisualizationType = formVisualizationProperties.DataVisualizationType;
        ColorTheme = formVisualizationProperties.ColorTheme;
      }
      dialogResult = formVisualizationProperties.DialogResult;
      // The result is read before disposal, because DialogResult cannot be read safely afterwards.
      formVisualizationProperties.Dispose();
      return dialogResult;
    }

    /// <summary>
    /// Запуск последовательного выполнения задачи.
    /// </summary>
    public virtual void Start()
    {
      IsCompleted = false;
      // Iterations are counted from 1, and the accumulated times restart from zero.
      Iteration = 1;
      TimeCalculations = 0;
      TimeDataExchange = 0;
    }

    /// <summary>
    /// Метод расчета вычислительного времени на одном «шаге» вычислительного процесса
    /// как наиболее медленного по среди всех "шагов" вычислительного процесса для 
    /// "процессорных ядер" на данном этапе
    /// </summary>
    public void CalculateStepTimeCalculations(Topology topology)
    {
      // The step time is the slowest core, not the sum. With no cores, Double.MinValue would be
      // added to the total.
      double maxTime = Double.MinValue;
      for (int i = 0; i < topology.NumCores; i++)
      {
        //формула для расчета затраченного времени в микро секундах
        maxTime = Math.Max(maxTime, (OperationCounts[i] * 1e-3) / topology.GetCore(i).Power);
      }
      TimeCalculations += maxTime;
    }

    /// <summary>
    /// Метод расчета времени на обмены данными (пакетами с данными)
    /// на одном «шаге» вычислительного процесса.
    /// Для каждой пары (i-ый вычислительный узел, j-ый вычислительный узел)
    /// суммируются все обмены между i-ым и j-ым вычислительными узлами,
    /// время шага определяется как максимум по всем таким парам.
    /// </summary>
    public void CalculateStepTimeDataExchange(Topology topology)
    {
      // Exchanges are aggregated per ordered pair of computers. Exchanges between cores on the
      // same computer are counted but ignored below, because they cost nothing.
      int[,] messages = new int[topology.NumComputers, topology.NumComputers];
      int[,] exchangesCounts = new int[topology.NumComputers, topology.NumComputers];
      double maxTime = Double.MinValue;

      for (int p = 0; p < ExchangePairs.Count; p++)
      {
        messages[
          topology.GetComputerByCore(ExchangePairs[p].From),
          topology.GetComputerByCore(ExchangePairs[p].To)
        ] += ExchangePairs[p].DataCount;
        exchangesCounts[
          topology.GetComputerByCore(ExchangePairs[p].From),
          topology.GetComputerByCore(ExchangePairs[p].To)
        ]++;
      }

      for (int i = 0; i < topology.NumComputers; i++)
        for (int j = 0; j < topology.NumComputers; j++)
        {
          if (i != j && messages[i, j] != 0)
          {
            //трудоемкость отправки W = alpha + s*betta
            double alpha = Math.Max(topology[i].NetworkLatency, topology[j].NetworkLatency);
            // Bandwidth is converted from megabits to a rate per microsecond: 100 gives about
            // 104.86. Strictly it is megabits per microsecond units times 1e6, with no /8 as in
            // GetSendingTime. The slower end of a pair limits the link, and the larger latency
            // applies.
            double betta = Math.Min(topology[i].NetworkBandwidth, topology[j].NetworkBandwidth) * 1024 * 1024 / 1000000.0;
            switch (topology.ExchangeType)
            {
              case DataExchangeType.Messages:
                // Example: 3 messages totalling 100 items of 8 bytes, with alpha 10 and betta
                // 104.86, gives 30 + 800/104.86 ≈ 37.6.
                double messageTime = alpha * exchangesCounts[i, j] + messages[i, j] * UnitDataSize / betta;
                maxTime = Math.Max(maxTime, messageTime);
                break;
              case DataExchangeType.Packages:
                // Payload per package is full size minus header (490 by default). A Floor + 1
                // always adds a package, so an exact multiple such as 490 bytes counts as 2.
                double packageCount = Math.Floor(messages[i, j] * UnitDataSize /
                    (topology.PackageFullSize - topology.PackageHeaderSize)) + 1;
                // Latency is charged once for every package per exchange, and each package carries
                // its full size including the header.
                double packageTime = packageCount * (
                  alpha * exchangesCounts[i, j] +
                  (topology.PackageFullSize) / betta);
                maxTime = Math.Max(maxTime, packageTime);
                break;
            }
          }
        }

      // If there were no cross-computer exchanges, maxTime stays at MinValue and is reset to 0
      // here.
      if (maxTime < 0) maxTime = 0;
      TimeDataExchange += maxTime;
    }

    public virtual bool IsNeedDetailedVisualization(int coreLength)
    {
      // The threshold is 20 pixels of core length; it switches package icons between 30×15 and
      // 20×10.
      return coreLength >= 20;
    }

    /// <summary>
    /// Создает битовую картинку с графическим представления пакета с данными.
    /// Данная конкретная реализация создает битовую картинку «Крестик».
    /// </summary>
    public virtual Bitmap GetPackageImage(DataExchangePair exchangePair, int coreLength)
    {
      Bitmap bitmap = null;
      Graphics graphics = null;
      int width = 0;
      int height = 0;

      if (IsNeedDetailedVisualization(coreLength))
      {
        width = 30; height = 15;
      }
      else
      {
        width = 20; height = 10;
      }
      bitmap = new Bitmap(width, height);
      graphics = Graphics.FromImage(bitmap);

      graphics.FillRectangle(Brushes.Yellow, 0, 0, width, height);
      // The width - 1 / height - 1 bounds keep the 1-pixel outline inside the bitmap.
      graphics.DrawRectangle(Pens.Black, 0, 0, width - 1, height - 1);
      graphics.DrawLine(Pens.Black, 0, 0, width - 1, height - 1);
      graphics.DrawLine(Pens.Black, 0, height - 1, width - 1, 0);
      
      // The Graphics is released, but ownership of the returned bitmap passes to the caller, who
      // must dispose it.
      graphics.Dispose();

      return bitmap;
    }

    /// <summary>
    /// Создает битовую картинку с графическим представления трёх пакетов с данными наложенных друг на друга и слегка смещенных 
    /// (создает зрительную иллюзию большого количества пакетов). 
    /// Данная конкретная реализация создает битовую картинку «Тройной крестик».
    /// </summary>
    public virtual Bitmap GetMultiPackageImage(int coreLength)
    {
      Bitmap bitmap = null;
      Graphics graphics = null;
      int width = 0;
      int height = 0;
      if (IsNeedDetailedVisualization(coreLength))
      {
        width = 30; height = 15;
      }
      else
      {
        width = 20; height = 10;
      }
      // The extra 10 pixels give room for three copies offset by 5 pixels, drawn back to front so
      // the front copy, with the cross, ends up on top.
      bitmap = new Bitmap(width + 10, height + 10);
      graphics = Graphics.FromImage(bitmap);

      graphics.FillRectangle(Brushes.Yellow, 10, 0, width, height);
      graphics.DrawRectangle(Pens.Black, 10, 0, width - 1, height - 1);

      graphics.FillRectangle(Brushes.Yellow, 5, 5, width, height);
      graphics.DrawRectangle(Pens.Black, 5, 5, width - 1, height - 1);

      graphics.FillRectangle(Brushes.Yellow, 0, 10, width, height);
      graphics.DrawRectangle(Pens.Black, 0, 10, width - 1, height - 1);
      // The cross is drawn only on the front copy at (0,10); its far corner is (width-1,
      // height+9).
      graphics.DrawLine(Pens.Black, 0, 10, width - 1, height + 9);
      graphics.DrawLine(Pens.Black, 0, height + 9, width - 1, 10);
      
      graphics.Dispose();

      return bitmap;
    }

    /// <summary>
    /// Значения, которые нужно обнулять после десериализации
    /// </summary>
    public virtual void RestoreAfterDeserialization()
    {
      needDataExchange = null;
      needVisualRefresh = null;
    }
  }

  /// <summary>
  /// Класс свойств вычислительного узла (компьютера)
  /// </summary>
  [Serializable]
  public class ComputerFeatures
  {
    /// <summary>
    /// Список свойств процессоров
    /// </summary>
    private List<ProcessorFeatures> processors;

    /// <summary>
    /// Индексатор процессоров
    /// </summary>
    public ProcessorFeatures this[int processor]
    {
      get { return processors[processor]; }
      set { processors[processor] = value; }
    }

    /// <summary>
    /// Количество процессоров
    /// </summary>
    public int NumProcessors
    {
      get { return processors.Count; }
      // Assigning a value replaces every processor with defaults and does not resize in place.
      set
      {
        processors.Clear();
        for (int i = 0; i < value; i++)
          processors.Add(new ProcessorFeatures());
      }
    }

    /// <summary>
    /// Количество ядер
    /// </summary>
    public int NumCores
    {
      get
      {
        int numCores = 0;
        for (int p = 0; p < NumProcessors; p++)
          numCores += processors[p].NumCores;
        return numCores;
      }
    }

    /// <summary>
    /// Латентность в вычислительной сети, в мкс.
    /// </summary>
    private double networkLatency = 10;
    public double NetworkLatency
    {
      get { return networkLatency; }
      set { networkLatency = value; }
    }
    /// <summary>
    /// Пропускная способность сети между вычислительными узлами в Мегабитах
    /// </summary>
    private double networkBandwidth = 100;
    public double NetworkBandwidth
    {
      get { return networkBandwidth; }
      set { networkBandwidth = value; }
    }

    /// <summary>
    /// Конструктор класса. Создает список процессоров
    /// с одним единственным процессором.
    /// </summary>
    public ComputerFeatures()
    {
      processors = new List<ProcessorFeatures>();
      processors.Add(new ProcessorFeatures());
    }

    /// <summary>
    /// Метод добавления на компьютер процессора.
    /// Вносит в список параметры добавленного процессора.
    /// </summary>
    /// <param name="processorFeatures">Свойства добавляемого процессора в формате ProcessorFeatures.</param>
    public void AddProcessor(ProcessorFeatures processorFeatures)
    {
      processors.Add(processorFeatures);
    }

    /// <summary>
    /// Метод, позволяющий удалить процессор с компьютера.
    /// В процессе работы метода удаляется соответствующий список свойств процессора.
    /// </summary>
    /// <param name="processor">Идентификатор удаляемого процессора.</param>
    public void RemoveProcessor(int processor)
    {
      // Removal is by value, so with value-equal entries an earlier match could be removed
      // instead; the index must be in range.
      processors.Remove(processors[processor]);
    }

    /// <summary>
    /// Метод, позволяющий удалить все процессоры компьютера.
    /// Метод очищает список процессоров.
    /// </summary>
    public void RemoveAllProcessors()
    {
      processors.Clear();
    }
  }

  [Serializable]
  public abstract class Topology
  {
    private List<ComputerFeatures> computers;
    public ComputerFeatures this[int computer]
    {
      get { return computers[computer]; }
      set { computers[computer] = value; }
    }
    
    /// <summary>
    /// Название топологии вычислительной сети многопроцессорной вычислительной системы
    /// </summary>
    public abstract string TopologyName { get; }

    /// <summary>
    /// Краткое описание топологии вычислительной сети
    /// </summary>
    public abstract string TopologyDescription { get; }

    /// <summary>
    /// Вычислительная сеть любое количество вычислительных узлов
    /// </summary>
    public abstract bool IsArbitraryNumComputers { get; }
    /// <summary>
    /// Количество вычислительных узлов, по умолчанию
    /// </summary>
    public abstract int DefaultNumComputers { get; }
    /// <summary>
    /// Минимальное количество вычислительных узлов
    /// </summary>
    public abstract int MinNumComputers { get; }
    /// <summary>
    /// Максимальное количество вычислительных узлов
    /// </summary>
    public abstract int MaxNumComputers { get; }

    /// <summary>
    /// Картинка с изображением топологии
    /// </summary>
    public abstract Bitmap TopologyPicture { get; }
    /// <summary>
    /// Таблица пиктограмм кнопок с указанием количества вычислительных узлов топологии (например: 32x1x2)
    /// <ul><li>
    /// 0 - обычная кнопка с указанием количества вычислительных узлов
    /// </li><li>
    /// 1 - нажатая кнопка с указанием количества вычислительных узлов
    /// </li></ul>
    /// </summary>
    public abstract Bitmap[] TopologyNumComputersButtons { get; }

    public int NumComputers
    {
      get { return computers.Count; }
      set
      {
        if (IsArbitraryNumComputers) //произвольная реализуемая топология
        {
          if (value < MinNumComputers) value = MinNumComputers;
          if (value > MaxNumComputers) value = MaxNumComputers;
        }
        else //при ограничении возможных вариантов количества вычислительных узлов
        {
          // For a non-standard request the largest standard value below it is chosen, scanning
          // from index 1 and assuming the list is sorted ascending. With {2, 5, 9, 16} a request
          // of 7 gives 5, and a request of 1 gives 2. An empty list would throw here.
          if (!StandardNumComputers.Contains(value)) //если запрошено нестандартное количество вычислительных узлов
          {                                          //выбрать наибольший из вариантов, меньших запрошенного
            int val = StandardNumComputers[0];       //по умолчанию - минимальный из всех возможных
            for (int i = 1; i < StandardNumComputers.Count; i++)
              if (StandardNumComputers[i] < value) val = StandardNumComputers[i];
            value = val;
          }
        }
        // Every computer is recreated with defaults (one processor, default network), so
        // per-computer settings are lost. SetNumComputers saves and reapplies them.
        computers.Clear();
        for (int i = 0; i < value; i++)
          computers.Add(new ComputerFeatures());
        // Locations are cleared and must be recomputed by CalculateLocations before
        // GetComputerLocation is used again.
        ComputerLocations.Clear();
        // This keeps the selection inside the new core range; it may become -1 when there are no
        // cores.
        if (SelectedCore >= NumCores) SelectedCore = NumCores - 1;
      }
    }

    /// <summary>
    /// Общее количество процессоров
    /// </summary>
    public int NumProcessors
    {
      get
      {
        int numProcessors = 0;
        for (int i = 0; i < computers.Count; i++)
          numProcessors += computers[i].NumProcessors;
        return numProcessors;
      }
    }

    /// <summary>
    /// Общее количество ядер
    /// </summary>
    public int NumCores
    {
      get
      {
        int numCores = 0;
        for (int i = 0; i < computers.Count; i++)
          for (int j = 0; j < computers[i].NumProcessors; j++)
            numCores += computers[i][j].NumCores;
        return numCores;
      }
    }

    /// <summary>
    /// Выбранное ядро (-1 - ядро не выбрано)
    /// </summary>
    private int selectedCore;
    public int SelectedCore
    {
      get { return selectedCore; }
      set
      {
        // The value is clamped to the range -1 .. NumCores-1, with -1 meaning no selection. When
        // NumCores is 0, the second check wins and the result is -1.
        selectedCore = value;
        if (value < -1) selectedCore = -1;
        if (value >= NumCores) selectedCore = NumCores - 1;
      }
    }

    /// <summary>
    /// Имя режима обменов данными между вычислительными узлами
    /// </summary>
    public string ExchangeTypeName
    {
      get
      {
        switch (ExchangeType)
        {
          case DataExchangeType.Messages: return Resources.DataExchangeTypeMessages;
          case DataExchangeType.Packages: return Resources.DataExchangeTypePackages;
        }
        // The fallback for an unknown exchange type is the packages label.
        return Resources.DataExchangeTypePackages;
      }
    }
    /// <summary>
    /// Размер служебной составляющей пакета, в байтах
    /// </summary>
    private int packageHeaderSize = 10;
    public int PackageHeaderSize
    {
      get { return packageHeaderSize; }
      set { packageHeaderSize = value; }
    }
    /// <summary>
    /// Общий размер пакета, включая служебную составляющую и данные
    /// </summary>
    private int packageFullSize = 500;
    public int PackageFullSize
    {
      get { return packageFullSize; }
      set { packageFullSize = value; }
    }

    /// <summary>
    /// Стандартные возможные значения числа компьютеров
    /// </summary>
    public List<int> StandardNumComputers { get; set; }

    public Topology()
    {
      computers = new List<ComputerFeatures>();
      ComputerLocations = new List<Point>();
      StandardNumComputers = new List<int>();
    }

    /// <summary>
    /// Получить компьютер по индексу
    /// </summary>
    public ComputerFeatures GetComputer(int computer)
    {
      return computers[computer];
    }

    /// <summary>
    /// Получить ядро по индексу
    /// </summary>
    public CoreFeatures GetCore(int core)
    {
      // Cores are numbered globally in computer, processor, core order. An out-of-range index
      // returns null, and the scan always covers every core.
      CoreFeatures coreFeatures = null;
      int current = -1;
      for (int i = 0; i < computers.Count; i++)
        for (int j = 0; j < computers[i].NumProcessors; j++)
          for (int c = 0; c < computers[i][j].NumCores; c++)
          {
            current++;
            if (current == core)
              coreFeatures = computers[i][j][c];
          }
      return coreFeatures;
    }
    
    /// <summary>
    /// Получить компьютер, на котором находится конкретное ядро
    /// </summary>
    public int GetComputerByCore(int core)
    {
      // An out-of-range core index returns computer 0 rather than failing.
      int computer = 0, current = -1;
      for (int i = 0; i < computers.Count; i++)
        for (int j = 0; j < computers[i].NumProcessors; j++)
          for (int c = 0; c < computers[i][j].NumCores; c++)
          {
            current++;
            if (current == core)
              computer = i;
          }
      return computer;
    }

    /// <summary>
    /// Получить минимальный индекс ядра, которое находится на одном компьютере с данным
    /// </summary>
    public int GetMinCoreByComputer(int computer)
    {
      // The result is 0 both when the computer's first core is core 0 and when the computer has no
      // cores. This is O(NumCores²), because each GetComputerByCore call scans everything.
      int minCore = 0;
      for (int core = 0; core < NumCores; core++)
      {
        if (GetComputerByCore(core) == computer)
        {
          minCore = core;
          break;
        }
      }
      return minCore;
    }
    
    public virtual int GetNearestValidNumComputers(int numComputers)
    {
      return numComputers;
    }
    
    /// <summary>
    /// Метод, позволяющий установить количество компьютеров, задействованных в топологии. 
    /// Данный метод также заполняет свойства процессоров и ядер всеми компьютерами будующими 
    /// участниками в вычислениях. При этом лишние компьютеры удаляются или же добавляются.
    /// </summary>
    /// <param name="numComputers">Количество компьютеров.</param>
    /// <param name="numProcessors">Количество процессоров.</param>
    /// <param name="numCores">Количество ядер на одном процессоре.</param>
    public void SetNumComputers(int numComputers, int numProcessors, int numCores)
    {
      //сохраняем значения мощности процессорного ядра, а также латентности и пропускной способности сети
      //из первого вычислителя топологии вычислительной системы
      double power = computers[0][0][0].Power;
      double networkLatency = computers[0].NetworkLatency;
      double networkBandwidth = computers[0].NetworkBandwidth;

      // The count actually set may differ from numComputers after clamping, so the loops below use
      // NumComputers.
      NumComputers = numComputers; //NumComputers - допускает только разрешенные варианты количества компьютеров

      for (int c = 0; c < NumComputers; c++)
      {
        // Setting NumProcessors also recreates the processors, so core counts must be applied
        // after it.
        computers[c].NumProcessors = numProcessors;
        for (int p = 0; p < computers[c].NumProcessors; p++)
          computers[c][p].NumCores = numCores;
      }

      for (int c = 0; c < NumComputers; c++)
        for (int p = 0; p < computers[c].NumProcessors; p++)
          for (int core = 0; core < computers[c][p].NumCores; core++)
            computers[c][p][core].Power = power;

      //установка свойств сети первого компьютера всем вычислителям топологии вычислительной системы
      for (int c = 0; c < NumComputers; c++)
      {
        computers[c].NetworkLatency = networkLatency;
        //устанавливаем пропускную способность сети вычислительного устройства
        computers[c].NetworkBandwidth = networkBandwidth;
      }
    }

    /// <summary>
    /// Метод получения очередности вычислителей при распределении вычислительной нагрузки по принципу: Ферма
    /// </summary>
    public virtual int[] GetFarmSequence()
    {
      int[] cores = new int[NumCores];
      for (int i = 0; i < NumCores; i++)
        cores[i] = i;
      return cores;
    }
    
    /// <summary>
    /// Получение массива индексов первого ядра каждого вычислительного узла системы
    /// </summary>
    public int[] GetSingleCoreTable()
    {
      int[] cores = new int[NumComputers];
      for (int i = 0; i < NumComputers; i++)
        cores[i] = GetMinCoreByComputer(i);
      return cores;
    }
    
    /// <summary>
    /// Метод модели задержки при отправке и приеме данных
    /// между двумя процессорами в рамках топологии вычислительной сети
    /// с учетом заданных параметров: латентности и пропускной способности
    /// </summary>
    public double GetSendingTime(int dataCount, int exchangesCount)
    {
      double t = 0;
      switch (ExchangeType)
      {
        case DataExchangeType.Messages:
          // Only Messages mode is modelled here; in Packages mode the time is 0. Bandwidth in
          // megabits is turned into bytes per second (×1024²/8) and then into microseconds (×1e6),
          // using only computer 0's network values. For example, 1000 bytes at 100 Mbit/s with a
          // latency of 10 gives 10 + 76.3 ≈ 86.3.
          t =
            computers[0].NetworkLatency * exchangesCount +
            (double)(dataCount) /
            (computers[0].NetworkBandwidth * 1024 * 1024 / 8) * 1000000;
          break;
      }
      return t;
    }
    /// <summary>
    /// Метод модели задержки при отправке и приеме данных - моделирования одиночного обмена
    /// между двумя процессорами в рамках топологии вычислительной сети
    /// с учетом заданных параметров: латентности и пропускной способности
    /// </summary>
    public double GetSendingTime(int dataCount)
    {
      return GetSendingTime(dataCount, 1);
    }
    
    /// <summary>
    /// Позиции компьютеров
    /// </summary>
    protected List<Point> ComputerLocations;
    /// <summary>
    /// Получение позиции компьютера
    /// </summary>
    public Point GetComputerLocation(int computer)
    {
      return ComputerLocations[computer];
    }
    
    /// <summary>
    /// Максимальная ширина вычислительного узла в ядрах
    /// (по заданным параметрам процессоров и ядер)
    /// </summary>
    protected int GetMaxComputerWidthInCores()
    {
      // With no computers or processors, MinValue is returned and the caller receives a negative
      // width.
      int max = Int32.MinValue;
      for (int i = 0; i < NumComputers; i++)
        for (int j = 0; j < computers[i].NumProcessors; j++)
          max = Math.Max(max, computers[i][j].NumCores);
      return max;
    }

    /// <summary>
    /// Максимальная высота вычислительного узла в ядрах
    /// (по заданным параметрам процессоров и ядер)
    /// </summary>
    protected int GetMaxComputerHeightInCores()
    {
      int max = Int32.MinValue;
      for (int i = 0; i < NumComputers; i++)
        max = Math.Max(max, computers[i].NumProcessors);
      return max;
    }

    /// <summary>
    /// Отступ между компьютерами в ядрах
    /// </summary>
    public double GetMargin()
    {
      return 0.25;
    }

    /// <summary>
    /// Вычисление геометрических позиций вычислительных узлов на плоскости
    /// </summary>
    public abstract void CalculateLocations(Rectangle rect);

    /// <summary>
    /// Определение минимального размера ядра
    /// </summary>
    public abstract int GetCoreLength(Rectangle rect);

    public abstract bool AreComputersLinked(int computer1, int computer2);

    private DataExchangeType exchangeType;
    public DataExchangeType ExchangeType
    {
      set { exchangeType = value; }
      get { return exchangeType; }
    }
  }

  [Serializable]
  public class StarTopology: Topology
  {
    public override string TopologyName
    {
      get { return Resources.StarTopologyName; }
    }
    public override string TopologyDescription
    {
      get { return Resources.StarTopologyDescription; }
    }
    public override bool IsArbitraryNumComputers
    {
      get { return true; }
    }
    public override int DefaultNumComputers
    {
      get { return 5; }
    }
    public override int MinNumComputers
    {
      get { return 3; }
    }
    public override int MaxNumComputers
    {
      get { return 26; }
    }
    public override Bitmap TopologyPicture
    {
      get { return Resources.StarTopologyImage; }
    }
    public override Bitmap[] TopologyNumComputersButtons
    {
      get
      {
        Bitmap[] bitmaps = new Bitmap[8];
        bitmaps[0] = Resources.StarTopologyButton1Image;
        bitmaps[1] = Resources.StarTopologyButton1SelectedImage;
        bitmaps[2] = Resources.StarTopologyButton2Image;
        bitmaps[3] = Resources.StarTopologyButton2SelectedImage;
        bitmaps[4] = Resources.StarTopologyButton3Image;
        bitmaps[5] = Resources.StarTopologyButton3SelectedImage;
        bitmaps[6] = Resources.StarTopologyButton4Image;
        bitmaps[7] = Resources.StarTopologyButton4SelectedImage;
        return bitmaps;
      }
    }
    

    public StarTopology()
    {
      // These values apply only when IsArbitraryNumComputers is false; this topology returns true,
      // so the NumComputers setter clamps to 3..26 instead.
      StandardNumComputers.Add(2);
      StandardNumComputers.Add(5);
      StandardNumComputers.Add(9);
      StandardNumComputers.Add(16);
      // This must follow the additions above, because the NumComputers setter may read
      // StandardNumComputers.
      NumComputers = DefaultNumComputers;
    }

    public override bool AreComputersLinked(int computer1, int computer2)
    {
      // In a star every link passes through computer 0, so two satellites are never directly
      // linked, and a computer is not linked to itself.
      if (computer1 == computer2) return false;
      return computer1 == 0 || computer2 == 0;
    }

    public override void CalculateLocations(Rectangle rect)
    {
      // The hub (computer 0) is placed at the centre of the rectangle, measured from its own
      // origin rather than from rect.X and rect.Y.
      Point rectangleCenter = new Point(rect.Width / 2, rect.Height / 2);
      int minLength = rect.Width < rect.Height ? rect.Width : rect.Height;
      // The radius leaves a margin of four core lengths from the shorter side of the rectangle.
      int radius = minLength / 2 - GetCoreLength(rect) * 4;
      // The radius is never allowed below 1.25 widest-computer widths, so satellites do not
      // overlap the hub even when this pushes them past the rectangle edge.
      if (radius <= GetCoreLength(rect) * GetMaxComputerWidthInCores() * 1.25)
        radius = (int)(GetCoreLength(rect) * GetMaxComputerWidthInCores() * 1.25);
      ComputerLocations.Clear();
      ComputerLocations.Add(rectangleCenter);
      for (int i = 1; i < NumComputers; i++)
      {
        // Satellites are spread evenly on a circle around the hub; with 5 computers the four
        // satellites sit at angles 0, 90, 180 and 270 degrees. The divisor NumComputers - 1 is
        // zero when only one computer exists, so this relies on the loop not running in that case.
        int x = rectangleCenter.X + (int)(radius * Math.Cos(2 * Math.PI * (i - 1) / (NumComputers - 1)));
        int y = rectangleCenter.Y + (int)(radius * Math.Sin(2 * Math.PI * (i - 1) / (NumComputers - 1)));
        ComputerLocations.Add(new Point(x, y));
      }
    }

    public override int GetCoreLength(Rectangle rect)
    {
      double width = 0;
      double height = 0;
      // Floor of an integer is the integer itself, so this is NumComputers / 2 in floating point;
      // for 5 computers it gives 2.5.
      double halfNumComputers = Math.Floor((double)NumComputers) / 2;
      // The width is counted in core units; for 5 computers with 2 cores per processor: (2 + 0.5)
      // * 3.5 + 3.5 * 2 = 15.75 units.
      width = (GetMaxComputerWidthInCores() + GetMargin() * 2) * (halfNumComputers + 1) + (halfNumComputers + 1) * 2;
      // For 5 computers with 1 processor each: (1 + 1.5) * 2.5 + 3.5 * 2 = 13.25 units.
      height = (GetMaxComputerHeightInCores() + GetMargin() * 6) * halfNumComputers + (halfNumComputers + 1) * 2;

      // The core length is the pixel size that fits both dimensions, truncated to an integer; it
      // can be 0 for a small rectangle.
      return Math.Min(
        (int)(rect.Width / width),
        (int)(rect.Height / height));
    }
  }
}
