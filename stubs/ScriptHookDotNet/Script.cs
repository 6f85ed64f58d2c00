// STAND-IN FOR SCRIPTHOOKDOTNET AND THE GAME: THE SCRIPT, ITS SETTINGS FILE AND THE SCREEN IT DRAWS ON //
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace GTA
{
    public class Script
    {
        // THE INI FILE THAT THE HOST HANDS THE NEXT SCRIPT //
        public static string SettingsFileName;

        /// <summary>
        /// NOTHING READS INTERVAL HERE: A TICK COMES ONLY WHEN THE HOST CALLS DOTICK, WHEREAS
        /// SCRIPTHOOKDOTNET RAISES TICK EVERY INTERVAL MILLISECONDS.
        /// </summary>
        public int Interval;
        public SettingsFile Settings;

        public event EventHandler Tick;
        public event EventHandler<GraphicsEventArgs> PerFrameDrawing;

        public Script()
        {
            Settings = new SettingsFile(SettingsFileName);
        }

        public Player Player
        {
            get { return Game.LocalPlayer; }
        }

        // THE HOST RAISES ONE TICK //
        public void DoTick()
        {
            if (Tick != null)
                Tick(this, EventArgs.Empty);
        }

        // THE HOST RAISES ONE FRAME //
        public void DoFrame(Graphics screen)
        {
            if (PerFrameDrawing != null)
                PerFrameDrawing(this, new GraphicsEventArgs(screen));
        }
    }

    public class SettingsFile
    {
        private Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        // READ [CATEGORY] SECTIONS AND NAME=VALUE LINES, IF THE FILE IS THERE //
        public SettingsFile(string fileName)
        {
            string category = "";

            if (fileName == null || !File.Exists(fileName))
                return;

            foreach (string line in File.ReadAllLines(fileName))
            {
                string text = line.Trim();
                int equals = text.IndexOf('=');

                if (text.StartsWith("[") && text.EndsWith("]"))
                    category = text.Substring(1, text.Length - 2).Trim();
                else if (equals > 0)
                    values[category + "/" + text.Substring(0, equals).Trim()] = text.Substring(equals + 1).Trim();
            }
        }

        private string GetValue(string name, string category)
        {
            string value;
            values.TryGetValue(category + "/" + name, out value);
            return value;
        }

        public float GetValueFloat(string name, string category, float defaultValue)
        {
            float result;
            return float.TryParse(GetValue(name, category), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public int GetValueInteger(string name, string category, int defaultValue)
        {
            int result;
            return int.TryParse(GetValue(name, category), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public Keys GetValueKey(string name, string category, Keys defaultValue)
        {
            Keys result;
            return Enum.TryParse(GetValue(name, category), true, out result) ? result : defaultValue;
        }
    }

    public enum FontScaling
    {
        Pixel
    }

    public class GraphicsEventArgs : EventArgs
    {
        public Graphics Graphics;

        public GraphicsEventArgs(Graphics graphics)
        {
            Graphics = graphics;
        }
    }

    // DRAWS ON A BITMAP THAT STANDS FOR THE GAME'S 1280x720 SCREEN //
    public class Graphics
    {
        public Bitmap Screen = new Bitmap(1280, 720);
        private System.Drawing.Graphics screen;

        // A NEW FRAME STARTS BLACK //
        public Graphics()
        {
            screen = System.Drawing.Graphics.FromImage(Screen);
            screen.Clear(Color.Black);
        }

        // THE RADAR SITS IN THE LOWER LEFT, FAR ENOUGH IN FOR THE FUEL GAUGE LEFT OF IT //
        public RectangleF GetRadarRectangle(FontScaling scaling)
        {
            return new RectangleF(64, 480, 208, 208);
        }

        public void DrawRectangle(RectangleF rectangle, Color color)
        {
            // A NEGATIVE WIDTH OR HEIGHT REACHES LEFT OR UP FROM THE CORNER //
            using (SolidBrush brush = new SolidBrush(color))
                screen.FillRectangle(brush, Math.Min(rectangle.Left, rectangle.Right), Math.Min(rectangle.Top, rectangle.Bottom), Math.Abs(rectangle.Width), Math.Abs(rectangle.Height));
        }

        public void DrawLine(PointF from, PointF to, float width, Color color)
        {
            using (Pen pen = new Pen(color, width))
                screen.DrawLine(pen, from, to);
        }
    }
}
