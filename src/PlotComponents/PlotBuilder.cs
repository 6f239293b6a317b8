using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace PlotComponents
{
	/// <summary>
	/// Представляет пользовательский элемент управления для построения графиков.
	/// </summary>
	public class PlotBuilder : UserControl
	{
		#region Поля
		/// <summary>
		/// Отображаемые на графике объекты.
		/// </summary>
		private Dictionary<string, Plot> plots;
		/// <summary>
		/// Ограничения.
		/// </summary>
		private Dictionary<string, PlotConstraint> constraints;
		/// <summary>
		/// Минимальные координаты (по умолчанию).
		/// </summary>
		private float minX = -1, minY = -1, minZ = -1;
		/// <summary>
		/// Максимальные координаты (по умолчанию).
		/// </summary>
		private float maxX = 1, maxY = 1, maxZ = 1;
		/// <summary>
		/// Размер текстуры для ограничений.
		/// </summary>
		private float constraintTextureSize = 512;
		/// <summary>
		/// Устройство (используется для рисования).
		/// </summary>
		private Device device;
		/// <summary>
		/// Горизонтальный угол обзора (для 3-D графика).
		/// </summary>
		private float horizAxisAngle = (float)(Math.PI / 10f);
		/// <summary>
		/// Вертикальный угол обзора (для 3-D графика).
		/// </summary>
		private float vertAxisAngle = (float)(Math.PI / 18f);
		/// <summary>
		/// Коэффициент отдаления камеры (для 3-D графика).
		/// </summary>
		private float distanceFactor = 1;
		/// <summary>
		/// Предыдущая координата мыши по оси X.
		/// </summary>
		private int prevX;
		/// <summary>
		/// Предыдущая координата мыши по оси Y.
		/// </summary>
		private int prevY;
		/// <summary>
		/// Координатная ось X (для 2-D графика).
		/// </summary>
		private float axisX = 200;
		/// <summary>
		/// Координатная ось Y (для 2-D графика).
		/// </summary>
		private float axisY = 200;
		/// <summary>
		/// Тип графика (2-D или 3-D).
		/// </summary>
		private PlotType plotType = PlotType.ThreeDimensional;
		/// <summary>
		/// Режим рендеринга.
		/// </summary>
		private RenderingMode renderingMode;
		/// <summary>
		/// Определяет, отображаются ли оси координат.
		/// </summary>
		private bool showAxises = true;
		/// <summary>
		/// Определяет, отображается ли координатная сетка (для 2-D графика).
		/// </summary>
		private bool showGrid = true;
		/// <summary>
		/// Определяет, отображаются ли деления на координатных осях (для 2-D графика).
		/// </summary>
		private bool showNumbers = true;
		/// <summary>
		/// Цвет ограничений.
		/// </summary>
		private Color constraintColor = Color.Red;
		/// <summary>
		/// Цвет осей координат.
		/// </summary>
		private Color axisesColor = Color.Magenta;
		/// <summary>
		/// Определяет, отображаются ли световые блики на поверхностях (для 3-D графика).
		/// </summary>
		private bool showHighlights = true;
		/// <summary>
		/// Определяет, отображаются ли поверхности прозрачными (для 3-D графика).
		/// </summary>
		private bool transparentSurfaces = false;
		/// <summary>
		/// Требуется для дизайнера.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion
		#region Свойства
		/// <summary>
		/// Тип графика (2-D или 3-D).
		/// </summary>
		[System.ComponentModel.Description("Тип графика (2-D или 3-D).")]
		[System.ComponentModel.Category("График")]
		public PlotType PlotType
		{
			get
			{
				return plotType;
			}
			set
			{
				// Switching to 2-D shows only plots without a surface and flattens the view;
				// switching back shows every plot and restores the default angles, so visibility
				// set by HidePlot is overwritten either way.
				switch(value)
				{
					case PlotType.TwoDimensional:

						foreach(Plot plot in plots.Values)
						{
							if(plot.VerticesFrontTriangles.Length == 0)
							{
								plot.IsVisible = true;
							}
							else
							{
								plot.IsVisible = false;
							}
						}

						horizAxisAngle = 0;
						vertAxisAngle = 0;

						this.BackColor = Color.White;

						break;

					case PlotType.ThreeDimensional:

						foreach(Plot plot in plots.Values)
						{
							plot.IsVisible = true;
						}

						horizAxisAngle = (float)(Math.PI / 10f);
						vertAxisAngle = (float)(Math.PI / 18f);

						this.BackColor = Color.Blue;

						break;
				}

				// Zoom is reset on every assignment, even when the value does not change.
				distanceFactor = 1;

				plotType = value;

				this.Invalidate();
			}
		}

		/// <summary>
		/// Режим рендеринга.
		/// </summary>
		[System.ComponentModel.Description("Режим рендеринга поверхностей (сплошной или каркасный).")]
		[System.ComponentModel.Category("График")]
		public RenderingMode RenderingMode
		{
			get
			{
				return renderingMode;
			}
			set
			{
				// The fill mode is written straight to the device, so the device must already
				// exist; the constructor creates it before any property set from outside can run.
				if(value == RenderingMode.Wireframe)
				{
					device.RenderState.FillMode = FillMode.WireFrame;
				}
				else
				{
					device.RenderState.FillMode = FillMode.Solid;
				}

				renderingMode = value;

				this.Invalidate();
			}
		}

		/// <summary>
		/// Определяет, отображаются ли оси координат.
		/// </summary>
		[System.ComponentModel.Category("График")]
		[System.ComponentModel.Description("Определяет, отображаются ли оси координат.")]
		public bool ShowAxises
		{
			get
			{
				return showAxises;
			}
			set
			{
				showAxises = value;

				this.Invalidate();
			}
		}

		/// <summary>
		/// Определяет, отображается ли координатная сетка (для 2-D графика).
		/// </summary>
		[System.ComponentModel.Category("График")]
		[System.ComponentModel.Description("Определяет, отображается ли координатная сетка (для 2-D графика).")]
		public bool ShowGrid
		{
			get
			{
				return showGrid;
			}
			set
			{
				showGrid = value;

				this.Invalidate();
			}
		}

		/// <summary>
		/// Определяет, отображаются ли деления на осях координат (для 2-D графика).
		/// </summary>
		[System.ComponentModel.Description("Определяет, отображаются ли деления на осях координат (для 2-D графика).")]
		[System.ComponentModel.Category("График")]
		public bool ShowNumbers
		{
			get
			{
				return showNumbers;
			}
			set
			{
				showNumbers = value;

				this.Invalidate();
			}
		}

		/// <summary>
		/// Цвет ограничений.
		/// </summary>
		[System.ComponentModel.Description("Цвет ограничений.")]
		[System.ComponentModel.Category("График")]
		public Color ConstraintColor
		{
			get
			{
				return constraintColor;
			}
			set
			{
				constraintColor = value;

				foreach(Plot plot in plots.Values)
				{
					plot.ColorConstraint = value;
				}

				this.Invalidate();
			}
		}

		/// <summary>
		/// Цвет осей координат.
		/// </summary>
		[System.ComponentModel.Category("График")]
		[System.ComponentModel.Description("Цвет осей координат.")]
		public Color AxisesColor
		{
			get
			{
				return axisesColor;
			}
			set
			{
				axisesColor = value;

				this.Invalidate();
			}
		}

		/// <summary>
		/// Определяет, отображаются ли световые блики на поверхностях (для 3-D графика).
		/// </summary>
		[System.ComponentModel.Description("Определяет, отображаются ли световые блики на поверхностях (для 3-D графика).")]
		[System.ComponentModel.Category("График")]
		public bool ShowHighlights
		{
			get
			{
				return showHighlights;
			}
			set
			{
				showHighlights = value;

				this.Invalidate();
			}
		}

		/// <summary>
		/// Определяет, отображаются ли поверхности прозрачными (для 3-D графика).
		/// </summary>
		[System.ComponentModel.Category("График")]
		[System.ComponentModel.Description("Определяет, отображаются ли поверхности прозрачными (для 3-D графика).")]
		public bool TransparentSurfaces
		{
			get
			{
				return transparentSurfaces;
			}
			set
			{
				transparentSurfaces = value;

				this.Invalidate();
			}
		}
		#endregion
		/// <summary>
		/// Конструктор.
		/// </summary>
		public PlotBuilder()
		{
			// The collections come first: auto-scaling in InitializeComponent may already raise SizeChanged.
			plots = new Dictionary<string, Plot>();
			constraints = new Dictionary<string, PlotConstraint>();
			InitializeComponent();

			this.BackColor = Color.Blue;

			// Opaque together with AllPaintingInWmPaint stops WinForms from erasing the
			// background, leaving Direct3D as the only painter of the surface.
			this.SetStyle(ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);

			InitializeGraphics();
		}
		/// <summary>
		/// Инициализирует 3-D графику.
		/// </summary>
		private void InitializeGraphics()
		{
			PresentParameters presentParams = new PresentParameters();

			presentParams.Windowed = true;
			presentParams.SwapEffect = SwapEffect.Discard;
			// A 16-bit depth buffer is needed because ZBufferEnable is switched on below and Paint
			// clears ZBuffer.
			presentParams.EnableAutoDepthStencil = true;
			presentParams.AutoDepthStencilFormat = DepthFormat.D16;

			try
			{
				// Hardware vertex processing is tried first; on a DirectXException the device is
				// created again with software vertex processing, and a second failure is not
				// caught.
				device = new Device(0, DeviceType.Hardware, this, CreateFlags.HardwareVertexProcessing, presentParams);
			}
			catch(DirectXException)
			{
				device = new Device(0, DeviceType.Hardware, this, CreateFlags.SoftwareVertexProcessing, presentParams);
			}

			device.RenderState.ZBufferEnable = true;
		}
		/// <summary>
		/// Устанавливает параметры вида.
		/// </summary>
		private void SetupCamera()
		{
			// World transform order: centre the data box on the origin, squeeze each axis to the
			// -1..1 cube, zoom, then rotate. For x in 2..6 the shift is -4 and the scale 2/4 =
			// 0.5, so 2 maps to -1 and 6 to 1.
			device.Transform.World = Matrix.Translation(-(minX + maxX) / 2f, -(minY + maxY) / 2f, -(minZ + maxZ) / 2f) *
				Matrix.Scaling(2f / (maxX - minX), 2f / (maxY - minY), 2f / (maxZ - minZ)) *
				Matrix.Scaling(distanceFactor, distanceFactor, distanceFactor) *
				Matrix.RotationAxis(new Vector3((float)Math.Cos((Math.PI /
				4f) + vertAxisAngle), -(float)Math.Sin((Math.PI / 4f) +
				vertAxisAngle), 0), horizAxisAngle) * Matrix.RotationZ(vertAxisAngle);

			switch(PlotType)
			{
				case PlotType.TwoDimensional:

					// In 2-D the camera looks down the Z axis with Y up; in 3-D it looks from the
					// (-1,-1) diagonal with Z up.
					device.Transform.View = Matrix.LookAtLH(new Vector3(0, 0, -1.5f), new Vector3(0, 0, 0), new Vector3(0, 1, 0));
					break;

				case PlotType.ThreeDimensional:

					device.Transform.View = Matrix.LookAtLH(new Vector3(-1.5f, -1.5f, 0), new Vector3(0, 0, 0), new Vector3(0, 0, 1));
					break;
			}

			switch(PlotType)
			{
				case PlotType.TwoDimensional:

					// The 2-D ortho window is exactly the normalized -1..1 cube, so data pixels
					// match axisX/axisY; 3-D uses 1.5 to leave room for rotation.
					device.Transform.Projection = Matrix.OrthoOffCenterLH(-1f, 1f, -1f, 1f, -10f, 10f);
					break;

				case PlotType.ThreeDimensional:

					device.Transform.Projection = Matrix.OrthoOffCenterLH(-1.5f, 1.5f, -1.5f, 1.5f, -10f, 10f);
					break;
			}
		}
		/// <summary>
		/// Устанавливает параметры освещения.
		/// </summary>
		private void SetupLighting()
		{
			device.RenderState.NormalizeNormals = true;
			// Highlights are turned on or off per frame by enabling specular lighting globally.
			device.RenderState.SpecularEnable = ShowHighlights;
			device.RenderState.Lighting = true;
			device.Lights[0].Type = LightType.Directional;

			switch(PlotType)
			{
				case PlotType.TwoDimensional:

					device.Lights[0].Direction = new Vector3(0, 0, -1);
					break;

				case PlotType.ThreeDimensional:

					device.Lights[0].Direction = new Vector3(1, 1, 0);
					break;
			}

			device.Lights[0].Diffuse = Color.White;
			device.Lights[0].Specular = Color.White;
			device.Lights[0].Enabled = true;
		}
		/// <summary>
		/// Устанавливает параметры материала поверхности.
		/// </summary>
		/// <param name="diffuse">Диффузный цвет.</param>
		/// <param name="additional">Дополнительный цвет.</param>
		private void SetupMaterial(Color diffuse, Color additional)
		{
			Material material = new Material();

			material.Ambient = diffuse;
			material.Diffuse = diffuse;
			// Specular is the sum of both colours, each channel capped at 255; e.g. diffuse R 200
			// plus additional R 100 gives 255, not 300.
			material.Specular = Color.FromArgb(
				diffuse.R + additional.R > 255 ? 255 : diffuse.R + additional.R,
				diffuse.G + additional.G > 255 ? 255 : diffuse.G + additional.G,
				diffuse.B + additional.B > 255 ? 255 : diffuse.B + additional.B);
			material.SpecularSharpness = 128;

			device.Material = material;
		}
		/// <summary>
		/// Вычисляет пределы координат, отображаемых на графике.
		/// </summary>
		/// <remarks>
		/// После добавления или удаления любого из графиков необходимо пересчитать пределы, чтобы масштабирование и
		/// координатные оси не изменялись.
		/// </remarks>
		private void CalculateLimits()
		{
			// Start from opposite extremes so that the first finite coordinate sets both min and
			// max.
			minX = float.MaxValue;
			maxX = float.MinValue;
			minY = float.MaxValue;
			maxY = float.MinValue;
			minZ = float.MaxValue;
			maxZ = float.MinValue;

			// The key list is rebuilt on each access to pick the j-th plot; the order follows the
			// dictionary enumeration.
			for(int j = 0; j < plots.Keys.Count; j++)
			{
				for(int i = 0; i < plots[plots.Keys.ToList()[j]].VerticesPoints.Length; i++)
				{
					// Infinite coordinates are skipped so a pole in a surface does not blow the
					// scale up; NaN passes this check but fails every comparison, so it never
					// becomes a limit either.
					if(!float.IsInfinity(plots[plots.Keys.ToList()[j]].VerticesPoints[i].X))
					{
						if(plots[plots.Keys.ToList()[j]].VerticesPoints[i].X < minX)
						{
							minX = plots[plots.Keys.ToList()[j]].VerticesPoints[i].X;
						}

						if(plots[plots.Keys.ToList()[j]].VerticesPoints[i].X > maxX)
						{
							maxX = plots[plots.Keys.ToList()[j]].VerticesPoints[i].X;
						}
					}

					if(!float.IsInfinity(plots[plots.Keys.ToList()[j]].VerticesPoints[i].Y))
					{
						if(plots[plots.Keys.ToList()[j]].VerticesPoints[i].Y < minY)
						{
							minY = plots[plots.Keys.ToList()[j]].VerticesPoints[i].Y;
						}

						if(plots[plots.Keys.ToList()[j]].VerticesPoints[i].Y > maxY)
						{
							maxY = plots[plots.Keys.ToList()[j]].VerticesPoints[i].Y;
						}
					}

					if(!float.IsInfinity(plots[plots.Keys.ToList()[j]].VerticesPoints[i].Z))
					{
						if(plots[plots.Keys.ToList()[j]].VerticesPoints[i].Z < minZ)
						{
							minZ = plots[plots.Keys.ToList()[j]].VerticesPoints[i].Z;
						}

						if(plots[plots.Keys.ToList()[j]].VerticesPoints[i].Z > maxZ)
						{
							maxZ = plots[plots.Keys.ToList()[j]].VerticesPoints[i].Z;
						}
					}
				}

				for(int i = 0; i < plots[plots.Keys.ToList()[j]].VerticesLines.Length; i++)
				{
					if(!float.IsInfinity(plots[plots.Keys.ToList()[j]].VerticesLines[i].X))
					{
						if(plots[plots.Keys.ToList()[j]].VerticesLines[i].X < minX)
						{
							minX = plots[plots.Keys.ToList()[j]].VerticesLines[i].X;
						}

						if(plots[plots.Keys.ToList()[j]].VerticesLines[i].X > maxX)
						{
							maxX = plots[plots.Keys.ToList()[j]].VerticesLines[i].X;
						}
					}

					if(!float.IsInfinity(plots[plots.Keys.ToList()[j]].VerticesLines[i].Y))
					{
						if(plots[plots.Keys.ToList()[j]].VerticesLines[i].Y < minY)
						{
							minY = plots[plots.Keys.ToList()[j]].VerticesLines[i].Y;
						}

						if(plots[plots.Keys.ToList()[j]].VerticesLines[i].Y > maxY)
						{
							maxY = plots[plots.Keys.ToList()[j]].VerticesLines[i].Y;
						}
					}

					if(!float.IsInfinity(plots[plots.Keys.ToList()[j]].VerticesLines[i].Z))
					{
						if(plots[plots.Keys.ToList()[j]].VerticesLines[i].Z < minZ)
						{
							minZ = plots[plots.Keys.ToList()[j]].VerticesLines[i].Z;
						}

						if(plots[plots.Keys.ToList()[j]].VerticesLines[i].Z > maxZ)
						{
							maxZ = plots[plots.Keys.ToList()[j]].VerticesLines[i].Z;
						}
					}
				}

				for(int i = 0; i < plots[plots.Keys.ToList()[j]].VerticesFrontTriangles.Length; i++)
				{
					if(!float.IsInfinity(plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].X))
					{
						if(plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].X < minX)
						{
							minX = plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].X;
						}

						if(plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].X > maxX)
						{
							maxX = plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].X;
						}
					}

					if(!float.IsInfinity(plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].Y))
					{
						if(plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].Y < minY)
						{
							minY = plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].Y;
						}

						if(plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].Y > maxY)
						{
							maxY = plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].Y;
						}
					}

					if(!float.IsInfinity(plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].Z))
					{
						if(plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].Z < minZ)
						{
							minZ = plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].Z;
						}

						if(plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].Z > maxZ)
						{
							maxZ = plots[plots.Keys.ToList()[j]].VerticesFrontTriangles[i].Z;
						}
					}
				}
			}

			// An axis with no finite coordinate (no plots at all) keeps float.MaxValue and
			// float.MinValue, so it takes the default range; all-flat data leaves max at min, so
			// the range is widened by one unit each way.
			if(maxX < minX)
			{
				minX = -1; maxX = 1;
			}

			if(maxX - minX <= 0.0000000001f)
			{
				minX--;
				maxX++;
			}

			if(maxY < minY)
			{
				minY = -1; maxY = 1;
			}

			if(maxY - minY <= 0.0000000001f)
			{
				minY--;
				maxY++;
			}

			if(maxZ < minZ)
			{
				minZ = -1; maxZ = 1;
			}

			if(maxZ - minZ <= 0.0000000001f)
			{
				minZ--;
				maxZ++;
			}

			// The axis pixels depend on the limits just found, so they must be recomputed after
			// them.
			CalculateAxises();
		}
		/// <summary>
		/// Вычисляет положение координатных осей (для 2-D графика).
		/// </summary>
		private void CalculateAxises()
		{
			// When zero lies outside the range, the axis is pinned to the nearer edge instead of
			// being drawn off screen.
			if(minX > 0f)
			{
				axisX = 0;
			}
			else if(maxX < 0f)
			{
				axisX = this.Width - 1;
			}
			else
			{
				// The screen column of x = 0 is its fraction of the X range times the width; for
				// minX -1 and maxX 3 on a 400-pixel control that gives 0.25 * 400 = 100.
				axisX = -(minX / (maxX - minX)) * this.Width;
			}

			if(minY > 0f)
			{
				axisY = this.Height - 1;
			}
			else if(maxY < 0f)
			{
				axisY = 0;
			}
			else
			{
				// Screen Y grows downward, so the row of y = 0 is counted from maxY; for minY -1
				// and maxY 3 on 400 pixels it is 0.75 * 400 = 300.
				axisY = (maxY / (maxY - minY)) * this.Height;
			}
		}
		/// <summary>
		/// Добавляет график на построенную поверхность.
		/// </summary>
		/// <param name="plot">Отображаемый на графике объект.</param>
		public void AddPlot(Plot plot)
		{
			// Vertex buffers are built before insertion, so a plot whose buffers fail to build is
			// never added.
			plot.InitializeVertexBuffers(device);

			// Dictionary.Add throws on a duplicate name, and then the buffers just created are
			// left on the plot.
			plots.Add(plot.Information.Name, plot);

			CalculateLimits();

			this.Invalidate();
		}
		/// <summary>
		/// Проверяет, существует ли на графике объект с указанным именем.
		/// </summary>
		/// <param name="plotName">Имя объекта.</param>
		/// <returns>
		/// True, если на графике существует объект с указанным именем,
		/// false - в противном случае.
		/// </returns>
		public bool IsExistingPlot(string plotName)
		{
			return plots.ContainsKey(plotName);
		}
		/// <summary>
		/// Возвращает объект по его имени.
		/// </summary>
		/// <param name="plotName">Имя объекта.</param>
		/// <returns>Объект с указанным именем.</returns>
		public Plot this[string plotName]
		{
			get
			{
				return plots[plotName];
			}
		}
		/// <summary>
		/// Удаляет объект с указанным именем с графика.
		/// </summary>
		/// <param name="plotName">Имя объекта для удаления.</param>
		public void RemovePlot(string plotName)
		{
			// Each buffer is disposed and nulled before removal; an unknown name throws
			// KeyNotFoundException here.
			if(plots[plotName].VertexBufferPoints != null)
			{
				plots[plotName].VertexBufferPoints.Dispose();
			}
			if(plots[plotName].VertexBufferLines != null)
			{
				plots[plotName].VertexBufferLines.Dispose();
			}
			if(plots[plotName].VertexBufferFrontTriangles != null)
			{
				plots[plotName].VertexBufferFrontTriangles.Dispose();
			}
			if(plots[plotName].VertexBufferBackTriangles != null)
			{
				plots[plotName].VertexBufferBackTriangles.Dispose();
			}

			plots[plotName].VertexBufferPoints = null;
			plots[plotName].VertexBufferLines = null;
			plots[plotName].VertexBufferFrontTriangles = null;
			plots[plotName].VertexBufferBackTriangles = null;

			plots.Remove(plotName);

			CalculateLimits();

			this.Invalidate();
		}
		/// <summary>
		/// Удаляет все графики.
		/// </summary>
		public void RemoveAllPlots()
		{
			foreach(Plot plot in plots.Values)
			{
				if(plot.VertexBufferPoints != null)
				{
					plot.VertexBufferPoints.Dispose();
				}
				if(plot.VertexBufferLines != null)
				{
					plot.VertexBufferLines.Dispose();
				}
				if(plot.VertexBufferFrontTriangles != null)
				{
					plot.VertexBufferFrontTriangles.Dispose();
				}
				if(plot.VertexBufferBackTriangles != null)
				{
					plot.VertexBufferBackTriangles.Dispose();
				}

				plot.VertexBufferPoints = null;
				plot.VertexBufferLines = null;
				plot.VertexBufferFrontTriangles = null;
				plot.VertexBufferBackTriangles = null;
			}

			// Limits are not recalculated here, so the previous scale stays until the next plot is
			// added.
			plots = new Dictionary<string, Plot>();

			this.Invalidate();
		}
		/// <summary>
		/// Добавляет объект из файла.
		/// </summary>
		/// <param name="fileName">Имя файла.</param>
		public void AddPlotFromFile(string fileName)
		{
			CustomVertex.PositionColored[] verticesPoints = null;
			CustomVertex.PositionColored[] verticesLines = null;
			CustomVertex.PositionNormalColored[] verticesFrontTriangles = null;
			// The file is read whole as UTF-8, as SavePlotToFile writes it, so it is closed again
			// even when a line below fails to parse.
			System.IO.TextReader fin = new System.IO.StringReader(System.IO.File.ReadAllText(fileName, System.Text.Encoding.UTF8));
			Plot plot = null;

			string line = "";

			line = fin.ReadLine();

			// File layout: a count line followed by that many "x y z" lines, repeated for points,
			// lines and front triangles, the last with three normal components added; numbers are
			// parsed with the current culture.
			verticesPoints = new CustomVertex.PositionColored[Int32.Parse(line)];
			for(int i = 0; i < verticesPoints.Length; i++)
			{
				line = fin.ReadLine().Trim();

				// Fields are split on single spaces only, so runs of spaces or tabs between
				// numbers make the parse fail.
				float x = float.Parse(line.Substring(0, line.IndexOf(" ")));
				line = line.Substring(line.IndexOf(" ") + 1);
				float y = float.Parse(line.Substring(0, line.IndexOf(" ")));
				line = line.Substring(line.IndexOf(" ") + 1);
				float z = float.Parse(line);

				verticesPoints[i] = new CustomVertex.PositionColored(x, y, z, Color.Black.ToArgb());
			}

			line = fin.ReadLine();

			verticesLines = new CustomVertex.PositionColored[Int32.Parse(line)];
			for(int i = 0; i < verticesLines.Length; i++)
			{
				line = fin.ReadLine().Trim();

				float x = float.Parse(line.Substring(0, line.IndexOf(" ")));
				line = line.Substring(line.IndexOf(" ") + 1);
				float y = float.Parse(line.Substring(0, line.IndexOf(" ")));
				line = line.Substring(line.IndexOf(" ") + 1);
				float z = float.Parse(line);

				verticesLines[i] = new CustomVertex.PositionColored(x, y, z, Color.Black.ToArgb());
			}

			line = fin.ReadLine();

			verticesFrontTriangles = new CustomVertex.PositionNormalColored[Int32.Parse(line)];
			for(int i = 0; i < verticesFrontTriangles.Length; i++)
			{
				line = fin.ReadLine().Trim();

				float x = float.Parse(line.Substring(0, line.IndexOf(" ")));
				line = line.Substring(line.IndexOf(" ") + 1);
				float y = float.Parse(line.Substring(0, line.IndexOf(" ")));
				line = line.Substring(line.IndexOf(" ") + 1);
				float z = float.Parse(line.Substring(0, line.IndexOf(" ")));
				line = line.Substring(line.IndexOf(" ") + 1);
				float nx = float.Parse(line.Substring(0, line.IndexOf(" ")));
				line = line.Substring(line.IndexOf(" ") + 1);
				float ny = float.Parse(line.Substring(0, line.IndexOf(" ")));
				line = line.Substring(line.IndexOf(" ") + 1);
				float nz = float.Parse(line);

				verticesFrontTriangles[i] = new CustomVertex.PositionNormalColored(x, y, z, nx, ny, nz, Color.Black.ToArgb());
			}

			plot = new Plot(verticesPoints, verticesLines, verticesFrontTriangles);

			// Colours are stored as signed ARGB integers, in the same order SavePlotToFile writes
			// them.
			plot.ColorFront = Color.FromArgb(Int32.Parse(fin.ReadLine()));
			plot.ColorBack = Color.FromArgb(Int32.Parse(fin.ReadLine()));
			plot.PointSize = float.Parse(fin.ReadLine());
			plot.IsLevelShaded = bool.Parse(fin.ReadLine());

			// во входном файле присутствует дополнительная строка "<Name>"
			string name = "";
			// This reads and discards the opening tag line; the content then runs until a line
			// exactly equal to the closing tag, and a file that ends before it is refused.
			line = fin.ReadLine();
			// цикл на считывание имени объекта из входного файла
			while((line = fin.ReadLine() ?? throw new System.IO.EndOfStreamException()) != "</Name>")
			{
				// Lines are joined with "\n" whatever the newline style of the file, and the
				// leading separator is trimmed afterwards.
				name += "\n" + line;
			}
			// отсекаем ведущий символ '\n'
			name = name.Trim(new char[] { '\n' });
			plot.Information.Name = name;

			// во входном файле присутствует дополнительная строка "<Formulas>"
			string formulas = "";
			line = fin.ReadLine();
			// цикл на считывание формул объекта из входного файла
			while((line = fin.ReadLine() ?? throw new System.IO.EndOfStreamException()) != "</Formulas>")
			{
				formulas += "\n" + line;
			}
			// отсекаем ведущий символ '\n'
			formulas = formulas.Trim(new char[] { '\n' });
			plot.Information.Formulas = formulas;

			// во входном файле присутствует дополнительная строка "<Notes>"
			string notes = "";
			line = fin.ReadLine();
			// цикл на считывание примечаний объекта из входного файла
			while((line = fin.ReadLine() ?? throw new System.IO.EndOfStreamException()) != "</Notes>")
			{
				notes += "\n" + line;
			}
			// отсекаем ведущий символ '\n'
			notes = notes.Trim(new char[] { '\n' });
			plot.Information.Notes = notes;

			// The plot is added under the name read from the file, so a clash with an existing
			// name throws here.
			AddPlot(plot);

			fin.Close();
		}
		/// <summary>
		/// Сохраняет информационный объект в файл.
		/// </summary>
		/// <param name="plotName">Имя информационного объекта.</param>
		/// <param name="fileName">Имя файла.</param>
		public void SavePlotToFile(string plotName, string fileName)
		{
			Plot plot = plots[plotName];

			System.IO.StreamWriter fout = new System.IO.StreamWriter(fileName);

			// The writer uses the current culture for floats, matching float.Parse in
			// AddPlotFromFile only when both run under the same culture.
			fout.WriteLine(plot.VerticesPoints.Length);
			for(int i = 0; i < plot.VerticesPoints.Length; i++)
			{
				fout.WriteLine(plot.VerticesPoints[i].X + " " + plot.VerticesPoints[i].Y + " " + plot.VerticesPoints[i].Z);
			}

			fout.WriteLine(plot.VerticesLines.Length);
			for(int i = 0; i < plot.VerticesLines.Length; i++)
			{
				fout.WriteLine(plot.VerticesLines[i].X + " " + plot.VerticesLines[i].Y + " " + plot.VerticesLines[i].Z);
			}

			fout.WriteLine(plot.VerticesFrontTriangles.Length);
			for(int i = 0; i < plot.VerticesFrontTriangles.Length; i++)
			{
				fout.WriteLine(plot.VerticesFrontTriangles[i].X + " " + plot.VerticesFrontTriangles[i].Y + " " +
					plot.VerticesFrontTriangles[i].Z + " " + plot.VerticesFrontTriangles[i].Nx + " " + plot.VerticesFrontTriangles[i].Ny + " " + plot.VerticesFrontTriangles[i].Nz);
			}

			fout.WriteLine(plot.ColorFront.ToArgb());
			fout.WriteLine(plot.ColorBack.ToArgb());
			fout.WriteLine(plot.PointSize);
			fout.WriteLine(plot.IsLevelShaded);

			// запись имени информационного объекта в выходной файл
			fout.WriteLine("<Name>");
			// A multi-line name, formula or note is written verbatim; a line equal to a closing
			// tag would end the block early on reload.
			fout.WriteLine(plot.Information.Name);
			fout.WriteLine("</Name>");

			// запись формул информационного объекта в выходной файл
			fout.WriteLine("<Formulas>");
			fout.WriteLine(plot.Information.Formulas);
			fout.WriteLine("</Formulas>");

			// запись примечаний информационного объекта в выходной файл
			fout.WriteLine("<Notes>");
			fout.WriteLine(plot.Information.Notes);
			fout.WriteLine("</Notes>");

			fout.Close();
		}
		/// <summary>
		/// Отображает объект с указанным именем.
		/// </summary>
		/// <param name="plotName">Имя объекта, который нужно отобразить.</param>
		public void ShowPlot(string plotName)
		{
			if(!plots[plotName].IsVisible)
			{
				plots[plotName].IsVisible = true;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Скрывает объект с указанным именем.
		/// </summary>
		/// <param name="plotName">Имя объекта, который нужно скрыть.</param>
		public void HidePlot(string plotName)
		{
			if(plots[plotName].IsVisible)
			{
				plots[plotName].IsVisible = false;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Добавляет ограничения для графиков.
		/// </summary>
		/// <param name="constraintName">Имя ограничения.</param>
		/// <param name="constraintFunction">Функция, задающая ограничения.</param>
		public void AddConstraint(string constraintName, SurfaceDelegate constraintFunction)
		{
			// The texture is sampled over the limits as they are at this moment; later changes to
			// the limits do not resample it.
			Bitmap constraintTexture = new Bitmap((int)constraintTextureSize, (int)constraintTextureSize, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			// Each texel covers one step of the data range; with range -1..1 and 512 texels a step
			// is 2/512 ≈ 0.0039.
			double stepX = (maxX - minX) / constraintTextureSize;
			double stepY = (maxY - minY) / constraintTextureSize;

			for(int i = 0; i < constraintTextureSize; i++)
			{
				for(int j = 0; j < constraintTextureSize; j++)
				{
					double x = minX + i * stepX, y = minY + j * stepY;

					// Points where the function is negative stay transparent, the rest are painted
					// opaque in the constraint colour. Rows are flipped so that larger y lies
					// toward the top of the image.
					if(constraintFunction(x, y) < 0.0) constraintTexture.SetPixel(i, (int)constraintTextureSize - j - 1, Color.FromArgb(0, Color.White));
					else constraintTexture.SetPixel(i, (int)constraintTextureSize - j - 1, Color.FromArgb(255, ConstraintColor));
				}
			}

			AddConstraint(constraintName, constraintFunction, constraintTexture);
		}
		/// <summary>
		/// Добавляет ограничения для графиков с указанной текстурой.
		/// </summary>
		/// <param name="constraintName">Имя ограничения.</param>
		/// <param name="constraintFunction">Функция, задающая ограничения.</param>
		/// <param name="constraintTexture">Текстура ограничения.</param>
		public void AddConstraint(string constraintName, SurfaceDelegate constraintFunction, Bitmap constraintTexture)
		{
			PlotConstraint plotConstraint = new PlotConstraint();

			plotConstraint.Function = constraintFunction;
			// A managed pool texture is restored by Direct3D after a device reset.
			plotConstraint.Texture = Texture.FromBitmap(device, constraintTexture, Usage.None, Pool.Managed);

			constraints.Add(constraintName, plotConstraint);

			foreach(Plot plot in plots.Values)
			{
				// Every current plot gets the new constraint applied, but plots added later are
				// not given existing constraints here.
				plot.ApplyConstraint(plotConstraint.Function);
				plot.ColorConstraint = ConstraintColor;
			}

			this.Invalidate();
		}
		/// <summary>
		/// Удаляет ограничения.
		/// </summary>
		/// <param name="constraintName">Имя ограничения.</param>
		public void RemoveConstraint(string constraintName)
		{
			// Removing a constraint drops its texture from drawing and disposes it; the effect
			// already applied to plots is not undone here.
			PlotConstraint plotConstraint;
			if(constraints.TryGetValue(constraintName, out plotConstraint))
			{
				plotConstraint.Texture.Dispose();
			}
			constraints.Remove(constraintName);

			this.Invalidate();
		}
		/// <summary>
		/// Удалает все ограничения.
		/// </summary>
		public void RemoveAllConstraints()
		{
			foreach(PlotConstraint pc in constraints.Values)
			{
				pc.Texture.Dispose();
			}
			constraints.Clear();

			this.Invalidate();
		}
		/// <summary>
		/// Возвращает камеру в начальное положение.
		/// </summary>
		public void ResetCamera()
		{
			// The limits are found again from the plots, so the view fits them and the 2-D axes
			// follow.
			CalculateLimits();

			switch(PlotType)
			{
				case PlotType.TwoDimensional:

					horizAxisAngle = 0;
					vertAxisAngle = 0;
					break;

				case PlotType.ThreeDimensional:

					horizAxisAngle = (float)(Math.PI / 10f);
					vertAxisAngle = (float)(Math.PI / 18f);
					break;
			}

			distanceFactor = 1;

			this.Invalidate();
		}
		/// <summary>
		/// Поворачивает камеру относительно горизонтальной оси.
		/// </summary>
		/// <param name="angle">Угол.</param>
		public void RotateAroundHorizAxis(float angle)
		{
			if(PlotType == PlotType.ThreeDimensional)
			{
				horizAxisAngle += angle;

				this.Invalidate();
			}
		}
		/// <summary>
		/// Поворачивает камеру относительно вертикальной оси.
		/// </summary>
		/// <param name="angle">Угол.</param>
		public void RotateAroundVertAxis(float angle)
		{
			if(PlotType == PlotType.ThreeDimensional)
			{
				vertAxisAngle += angle;

				this.Invalidate();
			}
		}
		/// <summary>
		/// Изменяет расстояние от камеры до точки.
		/// </summary>
		/// <param name="factor">Коэффициент изменения (больше 0 - приближение, меньше 0 - отдаление).</param>
		public void ScaleDistance(float factor)
		{
			if(PlotType == PlotType.ThreeDimensional)
			{
				distanceFactor += factor;

				this.Invalidate();
			}
		}
		/// <summary>
		/// Рисует координатные оси.
		/// </summary>
		public void DrawAxises()
		{
			if(PlotType == PlotType.TwoDimensional)
			{
				// Six pretransformed line segments in pixel coordinates: the X axis with a
				// 10-pixel arrowhead, then the Y axis with its own.
				CustomVertex.TransformedColored[] verticesAxises = new CustomVertex.TransformedColored[12];
				// A new Direct3D font is created on every call and disposed, with its GDI font, after
				// the text is drawn.
				System.Drawing.Font gdiFont = new System.Drawing.Font("Arial", 10);
				Microsoft.DirectX.Direct3D.Font font = new Microsoft.DirectX.Direct3D.Font(device, gdiFont);

				verticesAxises[0].Position = new Vector4(0, axisY, 0, 1);
				verticesAxises[0].Color = AxisesColor.ToArgb();
				verticesAxises[1].Position = new Vector4(this.Width, axisY, 0, 1);
				verticesAxises[1].Color = AxisesColor.ToArgb();
				verticesAxises[2].Position = new Vector4(this.Width - 10, axisY - 10, 0, 1);
				verticesAxises[2].Color = AxisesColor.ToArgb();
				verticesAxises[3].Position = new Vector4(this.Width, axisY, 0, 1);
				verticesAxises[3].Color = AxisesColor.ToArgb();
				verticesAxises[4].Position = new Vector4(this.Width - 10, axisY + 10, 0, 1);
				verticesAxises[4].Color = AxisesColor.ToArgb();
				verticesAxises[5].Position = new Vector4(this.Width, axisY, 0, 1);
				verticesAxises[5].Color = AxisesColor.ToArgb();
				verticesAxises[6].Position = new Vector4(axisX, this.Height, 0, 1);
				verticesAxises[6].Color = AxisesColor.ToArgb();
				verticesAxises[7].Position = new Vector4(axisX, 0, 0, 1);
				verticesAxises[7].Color = AxisesColor.ToArgb();
				verticesAxises[8].Position = new Vector4(axisX - 10, 10, 0, 1);
				verticesAxises[8].Color = AxisesColor.ToArgb();
				verticesAxises[9].Position = new Vector4(axisX, 0, 0, 1);
				verticesAxises[9].Color = AxisesColor.ToArgb();
				verticesAxises[10].Position = new Vector4(axisX + 10, 10, 0, 1);
				verticesAxises[10].Color = AxisesColor.ToArgb();
				verticesAxises[11].Position = new Vector4(axisX, 0, 0, 1);
				verticesAxises[11].Color = AxisesColor.ToArgb();

				device.VertexFormat = CustomVertex.TransformedColored.Format;
				device.DrawUserPrimitives(PrimitiveType.LineList, 6, verticesAxises);

				// 2-D axises names and divisions
				font.DrawText(null, "X", this.Width - 10, (int)axisY + 10, AxisesColor);
				font.DrawText(null, "Y", (int)axisX - 20, 0, AxisesColor);
				// The lone "0" at the origin is drawn only when tick numbers are off, since
				// DrawNumbers already labels zero.
				if(!ShowNumbers)
				{
					font.DrawText(null, "0", (int)axisX + 7, (int)axisY + 5, AxisesColor);
				}

				font.Dispose();
				gdiFont.Dispose();
			}
			else
			{
				CustomVertex.PositionColored[] verticesAxises = new CustomVertex.PositionColored[6];
				Matrix axesTransform;

				// Same rotation and zoom as the camera but without data normalization, so the axes
				// always span the -1..1 cube.
				axesTransform = Matrix.Scaling(distanceFactor, distanceFactor, distanceFactor) *
				Matrix.RotationAxis(new Vector3((float)Math.Cos((Math.PI / 4f) + vertAxisAngle), -(float)Math.Sin((Math.PI / 4f) + vertAxisAngle), 0), horizAxisAngle) *
				Matrix.RotationZ(vertAxisAngle);

				verticesAxises[0].Position = new Vector3(-1, -1, -1);
				verticesAxises[0].Color = AxisesColor.ToArgb();
				verticesAxises[1].Position = new Vector3(1, -1, -1);
				verticesAxises[1].Color = AxisesColor.ToArgb();
				verticesAxises[2].Position = new Vector3(-1, -1, -1);
				verticesAxises[2].Color = AxisesColor.ToArgb();
				verticesAxises[3].Position = new Vector3(-1, 1, -1);
				verticesAxises[3].Color = AxisesColor.ToArgb();
				verticesAxises[4].Position = new Vector3(-1, -1, -1);
				verticesAxises[4].Color = AxisesColor.ToArgb();
				verticesAxises[5].Position = new Vector3(-1, -1, 1);
				verticesAxises[5].Color = AxisesColor.ToArgb();

				device.Transform.World = axesTransform;
				device.VertexFormat = CustomVertex.PositionColored.Format;
				// Lighting is off for the lines because PositionColored has no normals; it is
				// switched back on for the lit text meshes.
				device.RenderState.Lighting = false;
				device.DrawUserPrimitives(PrimitiveType.LineList, 3, verticesAxises);
				device.VertexFormat = CustomVertex.PositionNormal.Format;
				device.RenderState.Lighting = true;

				// 3-D axises names

				// X axis name
				SetupMaterial(AxisesColor, Color.Black);
				device.RenderState.CullMode = Cull.CounterClockwise;
				device.Transform.World = Matrix.Scaling(0.3f, 0.3f, 0.3f) *
				Matrix.RotationX((float)Math.PI / 2f) *
				Matrix.RotationZ((float)(-Math.PI / 2f)) *
				Matrix.Translation(1, -1, -1) *
				Matrix.Translation(0, 0.1f, -0.1f) *
				axesTransform;
				// A text mesh is built for each name on every frame and disposed after drawing, and
				// the font after the last one.
				System.Drawing.Font textFont = new System.Drawing.Font("Times", 10);
				Mesh textMesh = Mesh.TextFromFont(device, textFont, "X", 0.001f, 0.1f);
				textMesh.DrawSubset(0);
				textMesh.Dispose();

				// Y axis name
				device.Transform.World = Matrix.Scaling(0.3f, 0.3f, 0.3f) *
				Matrix.RotationX((float)Math.PI / 2f) *
				Matrix.Translation(-1, 1, -1) *
				Matrix.Translation(-0.1f, 0, -0.1f) *
				axesTransform;
				textMesh = Mesh.TextFromFont(device, textFont, "Y", 0.001f, 0.1f);
				textMesh.DrawSubset(0);
				textMesh.Dispose();

				// Z axis name
				device.Transform.World = Matrix.Translation(-(minX + maxX) / 2f, -(minY + maxY) / 2f, -(minZ + maxZ) / 2f) *
				Matrix.Scaling(2f / (maxX - minX), 2f / (maxY - minY), 2f / (maxZ - minZ)) *
				Matrix.RotationX((float)Math.PI) *
				Matrix.Translation(-1, -1, 1) *
				Matrix.Scaling(distanceFactor, distanceFactor, distanceFactor) *
				Matrix.RotationAxis(new Vector3((float)Math.Cos((Math.PI /
				4f) + vertAxisAngle), -(float)Math.Sin((Math.PI / 4f) +
				vertAxisAngle), 0), horizAxisAngle) * Matrix.RotationZ(vertAxisAngle);
				device.Transform.World = Matrix.Scaling(0.3f, 0.3f, 0.3f) *
				Matrix.RotationX((float)Math.PI) *
				Matrix.Translation(-1, -1, 1) *
				Matrix.Translation(-0.1f, 0.1f, 0) *
				axesTransform;
				textMesh = Mesh.TextFromFont(device, textFont, "Z", 0.001f, 0.1f);
				textMesh.DrawSubset(0);
				textMesh.Dispose();
				textFont.Dispose();
			}
		}
		/// <summary>
		/// Рисует координатную сетку.
		/// </summary>
		public void DrawGrid()
		{
			if(PlotType == PlotType.TwoDimensional)
			{
				CustomVertex.TransformedColored[] verticesLines = new CustomVertex.TransformedColored[2];
				float pixelX = 0, pixelY = 0;

				verticesLines[0].Color = Color.Silver.ToArgb();
				verticesLines[1].Color = Color.Silver.ToArgb();

				device.VertexFormat = CustomVertex.TransformedColored.Format;

				// нижняя часть оси X
				pixelX = axisX;
				// Grid lines are stepped 40 pixels outward from the axis in both directions, so a
				// line always passes through the origin.
				while(pixelX >= 0)
				{
					verticesLines[0].Position = new Vector4(pixelX, 0, 1, 1);
					verticesLines[1].Position = new Vector4(pixelX, this.Height, 1, 1);

					device.DrawUserPrimitives(PrimitiveType.LineList, 1, verticesLines);

					pixelX -= 40f;
				}

				// верхняя часть оси X
				pixelX = axisX;
				while(pixelX <= this.Width)
				{
					// A line exactly at Width or Height is moved in by one pixel so it stays
					// inside the surface.
					if(pixelX == this.Width)
					{
						pixelX--;
					}

					verticesLines[0].Position = new Vector4(pixelX, 0, 1, 1);
					verticesLines[1].Position = new Vector4(pixelX, this.Height, 1, 1);

					device.DrawUserPrimitives(PrimitiveType.LineList, 1, verticesLines);

					pixelX += 40f;
				}

				// нижняя часть оси Y
				pixelY = axisY;
				while(pixelY >= 0)
				{
					verticesLines[0].Position = new Vector4(0, pixelY, 1, 1);
					verticesLines[1].Position = new Vector4(this.Width, pixelY, 1, 1);

					device.DrawUserPrimitives(PrimitiveType.LineList, 1, verticesLines);

					pixelY -= 40f;
				}

				// верхняя часть оси Y
				pixelY = axisY;
				while(pixelY <= this.Height)
				{
					if(pixelY == this.Height)
					{
						pixelY--;
					}

					verticesLines[0].Position = new Vector4(0, pixelY, 1, 1);
					verticesLines[1].Position = new Vector4(this.Width, pixelY, 1, 1);

					device.DrawUserPrimitives(PrimitiveType.LineList, 1, verticesLines);

					pixelY += 40f;
				}
			}
		}
		/// <summary>
		/// Округляет число для нанесения делений на координатных осях.
		/// </summary>
		/// <param name="value">Число, которое округляется.</param>
		/// <returns>Округленное до 3 знаков число в виде строки, не заканчивающееся нулем.</returns>
		private string FormatNumber(float value)
		{
			// Invariant culture keeps '.' as the separator the trimming below looks for.
			string number = Math.Round(value, 3).ToString(CultureInfo.InvariantCulture);

			if(number.IndexOf(".") > 0)
			{
				// Excess digits are cut to at most three decimals, then trailing zeros removed;
				// e.g. 1.250 becomes "1.25". A value such as 2.000 becomes "2." because the dot is
				// kept.
				if(number.Substring(number.IndexOf(".")).Length > 4)
				{
					number = number.Substring(0, number.IndexOf(".") + 4);
				}

				while(number.EndsWith("0"))
				{
					number = number.TrimEnd(new char[] { '0' });
				}
			}

			return number;
		}
		/// <summary>
		/// Рисует деления на осях координат.
		/// </summary>
		public void DrawNumbers()
		{
			if(PlotType == PlotType.TwoDimensional)
			{
				System.Drawing.Font gdiFont = new System.Drawing.Font("Arial", 8);
				Microsoft.DirectX.Direct3D.Font font = new Microsoft.DirectX.Direct3D.Font(device, gdiFont);

				// шаг по оси X
				float stepX = ((40f / this.Width) * (maxX - minX));
				// шаг по оси Y
				float stepY = ((40f / this.Height) * (maxY - minY));
				// текущие координаты на осях
				float pixelX = 0, pixelY = 0;
				// значения на осях X и Y, соответствующие текущим координатам
				float valueX = 0, valueY = 0;

				// нижняя часть оси X
				pixelX = axisX;
				valueX = 0f;
				while(pixelX >= 0)
				{
					font.DrawText(null, FormatNumber(valueX), (int)pixelX + 7, (int)axisY + 5, AxisesColor);

					pixelX -= 40f;
					valueX -= stepX;
				}

				// верхняя части оси X
				pixelX = axisX;
				valueX = 0f;
				while(pixelX <= this.Width)
				{
					font.DrawText(null, FormatNumber(valueX), (int)pixelX + 7, (int)axisY + 5, AxisesColor);

					pixelX += 40f;
					valueX += stepX;
				}

				// нижняя часть оси Y
				pixelY = axisY;
				valueY = 0f;
				while(pixelY >= 0)
				{
					// The zero mark on Y is skipped because the X pass already printed 0 at the
					// origin.
					if(pixelY != axisY)
					{
						font.DrawText(null, FormatNumber(valueY), (int)axisX + 7, (int)pixelY + 5, AxisesColor);
					}

					pixelY -= 40f;
					// Moving up the screen raises the Y value, hence the opposite sign from the
					// pixel step.
					valueY += stepY;
				}

				// верхняя часть оси Y
				pixelY = axisY;
				valueY = 0f;
				while(pixelY <= this.Height)
				{
					if(pixelY != axisY)
					{
						font.DrawText(null, FormatNumber(valueY), (int)axisX + 7, (int)pixelY + 5, AxisesColor);
					}

					pixelY += 40f;
					valueY -= stepY;
				}

				font.Dispose();
				gdiFont.Dispose();
			}
		}
		/// <summary>
		/// Обработка события, когда клавиша нажата.
		/// </summary>
		/// <param name="sender">Объект, вызывающий событие.</param>
		/// <param name="e">Аргументы события.</param>
		private void PlotBuilder_KeyDown(object sender, KeyEventArgs e)
		{
			if(PlotType == PlotType.ThreeDimensional)
			{
				if(e.KeyCode == Keys.A || e.KeyCode == Keys.NumPad4)
				{
					RotateAroundVertAxis(-(float)(Math.PI / 30f));
				}

				if(e.KeyCode == Keys.D || e.KeyCode == Keys.NumPad6)
				{
					RotateAroundVertAxis((float)(Math.PI / 30f));
				}

				if(e.KeyCode == Keys.W || e.KeyCode == Keys.NumPad8)
				{
					RotateAroundHorizAxis(-(float)(Math.PI / 30f));
				}

				if(e.KeyCode == Keys.S || e.KeyCode == Keys.NumPad2)
				{
					RotateAroundHorizAxis((float)(Math.PI / 30f));
				}

				// Each Rotate call already invalidates, so this repaints again even for keys that
				// rotate nothing.
				this.Invalidate();
			}
		}
		/// <summary>
		/// Обработка события, когда кнопка мыши нажата.
		/// </summary>
		/// <param name="sender">Объект, вызывающий событие.</param>
		/// <param name="e">Аргументы события.</param>
		private void PlotBuilder_MouseDown(object sender, MouseEventArgs e)
		{
			if(PlotType == PlotType.ThreeDimensional)
			{
				prevX = e.X;
				prevY = e.Y;
			}
		}
		/// <summary>
		/// Обработка события, когда курсор мыши передвигается.
		/// </summary>
		/// <param name="sender">Объект, вызывающий событие.</param>
		/// <param name="e">Аргументы события.</param>
		private void PlotBuilder_MouseMove(object sender, MouseEventArgs e)
		{
			if(PlotType == PlotType.ThreeDimensional && (e.Button & MouseButtons.Left) != 0)
			{
				// 90 pixels of drag turns the view by pi radians, i.e. 2 degrees per pixel.
				RotateAroundHorizAxis((float)(e.Y - prevY) * (float)Math.PI / 90f);
				RotateAroundVertAxis((float)-(e.X - prevX) * (float)Math.PI / 90f);

				prevX = e.X;
				prevY = e.Y;
			}
		}
		/// <summary>
		/// Обработка события, когда прокручивается колесика мыши.
		/// </summary>
		/// <param name="sender">Объект, вызывающий событие.</param>
		/// <param name="e">Аргументы события.</param>
		private void PlotBuilder_MouseWheel(object sender, MouseEventArgs e)
		{
			if(PlotType == PlotType.ThreeDimensional)
			{
				// Delta is integer-divided by 120 before scaling, so one notch gives 0.1 and a
				// partial delta below 120 gives 0; e.g. Delta -240 yields -0.2.
				float factor = (e.Delta / 120) * 0.1f;

				// The wheel keeps distanceFactor within 0.3..3; a step that would leave this range
				// is dropped whole rather than clamped.
				if(distanceFactor + factor >= 0.3f && distanceFactor + factor <= 3f)
				{
					ScaleDistance(factor);
				}
			}
		}
		/// <summary>
		/// Обработка события, когда размер изменен.
		/// </summary>
		/// <param name="sender">Объект, вызывающий событие.</param>
		/// <param name="e">Аргументы события.</param>
		private void PlotBuilder_SizeChanged(object sender, EventArgs e)
		{
			foreach(Plot plot in plots.Values)
			{
				// Buffers are rebuilt on resize; the existing buffers are not disposed here before
				// InitializeVertexBuffers runs.
				plot.InitializeVertexBuffers(device);
			}
			// Axis pixels scale with Width and Height, so they must follow each resize.
			CalculateAxises();

			this.Invalidate();
		}
		/// <summary>
		/// Обработка события, когда элемент управления перерисовывается.
		/// </summary>
		/// <param name="sender">Объект, вызывающий событие.</param>
		/// <param name="e">Аргументы события.</param>
		private void PlotBuilder_Paint(object sender, PaintEventArgs e)
		{
			int k = 0;

			device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, this.BackColor, 1.0f, 0);

			device.BeginScene();

			SetupCamera();
			SetupLighting();

			// установка альфа-блендинга для прозрачности
			switch(PlotType)
			{
				case PlotType.TwoDimensional:

					device.RenderState.AlphaBlendEnable = false;
					break;

				case PlotType.ThreeDimensional:

					device.RenderState.AlphaBlendEnable = TransparentSurfaces;
					break;
			}
			// The blend factors are always set but only take effect when alpha blending is on,
			// i.e. in 3-D with TransparentSurfaces.
			device.RenderState.SourceBlend = Blend.SourceAlpha;
			device.RenderState.DestinationBlend = Blend.InvSourceAlpha;

			k = 0;
			while(k < plots.Values.Count)
			{
				//Отображаем объекты на графике.
				if(plots[plots.Keys.ToList()[k]].IsVisible)
				{
					// отображаем точки
					device.VertexFormat = CustomVertex.PositionColored.Format;
					device.RenderState.Lighting = false;
					SetupMaterial(plots[plots.Keys.ToList()[k]].ColorFront, Color.Black);
					device.RenderState.PointSize = plots[plots.Keys.ToList()[k]].PointSize;
					// Points and lines have no facing, so culling is off for them.
					device.RenderState.CullMode = Cull.None;
					device.SetStreamSource(0, plots[plots.Keys.ToList()[k]].VertexBufferPoints, 0);
					device.DrawPrimitives(PrimitiveType.PointList, 0, plots[plots.Keys.ToList()[k]].VerticesPoints.Length);

					// отображаем линии
					device.VertexFormat = CustomVertex.PositionColored.Format;
					device.RenderState.CullMode = Cull.None;
					SetupMaterial(plots[plots.Keys.ToList()[k]].ColorFront, Color.Black);
					device.SetStreamSource(0, plots[plots.Keys.ToList()[k]].VertexBufferLines, 0);
					device.DrawPrimitives(PrimitiveType.LineList, 0, plots[plots.Keys.ToList()[k]].VerticesLines.Length / 2);
					device.RenderState.Lighting = true;

					// отображаем переднюю часть поверхности
					if(plots[plots.Keys.ToList()[k]].IsLevelShaded || constraints.Count != 0)
					{
						device.VertexFormat = CustomVertex.PositionNormalColored.Format;
					}
					else
					{
						device.VertexFormat = CustomVertex.PositionNormal.Format;
					}
					SetupMaterial(plots[plots.Keys.ToList()[k]].ColorFront, plots[plots.Keys.ToList()[k]].ColorBack);
					// The front and back triangle sets are drawn with opposite culling so that
					// each side is lit with its own material, front colour first and back colour
					// second.
					device.RenderState.CullMode = Cull.CounterClockwise;
					device.SetStreamSource(0, plots[plots.Keys.ToList()[k]].VertexBufferFrontTriangles, 0);
					device.DrawPrimitives(PrimitiveType.TriangleList, 0, plots[plots.Keys.ToList()[k]].VerticesFrontTriangles.Length / 3);

					// отображаем заднюю часть поверхности
					if(plots[plots.Keys.ToList()[k]].IsLevelShaded || constraints.Count != 0)
					{
						device.VertexFormat = CustomVertex.PositionNormalColored.Format;
					}
					else
					{
						device.VertexFormat = CustomVertex.PositionNormal.Format;
					}
					SetupMaterial(plots[plots.Keys.ToList()[k]].ColorBack, plots[plots.Keys.ToList()[k]].ColorFront);
					device.RenderState.CullMode = Cull.Clockwise;
					device.SetStreamSource(0, plots[plots.Keys.ToList()[k]].VertexBufferBackTriangles, 0);
					device.DrawPrimitives(PrimitiveType.TriangleList, 0, plots[plots.Keys.ToList()[k]].VerticesBackTriangles.Length / 3);
				}

				k++;
			}

			// отображаем текстуры
			if(PlotType == PlotType.TwoDimensional)
			{
				Sprite sprite = new Sprite(device);

				// The 512-pixel constraint texture is stretched to cover the whole control,
				// matching the 2-D view of the full data range.
				sprite.Transform = Matrix.Scaling(this.Width / constraintTextureSize, this.Height / constraintTextureSize, 1f);

				sprite.Begin(SpriteFlags.AlphaBlend);
				foreach(PlotConstraint pc in constraints.Values)
				{
					sprite.Draw(pc.Texture, Rectangle.Empty, Vector3.Empty, Vector3.Empty, Color.White);
				}
				sprite.End();

				sprite.Dispose();
			}

			// отображение координатной сетки
			if(ShowGrid)
			{
				DrawGrid();
			}

			// отображение координатных осей
			if(ShowAxises)
			{
				DrawAxises();
			}

			// отображение делений на координатных осях
			if(ShowNumbers)
			{
				DrawNumbers();
			}

			// EndScene must come before Present; the grid, axes and numbers are drawn last so they
			// sit on top of the plots.
			device.EndScene();
			device.Present();
		}
		/// <summary>
		/// Освобождает все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">
		/// True, если управляемый ресурс должен быть освобождён;
		/// false - в противном случае.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Код, автоматически созданный конструктором форм Windows

		/// <summary>
		/// Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PlotBuilder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "PlotBuilder";
			this.Size = new System.Drawing.Size(400, 400);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlotBuilder_KeyDown);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PlotBuilder_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PlotBuilder_MouseMove);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.PlotBuilder_MouseWheel);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PlotBuilder_Paint);
			this.SizeChanged += new System.EventHandler(this.PlotBuilder_SizeChanged);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
