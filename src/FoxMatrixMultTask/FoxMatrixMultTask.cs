using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ParaLab.Properties;
using PlotComponents;

namespace ParaLab
{
  /// <summary>
  /// Класс, описывающий решение задачи умножения матриц Фокса
  /// </summary>
  [Serializable]
  public class FoxMatrixMultTask : MatrixMultTask
  {
    /// <summary>
    /// Сторона сетки
    /// </summary>
    private int Side;

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="numComputers">Количество компьютеров</param>
    /// <param name="numProcessors">Количество процессоров в компьютере</param>
    /// <param name="numCores">Количество ядер в процессоре</param>
    public FoxMatrixMultTask(int numComputers, int numProcessors, int numCores) :
      base(numComputers, numProcessors, numCores)
    {
      // Side is fixed when the object is constructed, so MaxIterations and all block indexing
      // follow this grid size.
      Side = MeshTopology.GetSide(numComputers, numCores);
    }

    /// <summary>
    /// Полное имя алгоритма
    /// </summary>
    public override string MethodName
    {
      get { return Resources.MethodName; }
    }

    /// <summary>
    /// Поддерживаемые топологии в порядке предпочтения
    /// </summary>
    public override string[] Topologies
    {
      get { return new string[] { "MeshTopology" }; }
    }

    /// <summary>
    /// Максимальное число шагов
    /// </summary>
    public override int MaxIterations
    {
      get { return Side; }
    }

    /// <summary>
    /// Описание шага итерации
    /// </summary>
    public override string IterationDescription
    {
      get { return Resources.FoxMatrixMultDescription; }
    }

    /// <summary>
    /// Генерация данных. Метод должен быть перегружен
    /// во всех наследниках.
    /// </summary>
    public override void GenerateInitData()
    {
      // GenerateInitData only resets the step counter; the matrices themselves are never stored,
      // because the simulation only counts work and transfers.
      Iteration = 1;
    }

    /// <summary>
    /// Выполнение одического шага алгоритма
    /// </summary>
    public override void MakeStep(Topology topology)
    {
      // Block size in elements assumes DataCount is divisible by Side; with DataCount = 8 and Side
      // = 4 it gives 64 / 16 = 4, and any remainder is dropped by integer division.
      int blockSize = (DataCount * DataCount) / (Side * Side);
      // Each round is costed and shown separately, so the broadcast within a row takes Side - 1
      // exchange phases rather than one.
      for (int step = 0; step < Side - 1; ++step)
      {
        ExchangePairs.Clear();
        for (int i = 0; i < Side; ++i)
        {
          // Each grid row i holds its A block in the column (i + Iteration - 1) mod Side; with
          // Side = 4 and Iteration = 2, row 3 starts from column 0.
          int row = (i + Iteration - 1) % Side;
          // The broadcast spreads from the source column in both directions as a chain; after
          // `step` hops leftward, a pair is added only while column row - step still has a left
          // neighbour.
          if (row > step)
          {
            int from = MeshTopology.GetCoreByRowColumn(i, (row - step + Side) % Side,
              NumComputers, NumCores);
            int to = MeshTopology.GetCoreByRowColumn(i, (row - step - 1 + Side) % Side,
              NumComputers, NumCores);
            ExchangePairs.Add(new DataExchangePair(from, to, blockSize));
          }
          // The rightward chain stops at column Side - 1, so together the two chains reach every
          // column in Side - 1 rounds without wrapping around the row.
          if (row < Side - step - 1)
          {
            int from = MeshTopology.GetCoreByRowColumn(i, (row + step + Side) % Side,
              NumComputers, NumCores);
            int to = MeshTopology.GetCoreByRowColumn(i, (row + step + 1 + Side) % Side,
              NumComputers, NumCores);
            ExchangePairs.Add(new DataExchangePair(from, to, blockSize));
          }
        }
        CalculateStepTimeDataExchange(topology);

        if (IsNeedDataExchangeVisualization)
          RaiseDataExchange();
      }

      // число арифметических операций для текущего шага
      for (int i = 0; i < NumCores; ++i)
        OperationCounts[i] = (double)blockSize * DataCount / Side;

      CalculateStepTimeCalculations(topology);

      // The cyclic upward shift of B is needed only before a following iteration, so the final
      // step has no shift phase.
      if (Iteration < MaxIterations)
      {
        ExchangePairs.Clear();
        for (int j = 0; j < Side; ++j)
        {
          for (int i = 0; i < Side - 1; ++i)
          {
            // Each core takes B from the row below it; together with the pair added after this
            // loop, row 0 sends to the last row, closing the cycle.
            int from = MeshTopology.GetCoreByRowColumn(i + 1, j, NumComputers, NumCores);
            int to = MeshTopology.GetCoreByRowColumn(i, j, NumComputers, NumCores);
            ExchangePairs.Add(new DataExchangePair(from, to, blockSize));
          }
          // отправка данных от первого к последнему ядру столбца
          ExchangePairs.Add(new DataExchangePair(MeshTopology.GetCoreByRowColumn(0, j, NumComputers, NumCores),
            MeshTopology.GetCoreByRowColumn(Side - 1,j, NumComputers, NumCores), blockSize));
        }
        CalculateStepTimeDataExchange(topology);

        if (IsNeedDataExchangeVisualization)
          RaiseDataExchange();
      }

      // проверка окончания решения задачи
      IsCompleted = Iteration == MaxIterations;
      Iteration++;
    }

