using System.IO;
using PqConfigGenerator;
using Xunit;

public class ConfigGeneratorTests
{
    private static ConfigGenerator Generator(string dir, string variables)
    {
        File.WriteAllText(Path.Combine(dir, "vars.xml"), "<Variables>" + variables + "</Variables>");
        // The template has one placeholder line and one literal line, so the literal line must
        // come through unchanged in every generated file.
        File.WriteAllText(Path.Combine(dir, "generic.cfg"), "port=<port/>\nname=fixed\n");
        return new ConfigGenerator(Path.Combine(dir, "vars.xml"), Path.Combine(dir, "generic.cfg"));
    }

    [Fact]
    public void GeneratesConfigsWithIncrementedValues()
    {
        string dir = TempDir.Create();
        // Start value 100 with Increment 2 means the first Generate writes 100 and the second
        // writes 102.
        ConfigGenerator generator = Generator(dir, "<port Value=\"\" Increment=\"2\">100</port>");
        Assert.True(generator.Generate(Path.Combine(dir, "1.cfg")));
        Assert.True(generator.Generate(Path.Combine(dir, "2.cfg")));
        // Carriage returns are stripped so the check holds whether the generator writes CRLF or LF
        // line endings.
        Assert.Equal("port=100\nname=fixed\n", File.ReadAllText(Path.Combine(dir, "1.cfg")).Replace("\r", ""));
        Assert.Equal("port=102\nname=fixed\n", File.ReadAllText(Path.Combine(dir, "2.cfg")).Replace("\r", ""));
    }

    /// <summary>
    /// Generate must return false, not throw, when a variable has no type attribute, has two (Value
    /// and String), or has an unknown one beside Value.
    /// </summary>
    [Theory]
    [InlineData("<port>100</port>")]
    [InlineData("<port Value=\"\" String=\"\">100</port>")]
    [InlineData("<port Value=\"\" Colour=\"red\">100</port>")]
    public void RefusesVariableWithoutOneKnownType(string variable)
    {
        string dir = TempDir.Create();
        Assert.False(Generator(dir, variable).Generate(Path.Combine(dir, "1.cfg")));
    }
}

internal static class TempDir
{
    public static string Create()
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        return dir;
    }
}
