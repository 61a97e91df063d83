/*
 * Provides one static method that prints hoge to the console.
 */
using System;

namespace WindowsFormsApp1
{
    public static class BanPos
    {
        public static void hoge()
        {
            Console.WriteLine("hoge");
        }
    }
}
