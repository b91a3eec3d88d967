// Stand-in for the agent host's tools (ASETool): the logger writes plain lines, without colour.
using System;
using NLua;
using UnityEngine;

namespace ASETool
{
    public static class ColoredLogger
    {
        public static void LogDebug(Color color, string format, params object[] args)
        {
            Console.Out.WriteLine(format, args);
        }

        public static void LogError(Color color, string format, params object[] args)
        {
            Console.Error.WriteLine(format, args);
        }
    }

    public static class LuaTableExtensions
    {
        /// <summary>
        /// The table's elements 1..n, up to the first nil.
        /// </summary>
        public static T[] LuaTable2Array<T>(this LuaTable table)
        {
            var list = new System.Collections.Generic.List<T>();
            for ( long i = 1; table[i] != null; i++ )
            {
                list.Add((T)table[i]);
            }
            return list.ToArray();
        }
    }
}