    #region Работа с иллюстрацией к алгоритму

    /// <summary>
    /// Получить изображение передаваемого пакета данных
    /// </summary>
    /// <param name="exchangePair">Пара отправитель, получатель</param>
    /// <param name="coreLength">Размер линейки ядер</param>
    /// <returns>Изображение пакета данных</returns>
    public override Bitmap GetPackageImage(DataExchangePair exchangePair, int coreLength)
    {
      // если отправка в свой блок, то не показываем ничего
      if (exchangePair.From == exchangePair.To)
      {
        // A one-pixel bitmap is returned instead of null so callers always receive an image.
        return new Bitmap(1, 1);
      }

      const int width = 40;
      const int height = 15;

      Bitmap image = new Bitmap(width, height);
      Graphics g = Graphics.FromImage(image);
      using (Brush fillBrush = new SolidBrush(Color.FromArgb(255, 255, 0)))
        g.FillRectangle(fillBrush, 0, 0, width, height);
      g.DrawRectangle(Pens.Black, 0, 0, width - 1, height - 1);
      g.DrawLine(Pens.Black, 0, 0, 8, 4);
      g.DrawLine(Pens.Black, width, 0, width - 8, 4);

      int i, j, u, v;
      GetStoredBlocksCoords(exchangePair.From, out i, out j, out u, out v);
      string text = "";
      if (MeshTopology.GetRowByCore(exchangePair.From, NumComputers, NumCores) ==
        MeshTopology.GetRowByCore(exchangePair.To, NumComputers, NumCores))
      {
        // For a row broadcast the label shows the A block that row owns at this iteration, not the
        // sender's own column.
        j = (i + Iteration - 1) % Side;
        text = "A" + i + j;
      }
      else
      {
        text = "B" + u + v;
      }
      using (Font font = new Font("Arial", 10))
        g.DrawString(text, font, Brushes.Black, 7, 0);
      
      g.Dispose();

      return image;
    }

