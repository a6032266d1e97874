// Stand-in for the CAD system's plug-in API (Mrx.Plugin), which can't be had here: an in-memory
// drawing of objects by id, each with its vertices, its xdata and its colour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class DrawingObject
    {
        public string Kind;
        public Point[] Vertices;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public byte[] Color;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, DrawingObject> Objects = new Dictionary<ulong, DrawingObject>();
        private static ulong lastId;

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            return Add("polyline", Read(ref first, count));
        }

        public static ulong LoftSolid(ref ulong first, int count)
        {
            return Add("solid", Read(ref first, count).SelectMany(id => Objects[id].Vertices).ToArray());
        }

        public static void ObjectDelete(ulong id)
        {
            if (!Objects.Remove(id))
            {
                throw new KeyNotFoundException(id.ToString());
            }
        }

        // Turns about the Z axis through the origin, counterclockwise seen from +Z, by degrees.
        public static void ObjectTransform_Z(ulong id, double angle)
        {
            var cos = Math.Cos(angle * Math.PI / 180);
            var sin = Math.Sin(angle * Math.PI / 180);
            Map(id, p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
        }

        private static void Map(ulong id, Func<Point, Point> map)
        {
            var o = Objects[id];
            o.Vertices = o.Vertices.Select(map).ToArray();
        }

        private static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
            {
                for (var i = 0; i < count; i++)
                {
                    items[i] = p[i];
                }
            }
            return items;
        }

        private static ulong Add(string kind, Point[] vertices)
        {
            Objects[++lastId] = new DrawingObject { Kind = kind, Vertices = vertices };
            return lastId;
        }
    }
}
