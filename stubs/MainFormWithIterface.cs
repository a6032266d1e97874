// Stand-in for the host program that loads the plug-in (MainFormWithIterface), which can't be had
// here: the interface it loads draw methods by, and the tools that write onto the stand-in drawing.
using System;
using System.Collections.Generic;
using Mrx.Plugin;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] methodType, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>
            method) DrawMethod();
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Objects[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            CCreateObject.Objects[id].Color = new[] { r, g, b };
        }
    }
}