    /// <summary>
    /// Отображение состояния данных
    /// </summary>
    /// <param name="g">Средство рисования</param>
    /// <param name="rect">Прямоугольник, в котором необходимо отобразить данные</param>
    /// <param name="plotBuilder">Средство отрисовки графиков</param>
    /// <param name="selectedCore">Выбранное ядро. Данные, соответствующие этому ядру, будут выделены</param>
    public override void DrawDataState(Graphics g, Rectangle rect,
      PlotBuilder plotBuilder, int selectedCore)
    {
      if (!IsNeedDataVisualization)
        return;

      // A negative selection falls back to core 0, so there is always a block to highlight.
      selectedCore = selectedCore < 0 ? 0 : selectedCore;

      int side = (int)(Math.Min(rect.Width, rect.Height) * 0.7);
      int x = rect.X + (rect.Width - side) / 2;
      // The grid is shifted up by 20 pixels to leave room for the formula line drawn at
      // rect.Height - 20.
      int y = rect.Y + (rect.Height - side) / 2 - 20;

      int size = Side; // число блоков
      float blockSide = (float)side / size;
      Pen pen = new Pen(ColorTheme["DarkColor"].Color);
      Brush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
      Brush darkBrush = new SolidBrush(ColorTheme["DarkColor"].Color);
      Brush selectionBrush = new SolidBrush(ColorTheme["SelectionColor"].Color);

      // отрисовка квадратов данных всех ядер
      for (int i = 0; i < size; ++i)
        for (int j = 0; j < size; ++j)
        {
          g.FillRectangle(lightBrush, x + blockSide * i, y + blockSide * j,
            blockSide, blockSide);
          g.DrawRectangle(pen, x + blockSide * i, y + blockSide * j,
            blockSide, blockSide);
        }

      // получаем ряд и столбец выбранного ядра
      int selRow = MeshTopology.GetRowByCore(selectedCore, NumComputers, NumCores);
      int selColumn = MeshTopology.GetColumnByCore(selectedCore, NumComputers, NumCores);
      // отображаем, только если ядра существуют, т.е. не равны -1
      if (selRow != -1 && selColumn != -1)
      {
        // выделение блока данных выбранного ядра
        g.FillRectangle(darkBrush, x + blockSide * selColumn, y + blockSide * selRow,
          blockSide, blockSide);

        // отображение этапа вычислений, по центру
        Font font = new Font("Arial", 9);
        string stage = "C" + selRow + selColumn + "=";
        string[] strings = new string[Side];
        strings[0] = "A" + selRow + "0*B0" + selColumn;
        for (int i = 1; i < Side; ++i)
          strings[i] = "+A" + selRow + i + "*B" + i + selColumn;
        
        // суммарная ширина строки для этапа вычислений
        SizeF size1 = g.MeasureString(stage, font);
        int fullWidth = (int)size1.Width;
        for (int i = 0; i < Side; ++i) // добавляем ширину всех строк
          fullWidth += (int)g.MeasureString(strings[i], font).Width;
        // The text is centred using rect.Width without adding rect.X, so it is centred only when
        // rect starts at x = 0.
        int xStart = (rect.Width - fullWidth) / 2;

        int[] partsWidth = new int[Side]; // ширина всех строк
        int textTop = rect.Height - 20;
        // partsWidth[i] is the left x of term i, which is xStart plus the widths of the "C..="
        // prefix and of all earlier terms.
        partsWidth[0] = xStart + (int)g.MeasureString(stage, font).Width; // длина с учетом первой строки
        for (int i = 1; i < Side; ++i)
          partsWidth[i] = partsWidth[i - 1] + (int)g.MeasureString(strings[i - 1], font).Width;
        
        int start = selRow;
        // `end` counts the terms already accumulated starting from this row's first A block;
        // indices are reduced mod Side because the sum begins at column selRow and wraps around.
        int end = start + Iteration - 1;
        g.DrawString(stage, font, Brushes.Black, xStart, textTop);
        // все подходящие блоки уже участвовали в расчетах, их рисуем подсвеченными
        for (int i = start; i <= end; ++i)
          g.DrawString(strings[i % Side], font, darkBrush, partsWidth[i % Side], textTop);
        // выделяем текущий рассчитываемый блок данных
        if (Iteration <= MaxIterations)
          g.DrawString(strings[end % Side], font, selectionBrush, partsWidth[end % Side], textTop);
        // рисуем оставшиеся обычным цветом
        for (int i = end + 1; i < start + Side; ++i)
          g.DrawString(strings[i % Side], font, Brushes.Black, partsWidth[i % Side], textTop);
        font.Dispose();
      }
      pen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose(); selectionBrush.Dispose();
    }
    #endregion // Работа с иллюстрацией к алгоритму

    /// <summary>
    /// Вычисляем координаты хранимых блоков
    /// </summary>
    /// <param name="i">Координата первого блока - I (без учета шага итерации)</param>
    /// <param name="j">Координата первого блока - J (без учета шага итераци)</param>
    /// <param name="u">Координата второго блока - I (с учетом шага итерации)</param>
    /// <param name="v">Координата второго блока - J (без учета шага итерации)</param>
    private void GetStoredBlocksCoords(int coreNum, out int i, out int j, out int u, out int v)
    {
      i = MeshTopology.GetRowByCore(coreNum, NumComputers, NumCores);
      j = MeshTopology.GetColumnByCore(coreNum, NumComputers, NumCores);
      v = MeshTopology.GetColumnByCore(coreNum, NumComputers, NumCores);
      // After completion Iteration has gone one past MaxIterations, so the offset is reduced by
      // one to keep showing the B block of the last step.
      u = Iteration > MaxIterations ? // сдвиг столбца с учетом индекса итерации
        (MeshTopology.GetRowByCore(coreNum, NumComputers, NumCores) + Iteration - 2) % Side :
        (MeshTopology.GetRowByCore(coreNum, NumComputers, NumCores) + Iteration - 1) % Side;
    }

