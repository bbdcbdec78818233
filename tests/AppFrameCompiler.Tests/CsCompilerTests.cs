/*
 * Checks csCompiler through xunit facts that expect the string "success" or compiler error text,
 * covering in-memory compiles, warnings, reference assemblies, and saved outputs loaded back by
 * reflection.
 */
using System.IO;
using System.Reflection;
using AppFrameCompiler;
using Xunit;

public class CsCompilerTests
{
    /// <summary>
    /// Compiles only with System.Xml.dll referenced, so it tells an empty reference list apart from
    /// an explicit one.
    /// </summary>
    const string Xml = "class A { public System.Xml.XmlDocument D = new System.Xml.XmlDocument(); }";
    readonly csCompiler c = new csCompiler();

    static string Temp(string name)
    {
        // The random name keeps repeated runs from writing the same file; the suffix sets the
        // extension.
        return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + name);
    }

    [Fact]
    public void CompilesInMemory()
    {
        Assert.Equal("success", c.compile("class A { }"));
    }

    [Fact]
    public void WarningsAreNotErrors()
    {
        // An unused local only warns, while an undefined name is an error whose text is returned.
        Assert.Equal("success", c.compile("class A { void M() { int x; } }"));
        Assert.Contains("does not exist", c.compile("class A { void M() { int x; } int N() { return y; } }"));
    }

    [Fact]
    public void CompilesAgainstReferenceAssemblies()
    {
        Assert.NotEqual("success", c.compile(Xml, new string[0]));
        Assert.Equal("success", c.compile(Xml, new[] { "System.dll", "System.Xml.dll" }));
    }

    [Fact]
    public void SavesLibrary()
    {
        string dll = Temp(".dll");
        Assert.Equal("success", c.compileAndSave("public class A { }", dll));
        Assert.NotNull(Assembly.LoadFile(dll).GetType("A"));
    }

    [Fact]
    public void SavesExecutable()
    {
        string exe = Temp(".exe");
        Assert.Equal("success", c.compileAndSave("class P { static void Main() { } }", exe, true));
        Assert.NotNull(Assembly.LoadFile(exe).EntryPoint);
    }
}
