/*
 * Computes the geometry for animating data packages. A pipe between two points is drawn either as
 * a straight segment or as a shallow circular arc, and a package's position is interpolated along
 * it step by step. GetArcArguments supplies the circle and angles used by both
 * GetIntermediatePoint and HighlightPipe, so a moving package follows the pipe exactly as it is
 * drawn. GetIntermediatePointOnPath splits longer paths into straight legs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace ParaLab
{
    /// <summary>
    /// Path is a List reference, so every copy of this struct shares the same list.
    /// </summary>
    public struct DataVisualizationScheme
    {
        public int ComputerFrom;
        public int ComputerTo;
        public Bitmap PackageImage;
        public List<Point> Path;

        public DataVisualizationScheme(int computerFrom, int computerTo, Bitmap packageImage, List<Point> path)
        {
            ComputerFrom = computerFrom;
            ComputerTo = computerTo;
            PackageImage = packageImage;
            Path = path;
        }
    }

    public static class DataExchangeTools
    {
        /// <summary>
        /// Steps per transfer; equals the 3 legs of 10 steps and the 5 legs of 6 steps used in
        /// GetIntermediatePointOnPath.
        /// </summary>
        public const int MaxDataSteps = 30;

        public static void GetArcArguments(Point p1, Point p2, out RectangleF rect, out float startAngle, out float sweepAngle)
        {
            // R is half the chord, H is a bulge of 20% of R, and radius is the circle through both
            // ends with that bulge: points 100 apart give R = 50, H = 10, radius = 2600 / 20 =
            // 130. Coincident points give R = H = 0 and a NaN radius.
            float R = (float)Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y)) / 2;
            float H = R * 0.2F;

            float radius = (float)(((double)R * R + (double)H * H) / (H * 2.0));

            float xCenter, yCenter;

            // Points within 5 pixels horizontally form a vertical pipe whose center lies left of
            // p1, so the arc bulges right. Otherwise the center lies above p1.Y and the arc bulges
            // down, with p2 expected on the same row.
            if (Math.Abs(p1.X - p2.X) <= 5)
            {
                xCenter = p1.X - (radius - H);
                yCenter = (p1.Y + p2.Y) / 2F;
            }
            else
            {
                xCenter = (p1.X + p2.X) / 2F;
                yCenter = p1.Y - (radius - H);
            }

            rect = new RectangleF(xCenter - radius, yCenter - radius, radius * 2, radius * 2);

            // DrawArc angles are in degrees, clockwise from +X, and each branch traces from p1 to
            // p2. With asin(50/130) ≈ 22.6, a downward vertical pipe sweeps from -22.6 to +22.6,
            // and a left-to-right pipe starts at 112.6 and sweeps -45.2.
            if (Math.Abs(p1.X - p2.X) <= 5)
            {
                if (p1.Y < p2.Y)
                {
                    startAngle = (float)(-Math.Asin((double)R / radius) * 180 / (float)Math.PI);
                    sweepAngle = -startAngle * 2;
                }
                else
                {
                    startAngle = (float)(Math.Asin((double)R / radius) * 180 / (float)Math.PI);
                    sweepAngle = -startAngle * 2;
                }
            }
            else
                if (p1.X < p2.X)
                {
                    startAngle = (float)(Math.Asin((double)R / radius) * 180 / (float)Math.PI) + 90;
                    sweepAngle = (float)((90.0 - startAngle) * 2);
                }
                else
                {
                    startAngle = (float)(Math.Acos((double)R / radius) * 180 / (float)Math.PI);
                    sweepAngle = (float)((90.0 - startAngle) * 2);
                }
        }

        public static Point GetIntermediatePoint(Point p1, Point p2, int step, int maxSteps, bool isSegment)
        {
            // Integer interpolation: step 0 gives p1, step maxSteps gives p2, and in-between
            // coordinates truncate toward zero.
            if (isSegment)
                return new Point(p1.X + (p2.X - p1.X) * step / maxSteps, p1.Y + (p2.Y - p1.Y) * step / maxSteps);
            else
            {
                RectangleF R = new RectangleF();
                float startAngle = 0;
                float sweepAngle = 0;

                GetArcArguments(p1, p2, out R, out startAngle, out sweepAngle);

                // Converts the interpolated angle to radians and takes the point at that angle on
                // the circle around the rectangle's center, truncated to int.
                float currentAngle = (float)((startAngle + sweepAngle * (double)step / maxSteps) * (float)Math.PI / 180);
                return new Point((int)(R.X + R.Width / 2 + R.Width / 2 * Math.Cos(currentAngle)), (int)(R.Y + R.Height / 2 + R.Height / 2 * Math.Sin(currentAngle)));
            }
        }

        public static Point GetIntermediatePointOnPath(List<Point> path, int step, int maxSteps)
        {
            switch (path.Count)
            {
                // Three legs of 10 steps each. (step - 1) / 10 picks the leg, so step 10 lands
                // exactly on path[1] and step 15 is the midpoint of leg 1. maxSteps is ignored
                // here, and step must stay within 0..30.
                case 4:
                    int currentIndex = step == 0 ? 0 : (step - 1) / 10;
                    return GetIntermediatePoint(path[currentIndex], 
                                                path[currentIndex + 1], 
                                                step - currentIndex * 10, 10, true);
                case 6:
                    currentIndex = step == 0 ? 0 : (step - 1) / 6;
                    return GetIntermediatePoint(path[currentIndex],
                                                path[currentIndex + 1],
                                                step - currentIndex * 6, 6, true);
                // Any other point count moves only between the first two points.
                default:
                    return GetIntermediatePoint(path[0], path[1], step, maxSteps, true);
            }
        }

        public static void HighlightPipe(Graphics g, Pen pen, Point p1, Point p2, bool isSegment)
        {
            if (isSegment)
                g.DrawLine(pen, p1, p2);
            else
            {
                RectangleF R = new RectangleF();
                float startAngle = 0;
                float sweepAngle = 0;

                GetArcArguments(p1, p2, out R, out startAngle, out sweepAngle);

                g.DrawArc(pen, R, startAngle, sweepAngle);
            }
        }
    }
}
