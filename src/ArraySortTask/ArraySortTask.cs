using System;
using System.Drawing;
using System.Windows.Forms;
using PlotComponents;

namespace ParaLab
{
	/// <summary>
	/// Класс нового задания
	/// </summary>
	/// <remarks>Класс должен быть отмечен атрибутом Serializable</remarks>
	/// <remarks>Класс должен быть унаследован от класса Task</remarks>
	/// <remarks>Класс должен реализовывать абстрактные методы и свойства класса Task</remarks>
	[Serializable]
	public abstract class ArraySortTask : Task
	{
		/// <summary>
		/// Сортируемый массив
		/// </summary>
		protected int[] data;

		/// <summary>
		/// Исходные данные (неотсортированный массив)
		/// </summary>
		protected int[] origData;

		/// <summary>
		/// Максимальный элемент массива
		/// </summary>
		protected int MaxDataItem { get { return maxDataItem; } }
		/// <summary>
		/// This is the exclusive upper bound for generated values and the full scale for bar
		/// heights and colours. It must be positive, because the drawing code divides by it.
		/// </summary>
		private int maxDataItem = 1000;

		/// <summary>
		/// Конструктор создания нового задания - вызывается при создании нового типа задания пользователем
		/// </summary>
		/// <param name="numComputers">Количество компьютеров на стенде, которое следует распределять между разрабатываемым заданием и прочими доступными заданиями</param>
		/// <param name="numProcessors">Количество процессоров на одном компьютере стенда, которое следует распределять между разрабатываемым заданием и прочими доступными заданиями</param>
		/// <param name="numCores">Количество ядер процессора одного компьютера стенда, которое следует распределять между разрабатываемым заданием и прочими доступными заданиями</param>
		/// <remarks>При создании нового задания следует распределить компьютеры, процессоры и ядра между разрабатываемым заданием и
		/// прочими заданиями. Выделенные разрабатываемому заданию вычислительные ресурсы следует отразить указав соответствующий
		/// количество компьютеров (свойство Task.NumComputers в качестве аргумента numComputers), процессоров на одном компьютере,
		/// (свойство Task.NumProcessors в качестве аргумента numProcessors) и ядер на одном процессоре
		/// (свойство Task.NumCores в качестве аргумента numCores) при вызове конструктора базового класса Task
		/// из конструктора наследуемого класса.</remarks>
		public ArraySortTask(int numComputers, int numProcessors, int numCores) : base(numComputers, numProcessors, numCores)
		{
			// A new task starts at the smallest allowed size.
			DataCount = MinDataCount;

			// The keys "LightColor", "DarkColor" and "SelectionColor" are looked up by name in the
			// drawing code, so renaming a key here breaks those lookups.
			ColorTheme.Add("LightColor", new ColorThemeElement(Properties.Resources.LightColorName, Color.FromArgb(56, 168, 241)));
			ColorTheme.Add("DarkColor", new ColorThemeElement(Properties.Resources.DarkColorName, Color.FromArgb(0, 77, 115)));
			ColorTheme.Add("SelectionColor", new ColorThemeElement(Properties.Resources.SelectionColorName, Color.FromArgb(255, 170, 50)));
		}

		/// <summary>
		/// Имя задания
		/// </summary>
		/// <remarks>Уникально идентифицирует разрабатываемое задание в множестве всех доступных заданий в системе ParaLab</remarks>
		public override string TaskName
		{
			get { return Properties.Resources.TaskName; }
		}

		/// <summary>
		/// Порядок построения задания в меню
		/// </summary>
		public override double MenuOrder
		{
			get { return 4; }
		}

		/// <summary>
		/// Необходимость использования абсолютной схемы для визуализации состояний
		/// </summary>
		/// <remarks>Необходимо установить значение true, если состояния данных будут
		/// выглядеть как статические картинки 2D-графика</remarks>
		public override bool IsUsing2DVisualization
		{
			get { return true; }
		}

		/// <summary>
		/// Необходимость использования относительной схемы для визуализации операций
		/// </summary>
		/// <remarks>Необходимо установить значение true, если операции будут выглядеть как анимации</remarks>
		public override bool IsUsing3DVisualization
		{
			get { return false; }
		}

		/// <summary>
		/// Описательная строка состояния данных задания
		/// </summary>
		/// <remarks>Описательная строка состояния данных позволяет задавать размер данных для разрабатываемого задания,
		/// описание форматов входных и выходных данных и пр. Пример: N x N - размер задачи, где N - положительное целое</remarks>
		public override string DataStateDescription
		{
			get { return Properties.Resources.DataStateDescription; }
		}

		/// <summary>
		/// Таблица генерируемых сводных показателей по результатам выполненного вычислительного процесса
		/// </summary>
		/// <remarks>Разработчик должен использовать массив из SummaryElement
		/// для формирования таблице сводных показателей</remarks>
		public override SummaryElement[] Summary
		{
			get
			{
				// The summary has a single row, which holds the array size.
				SummaryElement[] summary = new SummaryElement[1];

				//Общая информация по решению задачи
				summary[0].Name = Properties.Resources.ArraySize;
				summary[0].Value = DataCount.ToString();

				return summary;
			}
		}

