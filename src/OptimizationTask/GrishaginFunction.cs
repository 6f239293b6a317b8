using System;

namespace ParaLab
{
    /// <summary>
    /// Test function of Grishagin's class on the square [0,1]x[0,1]:
    /// f(x,y) = sqrt((S1)^2 + (S2)^2), where
    /// S1 = sum over i,j = 1..7 of A_ij a_ij(x,y) + B_ij b_ij(x,y),
    /// S2 = sum over i,j = 1..7 of C_ij a_ij(x,y) - D_ij b_ij(x,y),
    /// a_ij = sin(i pi x) sin(j pi y), b_ij = cos(i pi x) cos(j pi y),
    /// and the coefficients A, B, C, D are uniform in [-1,1], drawn from a generator seeded by the function's index.
    /// </summary>
    [Serializable]
    public class GrishaginFunction
    {
        /// <summary>
        /// Number of harmonics along each axis
        /// </summary>
        private const int Size = 7;

        /// <summary>
        /// Number of grid cells along each axis in the search for the maximum
        /// </summary>
        private const int GridCells = 100;

        /// <summary>
        /// Coefficients A, B, C, D of the function
        /// </summary>
        private readonly double[,] a = new double[Size, Size], b = new double[Size, Size],
            c = new double[Size, Size], d = new double[Size, Size];

        /// <summary>
        /// Point of the global maximum, found at the first request
        /// </summary>
        private double[] maximumPoint;

        /// <summary>
        /// Creates the function of the given index
        /// </summary>
        /// <param name="index">index of the function, 1..100</param>
        public GrishaginFunction(int index)
        {
            Random random = new Random(index);
            for (int i = 0; i < Size; i++)
                for (int j = 0; j < Size; j++)
                {
                    a[i, j] = 2 * random.NextDouble() - 1;
                    b[i, j] = 2 * random.NextDouble() - 1;
                    c[i, j] = 2 * random.NextDouble() - 1;
                    d[i, j] = 2 * random.NextDouble() - 1;
                }
        }

        /// <summary>
        /// Point (x, y) of the global maximum of the function on [0,1]x[0,1]
        /// </summary>
        public double[] MaximumPoint
        {
            get
            {
                if (maximumPoint == null) maximumPoint = FindMaximum();
                return maximumPoint;
            }
        }

        /// <summary>
        /// Calculates the function
        /// </summary>
        /// <param name="x">coordinate x in [0,1]</param>
        /// <param name="y">coordinate y in [0,1]</param>
        /// <returns>value of the function</returns>
        public double CalculateFunction(double x, double y)
        {
            double[] sx = new double[Size], cx = new double[Size], sy = new double[Size], cy = new double[Size];
            for (int i = 0; i < Size; i++)
            {
                sx[i] = Math.Sin((i + 1) * Math.PI * x);
                cx[i] = Math.Cos((i + 1) * Math.PI * x);
                sy[i] = Math.Sin((i + 1) * Math.PI * y);
                cy[i] = Math.Cos((i + 1) * Math.PI * y);
            }

            double s1 = 0, s2 = 0;
            for (int i = 0; i < Size; i++)
                for (int j = 0; j < Size; j++)
                {
                    double aij = sx[i] * sy[j];
                    double bij = cx[i] * cy[j];
                    s1 += a[i, j] * aij + b[i, j] * bij;
                    s2 += c[i, j] * aij - d[i, j] * bij;
                }
            return Math.Sqrt(s1 * s1 + s2 * s2);
        }

        /// <summary>
        /// Finds the global maximum: every local maximum of the function on a grid
        /// is refined by a compass search, and the best refined point is taken
        /// </summary>
        /// <returns>point of the maximum</returns>
        private double[] FindMaximum()
        {
            double[,] values = new double[GridCells + 1, GridCells + 1];
            for (int i = 0; i <= GridCells; i++)
                for (int j = 0; j <= GridCells; j++)
                    values[i, j] = CalculateFunction((double)i / GridCells, (double)j / GridCells);

            double[] best = null;
            double bestValue = double.MinValue;
            for (int i = 0; i <= GridCells; i++)
                for (int j = 0; j <= GridCells; j++)
                {
                    bool isLocalMaximum = true;
                    for (int di = -1; di <= 1; di++)
                        for (int dj = -1; dj <= 1; dj++)
                        {
                            int ni = i + di, nj = j + dj;
                            if (ni >= 0 && ni <= GridCells && nj >= 0 && nj <= GridCells && values[ni, nj] > values[i, j])
                                isLocalMaximum = false;
                        }
                    if (!isLocalMaximum) continue;

                    double[] point = { (double)i / GridCells, (double)j / GridCells };
                    double value = values[i, j];
                    for (double step = 1.0 / GridCells; step > 1e-12; step /= 2)
                    {
                        bool isMoved = true;
                        while (isMoved)
                        {
                            isMoved = false;
                            for (int k = 0; k < 4; k++)
                            {
                                double x = Math.Min(1, Math.Max(0, point[0] + (k == 0 ? step : k == 1 ? -step : 0)));
                                double y = Math.Min(1, Math.Max(0, point[1] + (k == 2 ? step : k == 3 ? -step : 0)));
                                double newValue = CalculateFunction(x, y);
                                if (newValue > value)
                                {
                                    point[0] = x;
                                    point[1] = y;
                                    value = newValue;
                                    isMoved = true;
                                }
                            }
                        }
                    }
                    if (value > bestValue)
                    {
                        bestValue = value;
                        best = point;
                    }
                }
            return best;
        }
    }
}