    /// <summary>
    /// Отображение состояния данных конкретного ядра. Вызывается из <see cref="TaskOperationsRuntimeInfoControl"/>
    /// Переопределяется в конкретных задачах для реализации автомата состояния данных
    /// </summary>
    /// <param name="g">Средство рисования</param>
    /// <param name="rect">Прямоугольник, в котором необходимо отобразить данные</param>
    /// <param name="core">Номер ядра</param>
    /// <param name="selectedCore">Ядро, данные в котором, выделены</param>
    public override void DrawCoreData(Graphics g, Rectangle rect,
      int core, int selectedCore)
    {
      if (!IsNeedDataVisualization)
        return;

      // A core that is not placed on the mesh has no blocks to draw.
      if (MeshTopology.GetColumnByCore(core, NumComputers, NumCores) == -1 ||
        MeshTopology.GetRowByCore(core, NumComputers, NumCores) == -1)
        return;

      int side = Math.Min(rect.Width, rect.Height);
      int size = Side; // число блоков
      float blockSide = (float)side / size;
      Pen pen = new Pen(ColorTheme["DarkColor"].Color);
      Brush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
      Brush darkBrush = new SolidBrush(ColorTheme["DarkColor"].Color);
      Brush selectionBrush = new SolidBrush(ColorTheme["SelectionColor"].Color);

      // отрисовка квадратов данных всех ядер
      for (int i = 0; i < size; ++i)
        for (int j = 0; j < size; ++j)
        {
          g.FillRectangle(lightBrush, rect.X + blockSide * i, rect.Y + blockSide * j,
            blockSide, blockSide);
          g.DrawRectangle(pen, rect.X + blockSide * i, rect.Y + blockSide * j,
            blockSide, blockSide);
        }

      // выделение блока данных текущего ядра
      int i1, j1, i2, j2;
      GetStoredBlocksCoords(core, out i1, out j1, out i2, out j2);
      g.FillRectangle(darkBrush, rect.X + blockSide * j1, rect.Y + blockSide * i1,
        blockSide, blockSide);
      // если блоки равны, то добавим толщину с учетом увеличения блока
      // за счет толщины пера
      if (i1 == i2 && j1 == j2)
      {
        g.FillRectangle(selectionBrush, rect.X + blockSide * j2 + 3, rect.Y + blockSide * i2 + 3,
          blockSide, blockSide);
      }
      else
      {
        g.FillRectangle(selectionBrush, rect.X + blockSide * j2, rect.Y + blockSide * i2,
          blockSide, blockSide);
      }
      pen.Dispose(); lightBrush.Dispose(); darkBrush.Dispose(); selectionBrush.Dispose();
    }