		/// <summary>
		/// Свойство показывает, является ли задание заданием обработки графа
		/// </summary>
		public override bool IsGraphProcessingTask
		{
			get { return false; }
		}

		/// <summary>
		/// Минимальный размер сортируемой последовательности.
		/// Свойство DataCount, используемое в контроллерах внутри системы ParaLab, будет гарантированно иметь значение, не меньшее, чем MinDataCount
		/// </summary>
		public override int MinDataCount
		{
			get { return 500; }
		}

		/// <summary>
		/// Максимальный размер сортируемой последовательности.
		/// Свойство DataCount, используемое в контроллерах внутри системы ParaLab, будет гарантированно иметь значение, не больше, чем MaxDataCount
		/// </summary>
		public override int MaxDataCount
		{
			// DataCount moves in steps of 500 between 500 and 10000, which gives 20 possible
			// sizes.
			get { return 10000; }
		}

		/// <summary>
		/// Шаг изменения для размера сортируемой последовательности.
		/// Границами масштабирования являются свойства MaxDataCount и MinDataCount
		/// </summary>
		public override int DataCountStep
		{
			get { return 500; }
		}

		/// <summary>
		/// Максимальное смещение границ подотрезка сортируемой последовательности
		/// </summary>
		public override int MaxWayOffset
		{
			get { return 0; }
		}

		/// <summary>
		/// Генерация корректных входных данных
		/// </summary>
		public override void GenerateInitData()
		{
			data = new int[DataCount];
			origData = new int[DataCount];

			// A new unseeded Random is used each time, so every regeneration gives a different
			// array.
			Random rand = new Random();
			for(int i = 0; i < DataCount; i++)
				origData[i] = data[i] = rand.Next(MaxDataItem);
		}

		/// <summary>
		/// Задание параметров генерации корректных входных данных
		/// </summary>
		/// <returns></returns>
		/// <remarks>Если размер данных является изменяемым, то вам следует отобразить соответствующее окно свойств,
		/// которое будет осуществлять их корректное задание. Если размер данных фиксирован, то никаких действий производить
		/// не нужно.</remarks>
		public override DialogResult SetTaskProperties()
		{
			//Создаем окно настроек
			FormTaskProperties formProp = new FormTaskProperties(MinDataCount, MaxDataCount, DataCountStep, 1, true);

			//Устанавливаем текущие значения параметров
			formProp.DataCount = DataCount;
			formProp.Header = Properties.Resources.ArraySize;
			formProp.Comment = Properties.Resources.SelectedArraySize;

			//Отображаем диалоговое окно
			if(formProp.ShowDialog() == DialogResult.OK)
			{
				//Если нас устраивают изменения, то необходимо сохранить их...
				DataCount = formProp.DataCount;

				//и перегенерировать данные
				GenerateInitData();
			}

			// The result is read before Dispose, and on Cancel the current data is left as it is.
			DialogResult res = formProp.DialogResult;
			formProp.Dispose();

			return res;
		}

		/// <summary>
		/// Отображение состояния данных (абсолютная схема визуализации)
		/// </summary>
		/// <param name="selectedCore">Выделенное ядро на визуализаторе</param>
		/// <param name="g">Графический контекст GDI+</param>
		/// <param name="rect">Визуальная область отображения состояния данных</param>
		/// <param name="plotBuilder">График</param>
		/// <remarks>Используется для отображения совокупного состояния данных (распределенного по всем ядрам).
		/// Внимание! При реализации этого метода Вам следует пользоваться методами и свойствами System.Drawing.Graphics для построения
		/// картинки текущего состояния данных в виде графической иллюстрации</remarks>
		public override void DrawDataState(Graphics g, Rectangle rect, PlotBuilder plotBuilder, int selectedCore)
		{
			if(IsNeedDataVisualization)
			{
				for(int i = 0; i < rect.Width; i++)
				{
					// This maps each pixel column to an array index. Integer division keeps index
					// below DataCount. For example, DataCount 500 on a 250-pixel width draws every
					// second item.
					int index = DataCount * i / rect.Width;
					// Colour runs from LightColor to DarkColor in step with the value, so height
					// and shade show the same thing.
					Pen pen = new Pen(Tools.GetColorByValue(data[index], 0, MaxDataItem, ColorTheme["LightColor"].Color, ColorTheme["DarkColor"].Color));
					int line_x = rect.Left + i;
					// A value of 0 draws a zero-length line at the bottom edge. A value of 500
					// rises to half of rect.Height.
					int line_y = rect.Bottom - data[index] * rect.Height / MaxDataItem;
					g.DrawLine(pen, line_x, rect.Bottom, line_x, line_y);
					pen.Dispose();
				}
			}
		}

