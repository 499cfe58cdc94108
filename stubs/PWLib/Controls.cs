// Replaces the maker's PWLib library, which cannot be had: only the members PiggybackControl calls.
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace PWLib.UserControls
{
    /// <summary>
    /// A panel that draws its caption at the top.
    /// </summary>
    public class ucGroupPanel : Panel
    {
        public string CaptionText { get; set; } = "";

        public Font CaptionFont { get; set; } = DefaultFont;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, CaptionText, CaptionFont, new Point(Padding.Left, Padding.Top), ForeColor);
        }
    }

    public class ucDoubleUpDown : NumericUpDown
    {
        public double DoubleValue { get { return (double)Value; } set { Value = (decimal)value; } }

        public int IntValue { get { return (int)Value; } set { Value = value; } }
    }
}

namespace PWLibForms
{
    /// <summary>
    /// Dark colours for a control and its children.
    /// </summary>
    public static class WinFormsThemer
    {
        internal static readonly Color BackColor = Color.FromArgb(37, 37, 38);
        internal static readonly Color ForeColor = Color.Gainsboro;

        public static Color DefaultButtonBackColor { get; } = Color.FromArgb(62, 62, 66);

        public static void ApplyTheme(Control control)
        {
            control.BackColor = control is Button ? DefaultButtonBackColor : BackColor;
            control.ForeColor = ForeColor;
            foreach (Control child in control.Controls)
                ApplyTheme(child);
        }
    }
}

namespace PWLibZed
{
    public static class GraphTheme
    {
        public static void ApplyDarkMode(ZedGraphControl graph)
        {
            var pane = graph.GraphPane;
            pane.Fill = new Fill(PWLibForms.WinFormsThemer.BackColor);
            pane.Chart.Fill = new Fill(Color.Black);
            pane.Legend.Fill = new Fill(PWLibForms.WinFormsThemer.BackColor);
            pane.Legend.FontSpec.FontColor = PWLibForms.WinFormsThemer.ForeColor;
            foreach (Axis axis in new Axis[] { pane.XAxis, pane.YAxis })
            {
                axis.Color = PWLibForms.WinFormsThemer.ForeColor;
                axis.Title.FontSpec.FontColor = PWLibForms.WinFormsThemer.ForeColor;
                axis.Scale.FontSpec.FontColor = PWLibForms.WinFormsThemer.ForeColor;
                axis.MajorGrid.Color = Color.DimGray;
            }
        }
    }
}
