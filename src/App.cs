/*
 * Shared helpers: a console logger that writes "[type] message", a process-wide list of forms, an
 * empty default process text, and an inclusive random number picker.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        public static List<Form> TranslateForms { get; } = new List<Form>();

        public static void Debug(string message, string type)
        {
            Console.WriteLine("[{0}] {1}", type, message);
        }
    }

    public static class FrmHelper
    {
        public const string DefaultProcessString = "";
    }

    public class RandomGenerator
    {
        static readonly Random random = new Random();

        public int RandomNumber(int min, int max)
        {
            // Next excludes its upper bound, so max + 1 lets RandomNumber(1, 3) return 1, 2 or 3.
            return random.Next(min, max + 1);
        }
    }
}