		/// <summary>
		/// Отображение части состояния данных, которые обрабатывает конкретное ядро (относительная схема визуализации)
		/// </summary>
		/// <param name="selectedCore">Выделенное ядро</param>
		/// <param name="g">Графический контекст GDI+</param>
		/// <param name="rect">Визуальная область отображения состояния данных</param>
		/// <param name="core">Ядро, для которого отображается состояние данных</param>
		/// <remarks>Используется для отображения подмножества данных, ассоциированных с конкретным ядром.
		/// Внимание! При реализации этого метода Вам следует пользоваться методами и свойствами System.Drawing.Graphics для построения
		/// картинки текущего состояния данных в виде графической иллюстрации</remarks>
		public override void DrawCoreData(Graphics g, Rectangle rect, int core, int selectedCore)
		{
			if(IsNeedDataVisualization)
			{
				Color lightColor = ColorTheme["LightColor"].Color;
				Color darkColor = ColorTheme["DarkColor"].Color;

				DrawCoreData(g, rect, core, lightColor, darkColor, data);
			}
		}

		/// <summary>
		/// Рисование части состояния данных, которые обрабатывает конкретное ядро
		/// </summary>
		/// <remarks>Вспомогательный метод</remarks>
		protected void DrawCoreData(Graphics g, Rectangle rect, int core, Color lightColor, Color darkColor, int[] drawData)
		{
			// Each core gets DataCount / NumCores items, and the last core also takes the
			// remainder. For example, DataCount 1000 with NumCores 3 gives core 0 the range
			// 0..332, core 1 333..665 and core 2 666..999.
			int ind1 = (DataCount / NumCores) * core;
			int ind2 = (core + 1 == NumCores) ? (DataCount - 1) : (DataCount / NumCores) * (core + 1) - 1;
			int width = rect.Width;
			int height = rect.Height;

			for(int i = 0; i < width; i++)
			{
				// This maps a pixel column onto the core's range. Because i stays below width,
				// index never reaches ind2 itself, and when the range has fewer items than pixels,
				// neighbouring columns repeat the same item.
				int index = (ind2 - ind1) * i / width + ind1;
				Pen pen = new Pen(Tools.GetColorByValue(drawData[index], 0, MaxDataItem, lightColor, darkColor));
				int line_x = rect.X + i;
				// Bar height grows in proportion to the value. Values come from Next(MaxDataItem),
				// so they lie in 0..999 and a bar never fills the full height.
				int barHeight = drawData[index] * height / MaxDataItem;
				g.DrawLine(pen, line_x, rect.Y + rect.Height, line_x, rect.Y + rect.Height - barHeight);
				pen.Dispose();
			}
		}

		/// <summary>
		/// Создание дубликата текущего объекта задания с другими параметрами вычислительной модели
		/// </summary>
		/// <param name="newNumComputers">Новое количество компьютеров, выделяемое разрабатываемому заданию</param>
		/// <param name="newNumProcessors">Новое количество процессоров в компьютере, которое выделяется заданию</param>
		/// <param name="newNumCores">Новое количество процессорных ядер одного процессора стенда, выделяемых заданию</param>
		/// <returns>Возвращается новый экземпляр разрабатываемого задания, который отличается от текущего только теми
		/// параметрами, которые пришли в качестве аргумента метода</returns>
		/// <remarks>По сути, создается новый экземпляр разрабатываемого задания, который будет идентичным текущему (по значениям свойств), за исключением трех тех,
		/// которые пришли данному методу в качестве аргументов</remarks>
		public override Task MakeClone(int newNumComputers, int newNumProcessors, int newNumCores)
		{
			// The concrete subclass must have a public constructor taking (int, int, int), because
			// the clone is built by reflection on the runtime type; otherwise CreateInstance
			// throws. The new instance runs the base constructor again, so its colour theme is
			// rebuilt from the defaults and not copied from this one.
			ArraySortTask newTask = (ArraySortTask)Activator.CreateInstance(GetType(), newNumComputers, newNumProcessors, newNumCores);

			newTask.data = new int[DataCount];
			newTask.origData = new int[DataCount];
			// DataCount must match the copied arrays, because the drawing code indexes data by
			// DataCount.
			newTask.DataCount = DataCount;

			// Both arrays are copied, not shared, so sorting in the clone leaves this task's data
			// untouched. This assumes GenerateInitData has already run, since data and origData
			// are null until then.
			Array.Copy(data, newTask.data, DataCount);
			Array.Copy(origData, newTask.origData, DataCount);

			return newTask;
		}

		/// <summary>
		/// Переопределяемый метод задания, вызываемый сразу после десериализации
		/// </summary>
		/// <remarks>Переопределяемый метод может быть удобен для корректной реинициализации
		/// полей класса Task, если оно было по тем или иным причинам недоступно во время сериализации.</remarks>
		public override void RestoreAfterDeserialization()
		{
			base.RestoreAfterDeserialization();
		}
	}
}
