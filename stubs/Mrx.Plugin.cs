// Stand-in for the CAD program's plug-in API (Mrx.Plugin), not the real host: it keeps one
// drawing in memory so that what a draw method makes can be read back.
using System;
using System.Collections.Generic;
namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public class DrawingObject
    {
        public string Kind;
        public List<Point> Points = new List<Point>();
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (byte R, byte G, byte B) Color;
    }

    public static class CCreateObject
    {
        public static readonly SortedDictionary<ulong, DrawingObject> Drawing = new SortedDictionary<ulong, DrawingObject>();
        static ulong lastId;

        static ulong Add(DrawingObject o) { Drawing.Add(++lastId, o); return lastId; }

        public static unsafe ulong CreatePline(ref Point first, int count, bool closed)
        {
            var o = new DrawingObject { Kind = "Pline" };
            fixed (Point* p = &first)
                for (int i = 0; i < count; i++) o.Points.Add(p[i]);
            return Add(o);
        }

        public static unsafe ulong LoftSolid(ref ulong first, int count)
        {
            var o = new DrawingObject { Kind = "Solid" };
            fixed (ulong* ids = &first)
                for (int i = 0; i < count; i++) o.Points.AddRange(Drawing[ids[i]].Points);
            return Add(o);
        }

        public static void ObjectDelete(ulong id) => Drawing.Remove(id);

        public static void ObjectTransform_Z(ulong id, double angle) =>
            Map(id, p => new Point(p.X * Math.Cos(angle) - p.Y * Math.Sin(angle), p.X * Math.Sin(angle) + p.Y * Math.Cos(angle), p.Z));

        public static void ObjectMove(ulong id, Point from, Point to) =>
            Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));

        static void Map(ulong id, Func<Point, Point> f)
        {
            var points = Drawing[id].Points;
            for (int i = 0; i < points.Count; i++) points[i] = f(points[i]);
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) => CCreateObject.Drawing[id].XData[key] = value;

        public static void SetObjectColor(ulong id, byte r, byte g, byte b) => CCreateObject.Drawing[id].Color = (r, g, b);
    }
}
