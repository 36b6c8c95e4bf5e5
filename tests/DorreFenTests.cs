/*
 * Checks that DorreFen writes to the console only when its config file can be found, and checks
 * how each level is formatted. The test captures console output, moves the config aside and back,
 * and switches the working directory, then undoes all three at the end.
 */
using System;
using System.IO;
using log4net;
using Xunit;

public class DorreFenTests
{
    [Fact]
    public void ConfiguresFromFileAndWritesEachLevel()
    {
        string folder = Directory.GetCurrentDirectory();
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        string config = Path.Combine(AppContext.BaseDirectory, "DorreFen.dll.config");
        // The config is kept in its own temp folder so that this folder can later serve as a
        // working directory that holds only the config.
        string aside = Path.Combine(Directory.CreateTempSubdirectory().FullName, "DorreFen.dll.config");
        try
        {
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            File.Move(config, aside);
            new DorreFen.DorreFen(typeof(DorreFenTests)).Info("nobody", "lost");
            // Without a config file that can be found, nothing may reach the console.
            Assert.Equal("", output.ToString());

            File.Move(aside, config);
            DorreFen.DorreFen log = DorreFen.DorreFen.getDorreFen(typeof(DorreFenTests));
            log.Debug("amy", "m1");
            log.Info("bob", "m2", new ArgumentException("e2"));
            log.Warn("cat", "m3");
            log.Error("dan", "m4", new InvalidOperationException("e4"));
            log.Fatal("eve", "m5");
            string text = output.ToString();
            Assert.Contains("DEBUG DorreFenTests [amy] m1", text);
            // Level names are padded to five characters, so INFO gets two spaces.
            Assert.Contains("INFO  DorreFenTests [bob] m2", text);
            Assert.Contains("System.ArgumentException: e2", text);
            Assert.Contains("WARN  DorreFenTests [cat] m3", text);
            Assert.Contains("ERROR DorreFenTests [dan] m4", text);
            Assert.Contains("System.InvalidOperationException: e4", text);
            Assert.Contains("FATAL DorreFenTests [eve] m5", text);

            // Clears log4net's setup so the next entry proves that Init configured it again, this
            // time from the working directory.
            LogManager.ResetConfiguration();
            File.Move(config, aside);
            Directory.SetCurrentDirectory(Path.GetDirectoryName(aside));
            DorreFen.DorreFen.Init();
            log.Warn("fay", "m6");
            Assert.Contains("WARN  DorreFenTests [fay] m6", output.ToString());
        }
        finally
        {
            // Moves the config back only if it is still set aside.
            if (File.Exists(aside)) File.Move(aside, config);
            Console.SetOut(console);
            Directory.SetCurrentDirectory(folder);
        }
    }
}
