/*
 * Compiles C# source text with the CodeDOM compiler and reports the outcome as a string. Every
 * public overload forwards to one private method and fills in defaults: no extra references, an
 * empty output name, and a library rather than an executable. The caller gets "success" or the
 * text of the first error that is not a warning.
 */
using Microsoft.CSharp;
using System.CodeDom.Compiler;

namespace AppFrameCompiler
{
    public class csCompiler
    {
        public string compile(string codeToCompile){
            return compile_save(null, "", false, codeToCompile);
        }

        public string compile(string codeToCompile, string[] referenceAssemblies)
        {
            return compile_save(referenceAssemblies, "", false, codeToCompile);
        }

        public string compileAndSave(string codeToCompile, string outputFileName)
        {
            return compile_save(null, outputFileName, false, codeToCompile);
        }

        public string compileAndSave(string codeToCompile, string outputFileName, bool generateExecutable)
        {
            return compile_save(null, outputFileName, generateExecutable, codeToCompile);
        }

        public string compileAndSave(string codeToCompile, string outputFileName, bool generateExecutable,string[] referenceAssemblies)
        {
            return compile_save(referenceAssemblies, outputFileName, generateExecutable, codeToCompile);
        }

        public string compileAndSave(string codeToCompile, string outputFileName,string[] referenceAssemblies)
        {
            return compile_save(referenceAssemblies, outputFileName, false, codeToCompile);
        }

        
        private string compile_save(string[] referenceAssemblies, string outputFileName, bool isExecutable, string codeToCompile)
        {
            CSharpCodeProvider p = new CSharpCodeProvider();
            ICodeCompiler icc = p.CreateCompiler();
            string[] refAssemblies = { "System.dll" };
            // A null or empty reference list falls back to System.dll alone, so passing an empty
            // array gives the same result as passing null.
            if (referenceAssemblies == null) referenceAssemblies = refAssemblies;
            if (referenceAssemblies.Length < 1) referenceAssemblies = refAssemblies;
            CompilerParameters cpars;
            // An empty name leaves the output location to CompilerParameters; any other name
            // writes the assembly to that file.
            if (outputFileName == "")
                cpars = new CompilerParameters(referenceAssemblies);
            else
                cpars = new CompilerParameters(referenceAssemblies, outputFileName);
            cpars.GenerateExecutable = isExecutable;
            CompilerResults cr = icc.CompileAssemblyFromSource(cpars, codeToCompile);
            // Warnings are skipped. The loop returns at the first real error, so with two errors
            // only the first one's text is reported, and warnings alone still give "success".
            foreach (CompilerError error in cr.Errors)
            {
                if (!error.IsWarning) return error.ErrorText;
            }
            return "success";
        }
    }
}
