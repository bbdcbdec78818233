/*
 * Prints the compile result for the source file in the first argument; a second argument also
 * saves output there, as an executable if it ends in .exe.
 */
using System;
using System.IO;
using AppFrameCompiler;

class Program
{
    static void Main(string[] args)
    {
        string code = File.ReadAllText(args[0]);
        csCompiler compiler = new csCompiler();
        Console.WriteLine(compiler.compile(code));
        if (args.Length > 1)
            Console.WriteLine(compiler.compileAndSave(code, args[1], args[1].EndsWith(".exe")));
    }
}
