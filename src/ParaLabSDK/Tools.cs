/*
 * Helpers shared by every task and form: reading a typed decimal number, the messages shown after
 * an entered value was corrected, filling a text template, and the colours used to draw data and
 * to tell cores or series apart.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ParaLab.Properties;

namespace ParaLab
{
    /// <summary>
    /// Common helpers of the program.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Draws the child controls of parent, and theirs in turn, onto bitmap at their places
        /// (offset is parent's place on the bitmap). Mono's DrawToBitmap draws a control without
        /// its children.
        /// </summary>
        public static void DrawControlsToBitmap(Control parent, Bitmap bitmap, Point offset)
        {
            for (int i = parent.Controls.Count - 1; i >= 0; i--)
            {
                Control control = parent.Controls[i];
                if (!control.Visible)
                    continue;
                Rectangle bounds = new Rectangle(offset.X + control.Left, offset.Y + control.Top, control.Width, control.Height);
                control.DrawToBitmap(bitmap, bounds);
                DrawControlsToBitmap(control, bitmap, bounds.Location);
            }
        }

        /// <summary>
        /// Colours that tell cores or result series apart; index i gets entry i modulo the length.
        /// </summary>
        private static readonly Color[] standardColors =
        {
            Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple,
            Color.Brown, Color.DarkCyan, Color.Magenta, Color.Olive, Color.Navy
        };

        /// <summary>
        /// Tells the user that the entered value was not a valid number.
        /// </summary>
        public static void ShowInvalidValueMessage()
        {
            ShowErrorMessage(Resources.ErrorInvalidText);
        }

        /// <summary>
        /// Tells the user that the entered value was below the allowed range.
        /// </summary>
        public static void ShowSmallValueMessage()
        {
            ShowErrorMessage(Resources.ErrorSmallText);
        }

        /// <summary>
        /// Tells the user that the entered value was above the allowed range.
        /// </summary>
        public static void ShowLargeValueMessage()
        {
            ShowErrorMessage(Resources.ErrorLargeText);
        }

        /// <summary>
        /// Reads a typed decimal number with the invariant culture, taking a comma, as the Russian
        /// interface writes it, as the decimal point too. Throws as Double.Parse does.
        /// </summary>
        public static double ParseDouble(string text)
        {
            return Double.Parse(text.Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        private static void ShowErrorMessage(string text)
        {
            MessageBox.Show(text, Resources.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Fills a template that uses the placeholders {0}, {1}, ... with the given values.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="args">The values, in placeholder order.</param>
        /// <returns>The filled text.</returns>
        public static string MakeStringByTemplate(string template, params object[] args)
        {
            return string.Format(template, args);
        }

        /// <summary>
        /// Blends two colours linearly by a value: min gives the light colour, max the dark one,
        /// and values outside min..max are clamped to them.
        /// </summary>
        /// <param name="value">The value to show.</param>
        /// <param name="min">The value shown by the light colour.</param>
        /// <param name="max">The value shown by the dark colour.</param>
        /// <param name="light">The colour of min.</param>
        /// <param name="dark">The colour of max.</param>
        /// <returns>The blended colour.</returns>
        public static Color GetColorByValue(double value, double min, double max, Color light, Color dark)
        {
            double factor = Math.Min(1.0, Math.Max(0.0, (value - min) / (max - min)));
            return Color.FromArgb(
                (int)Math.Round(light.R + (dark.R - light.R) * factor),
                (int)Math.Round(light.G + (dark.G - light.G) * factor),
                (int)Math.Round(light.B + (dark.B - light.B) * factor));
        }

        /// <summary>
        /// Gets the colour of a core or of a result series from a fixed palette, repeated cyclically.
        /// </summary>
        /// <param name="index">The index of the core or series, 0 or more.</param>
        /// <returns>The colour.</returns>
        public static Color GetStandardColor(int index)
        {
            return standardColors[index % standardColors.Length];
        }
    }
}
