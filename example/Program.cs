/*
 * Loads a JSON object from the path in args[0] and prints it; a second argument names a member
 * that is popped and printed as integers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SimpleJson;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // When no file exists at that path, the object is loaded from Resources instead.
            JsonObject obj = File.Exists(args[0]) ? JsonObject.CreateFromFile(args[0]) : JsonObject.CreateFromResFile(args[0]);
            Console.WriteLine(obj.ToString());
            if (args.Length > 1)
            {
                List<int> numbers;
                obj.pop(args[1], out numbers);
                Console.WriteLine(string.Join(" ", numbers));
            }
        }
    }
}
