/*
 * Abstract base for the graph tasks. It fixes the allowed vertex count (5 to 20 in steps of 1,
 * default 10) and keeps a random graph whose size matches DataCount, rebuilding it when the
 * properties dialog or GenerateInitData changes the count. Vertices are split among cores in
 * contiguous blocks by GetNumVerticesForCore and GetFirstVertex. GetIterationPictures uses those
 * blocks to highlight one core's vertices over the whole graph. CurrentStartVertex and
 * CurrentEndVertex are only read in this class, when the iteration caption is printed. MakeClone
 * and RestoreAfterDeserialization carry the graph over to copies and through serialization.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ParaLab
{

/// <summary>
/// Базовый класс для всех задач, решаемых с помошью графов
/// </summary>
[Serializable]
public abstract class GraphProcessingTask : Task
{

    #region Переменные

        // конечная/начальная вершин, определяемая ходом алгоритма, для текущей отображаемой итерации
        protected int CurrentStartVertex, CurrentEndVertex;

    #endregion

    #region Свойства

        public override string TaskName
        { 
            get
            {
                return Properties.Resources.TaskName;
            }
        }
        public override int MinDataCount
        {
            get
            {
                return 5;
            }
        }
        public override int MaxDataCount
        {
            get
            {
                return 20;
            }
        }
        public override int DataCountStep
        {
            get
            {
                return 1;
            }
        }
        public override double MenuOrder
        {
            get
            {
                return 5.0;
            }
        }
        public override bool IsUsing2DVisualization
        {
            get
            {
                return true;
            }
        }
        public override bool IsUsing3DVisualization
        {
            get
            {
                return false;
            }
        }
        public override string DataStateDescription
        {
            get
            {
                return Properties.Resources.DataStateDescription;
            }
        }
        public override SummaryElement[] Summary
        {
            get
            {
                // The summary has a single entry, the number of vertices, taken from DataCount.
                SummaryElement[] res = new SummaryElement[1];
                res[0].Name = Properties.Resources.NumVertices;
                res[0].Value = DataCount.ToString();
                return res;
            }
        }
        public override bool IsNeedDescriptionAfterCompleting
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Флаг, является ли задача графовой
        /// </summary>
        public override bool IsGraphProcessingTask
        {
            get
            {
                return true;
            }
        }

    #endregion

    #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="numComputers">Число компьютеров</param>
        /// <param name="numProcessors">Число процессоров в компьютере</param>
        /// <param name="numCores">Число вычислительных ядер в процессоре</param>
        public GraphProcessingTask(int numComputers, int numProcessors, int numCores)
            : base(numComputers, numProcessors, numCores)
        {
            // DataCount is set before MakeRandomGraph so the first graph has exactly DataCount
            // vertices, and 10 lies inside the 5 to 20 range.
            DataCount = 10;
            Graph = new Graph();
            Graph.MakeRandomGraph(DataCount);

            // заполняем цветовую тему
            ColorTheme.Add("LightColor", new ColorThemeElement(Properties.Resources.LightColorName, Color.FromArgb(56, 168, 241)));
            ColorTheme.Add("DarkColor", new ColorThemeElement(Properties.Resources.DarkColorName, Color.FromArgb( 0, 77, 115)));
            ColorTheme.Add("SelectionColor", new ColorThemeElement(Properties.Resources.SelectionColorName, Color.FromArgb(255, 170, 50)));
        }

    #endregion

    #region Методы

        /// <summary>
        /// Узнаем первую вершину, закрепленную за вычислительным ядром
        /// </summary>
        /// <param name="core">Номер вычислительного ядра</param>
        /// <returns>Заданная вершина</returns>
        protected int GetFirstVertex(int core)
        {
            // Sums the block sizes of all lower-numbered cores, so blocks are laid end to end.
            // With DataCount 10 and NumCores 4 the sizes are 3, 3, 2, 2, and core 2 starts at
            // vertex 3 + 3 = 6.
            int res = 0;
            for(int i = 0; i < core; i++)
            {
                res += GetNumVerticesForCore(i);
            }
            return res;
        }
        /// <summary>
        /// Вычисление числа вершин, обрабатываемых заданным вычислительным ядром
        /// </summary>
        /// <param name="core">Вычислительное ядро</param>
        /// <returns>Кол-во вершин, обрабатываемых вычислительным ядром</returns>
        protected int GetNumVerticesForCore(int core)
        {
            // Integer division gives the base block size, and the first DataCount % NumCores cores
            // take one extra vertex. For 10 vertices on 4 cores: 10 / 4 = 2 with remainder 2, so
            // cores 0 and 1 get 3. NumCores must be positive here.
            int numVerticesPerCore = DataCount / NumCores;
            if(core < DataCount % NumCores) numVerticesPerCore++;
            return numVerticesPerCore;
        }
        public override Task MakeClone(int newNumComputers, int newNumProcessors, int newNumCores)
        {
            // The copy is built with the runtime type, so every derived class needs a public
            // constructor taking three ints. That constructor makes its own random graph, which
            // the next lines replace with this task's count and a clone of its graph.
            GraphProcessingTask res = (GraphProcessingTask)Activator.CreateInstance(GetType(),
                new object[] { newNumComputers, newNumProcessors, newNumCores });
            res.DataCount = DataCount;
            res.Graph = (Graph)Graph.Clone();
            return res;
        }
        public override DialogResult SetTaskProperties()
        {
            DialogResult res = DialogResult.None;

            FormTaskProperties form = new FormTaskProperties(MinDataCount, MaxDataCount, DataCountStep, 1, true);
            form.Header = Properties.Resources.NumVertices;
            form.Comment = Properties.Resources.SelectedNumVertices;
            form.DataCount = DataCount;
            // обработаем нажатие кнопки ОК
            if(form.ShowDialog() == DialogResult.OK)
            {
                // DataCount and the graph change only on OK. On any other result both stay as they
                // were.
                DataCount = form.DataCount;
                
                // перегенерируем случайный граф заданного размера
                Graph.MakeRandomGraph(form.DataCount);
            }
            // The form's own result is returned, so the caller can tell OK from a cancelled
            // dialog.
            res = form.DialogResult;
            form.Dispose();

            return res;
        }
        public override void GenerateInitData()
        {
            // снимаем любые эффекты выделения
            Graph.ClearSelection();
            // A series sets DataCount directly; the graph then gets that many vertices.
            if (Graph.NumVertices != DataCount)
                Graph.MakeRandomGraph(DataCount);
        }
        public override List<Bitmap> GetIterationPictures(int core)
        {
            List<Bitmap> res = new List<Bitmap>();

            // Layout: the graph sits in a 100 by 100 square at x = 10, and the caption starts at x
            // = 120, y = 40 in the 400 by 100 bitmap. The current core's block of vertices is then
            // redrawn in magenta on top of the full graph.
            Bitmap newPicture = new Bitmap(400, 100);
            Graphics g = Graphics.FromImage(newPicture);
            Font myFont = new Font("Arial", 8);

            // рисуем входной граф
            Graph.DrawSubGraph(g, new Rectangle(10, 0, 100, 100),
                ColorTheme, 0, DataCount-1, false, false, false, true);

            // отображаем вершины, сделанные на данной итерации
            for(int i = GetFirstVertex(core); i < GetFirstVertex(core) + GetNumVerticesForCore(core); i++)
                ParaLab.Graph.DrawVertex(g, new Rectangle(10, 0, 100, 100), Color.Magenta, i,
                    Graph.GetVertexLocation(i).X, Graph.GetVertexLocation(i).Y, true, false);

            // выводим начальную и конечную вершины
            g.DrawString(Tools.MakeStringByTemplate(Properties.Resources.TreeExpansion, 
                new object[] { CurrentEndVertex, CurrentStartVertex, CurrentEndVertex }),
                myFont, Brushes.Black, 120, 40);

            // The Graphics and Font are released here, but the bitmap is not, because it is handed
            // back to the caller inside the list.
            g.Dispose();
            myFont.Dispose();

            res.Add(newPicture);
            return res;
        }
        public override void RestoreAfterDeserialization()
        {
            base.RestoreAfterDeserialization();
            // The graph is restored after the base task, so the base state is already rebuilt when
            // the graph restores its own.
            Graph.RestoreAfterDeserialization();
        }

    #endregion
}

}