    /// <summary>
    /// Получить списрк кадров для отображения иллюстрации к алгоритму для конкретного ядра
    /// </summary>
    /// <param name="core">Ядро</param>
    /// <returns>Список картинок</returns>
    public override List<Bitmap> GetIterationPictures(int core)
    {
      List<Bitmap> pictures = new List<Bitmap>();

      int i1 = MeshTopology.GetRowByCore(core, NumComputers, NumCores);
      int j1 = MeshTopology.GetColumnByCore(core, NumComputers, NumCores);

      if (i1 == -1 || j1 == -1)
        return pictures;

      // Every matrix thumbnail is about 30 pixels wide; integer division shrinks the blocks, for
      // example Side = 4 gives blocks of 7 pixels.
      int blockSize = 30 / Side;
      Graphics g = null;
      Bitmap picture = null;
      Pen pen = new Pen(ColorTheme["DarkColor"].Color);
      Brush lightBrush = new SolidBrush(ColorTheme["LightColor"].Color);
      Brush darkBrush = new SolidBrush(ColorTheme["DarkColor"].Color);

      picture = new Bitmap(400, 50);
      g = Graphics.FromImage(picture);

      // матрица A
      for (int i = 0; i < Side; ++i)
        for (int j = 0; j < Side; ++j)
        {
          g.FillRectangle(lightBrush, 20 + blockSize * i, 10 + blockSize * j,
            blockSize, blockSize);
          g.DrawRectangle(pen, 20 + blockSize * i, 10 + blockSize * j,
            blockSize, blockSize);
        }
      g.FillRectangle(darkBrush, 20 + blockSize * j1, 10 + blockSize * i1,
        blockSize, blockSize);
      g.DrawString("+", new Font("Arial", 8), Brushes.Black, 62, 19);

      // матрица B
      for (int i = 0; i < Side; ++i)
        for (int j = 0; j < Side; ++j)
        {
          g.FillRectangle(lightBrush, 80 + blockSize * i, 10 + blockSize * j,
            blockSize, blockSize);
          g.DrawRectangle(pen, 80 + blockSize * i, 10 + blockSize * j,
            blockSize, blockSize);
        }
      // Iteration - 2 is used because this method is called after MakeStep has already incremented
      // Iteration, so it shows the blocks of the step that just finished.
      g.FillRectangle(darkBrush, 80 + (i1 + Iteration - 2) % Side * blockSize, 10 + blockSize * i1,
        blockSize, blockSize);
      g.DrawString("x", new Font("Arial", 8), Brushes.Black, 122, 19);

      // матрица B
      for (int i = 0; i < Side; ++i)
        for (int j = 0; j < Side; ++j)
        {
          g.FillRectangle(lightBrush, 140 + blockSize * i, 10 + blockSize * j,
            blockSize, blockSize);
          g.DrawRectangle(pen, 140 + blockSize * i, 10 + blockSize * j,
            blockSize, blockSize);
        }
      g.FillRectangle(darkBrush, 140 + j1 * blockSize, 10 + (i1 + Iteration - 2) % Side * blockSize,
        blockSize, blockSize);
      g.DrawString("=", new Font("Arial", 8), Brushes.Black, 182, 19);

      // матрица С
      for (int i = 0; i < Side; ++i)
        for (int j = 0; j < Side; ++j)
        {
          g.FillRectangle(lightBrush, 200 + blockSize * i, 10 + blockSize * j,
            blockSize, blockSize);
          g.DrawRectangle(pen, 200 + blockSize * i, 10 + blockSize * j,
            blockSize, blockSize);
        }
      g.FillRectangle(darkBrush, 200 + j1 * blockSize, 10 + i1 * blockSize,
        blockSize, blockSize);

      // отражение шага
      g.DrawString(Resources.Iteration + " " + (Iteration - 1), new Font("Arial", 8), Brushes.Black, 242, 19);

      pictures.Add(picture);
      g.Dispose();

      return pictures;
    }

    /// <summary>
    /// Восстановить поля-делегаты после десериализации
    /// </summary>
    public override void RestoreAfterDeserialization()
    {
      base.RestoreAfterDeserialization();
    }

    #region Оценка времени решения задачи

    /// <summary>
    /// Получить оценку времени выполнения вычислительной операции
    /// </summary>
    /// <param name="topology">Топология системы</param>
    /// <returns>Время вычислительной операции</returns>
    public override double GetParallelCalcTime(Topology topology)
    {
      // в общем, количество итераций равно стороне сетки
      double side = Math.Sqrt(topology.NumCores);
      // This models Side iterations, each multiplying blocks of N²/p elements at 2N/Side
      // operations per element; the 0.001 scaling and core 0's Power set the time unit.
      return side * (DataCount * DataCount / topology.NumCores) *
           (2 * DataCount / side) * 0.001 / topology.GetCore(0).Power;
    }

    /// <summary>
    /// Получить оценку времени выполнения информационной операции
    /// </summary>
    /// <returns>Время информационной операции</returns>
    public override double GetParallelExchangeTime(Topology topology)
    {
      // пропускная способность
      double speed = topology[0].NetworkBandwidth * 1024 * 1024 / 1000000;

      // считаем сумму. сначала для внутреннего цикла, затем для внешнего
      double side = Math.Sqrt(topology.NumCores);
      // Each iteration broadcasts with a log2(Side) tree over Side iterations, and there are Side
      // - 1 shifts; each transfer costs latency plus block bytes divided by speed. For example,
      // Side = 4 gives 4*2 + 3 = 11 transfers.
      return (side * Math.Log(side, 2) + (side - 1)) *
        (topology[0].NetworkLatency + UnitDataSize *
        (DataCount * DataCount / topology.NumCores) / speed);
    }
    #endregion // Оценка времени решения задачи
  }
}
