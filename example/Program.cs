/*
 * Reads key=value arguments into a text map and a number map and passes both to the plug-in's
 * BBT_Z_TM_R_0 action. Main then lists what that action left in the static CCreateObject.Objects:
 * kind and id, vertices, xdata and colour.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;

namespace Example
{
    // The host's part: draws BBT_Z_TM_R_0 from key=value arguments and prints the drawing.
    public static class Program
    {
        public static void Main(string[] args)
        {
            Draw(args);
            foreach (var pair in CCreateObject.Objects)
            {
                var o = pair.Value;
                Console.WriteLine($"{o.Kind} {pair.Key}");
                foreach (var p in o.Vertices)
                {
                    Console.WriteLine($"  vertex {p.X} {p.Y} {p.Z}");
                }
                foreach (var x in o.XData)
                {
                    Console.WriteLine($"  xdata {x.Key}={x.Value}");
                }
                // An object whose colour was never set has a null Color and prints nothing after
                // "color".
                Console.WriteLine($"  color {string.Join(" ", o.Color ?? new byte[0])}");
            }
        }

        public static void Draw(string[] args)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            // Arguments are split at the first '=' only, so each must contain one. A value that
            // parses as a float goes to d and any other to s, and a repeated key keeps its last
            // value: "x=10" gives d["x"] = 10, and "color=#102030" stays in s.
            foreach (var pair in args.Select(arg => arg.Split(new[] { '=' }, 2)))
            {
                if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                {
                    d[pair[0]] = number;
                }
                else
                {
                    s[pair[0]] = pair[1];
                }
            }
            IDrawMethod plugin = new DrawMethod_BBT_Z_TM_R_0.DrawMethod_BBT_Z_TM_R_0();
            var (methodType, method) = plugin.DrawMethod();
            // Every name the plug-in reports maps to its single action. A name reported twice
            // makes ToDictionary throw, and a missing "BBT_Z_TM_R_0" throws KeyNotFoundException.
            var methods = methodType.ToDictionary(type => type, type => method);
            methods["BBT_Z_TM_R_0"](s, d, new List<ulong>());
        }
    }
}
