// Stand-in for the main program that loads draw methods (MainFormWithIterface), not the real host.
// Its Main is the start: plug-in assembly, draw-method name, then key=value pairs; it runs the
// draw method and prints what is left in the drawing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Mrx.Plugin;
namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }

    static class Program
    {
        static void Main(string[] args)
        {
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (var pair in args.Skip(2))
            {
                int eq = pair.IndexOf('=');
                string key = pair.Substring(0, eq), value = pair.Substring(eq + 1);
                if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) d[key] = number;
                else s[key] = value;
            }
            var plugin = Assembly.LoadFrom(Path.GetFullPath(args[0]));
            foreach (var type in plugin.GetTypes().Where(t => typeof(IDrawMethod).IsAssignableFrom(t) && !t.IsAbstract))
            {
                var (names, draw) = ((IDrawMethod)Activator.CreateInstance(type)).DrawMethod();
                if (names.Contains(args[1])) draw(s, d, new List<ulong>());
            }
            foreach (var entry in CCreateObject.Drawing)
            {
                var o = entry.Value;
                Console.WriteLine($"{entry.Key} {o.Kind}");
                Console.WriteLine("  points: " + string.Join(" ", o.Points.Select(p => $"({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})")));
                Console.WriteLine("  xdata: " + string.Join(", ", o.XData.Select(x => $"{x.Key}={x.Value}")));
                Console.WriteLine($"  colour: {o.Color.R}, {o.Color.G}, {o.Color.B}");
            }
        }
    }
}
