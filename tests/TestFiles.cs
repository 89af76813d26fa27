using System;
using System.IO;

namespace Peltetra.Tests
{
    /// <summary>
    /// Finds examples/ and writes the inputs a test needs into a folder of its own.
    /// </summary>
    static class TestFiles
    {
        public static string Example(string name)
        {
            string directory = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(directory, "Peltetra.sln")))
            {
                directory = Path.GetDirectoryName(directory);
            }
            return Path.Combine(directory, "examples", name);
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "peltetra-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Write(string folder, string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Writes a copy of an example, with each (from, to) pair replaced, into a new folder.</summary>
        public static string Modified(string name, params string[] fromTo)
        {
            string text = File.ReadAllText(Example(name));
            for (int i = 0; i < fromTo.Length; i += 2)
            {
                Xunit.Assert.Contains(fromTo[i], text);
                text = text.Replace(fromTo[i], fromTo[i + 1]);
            }
            return Write(NewFolder(), name, text);
        }

        /// <summary>The example domain and problem joined in one definition.</summary>
        public static string Combined()
        {
            string domain = File.ReadAllText(Example("domain.xml"));
            string problem = File.ReadAllText(Example("problem.xml"));
            int start = problem.IndexOf("<problem", StringComparison.Ordinal);
            int end = problem.IndexOf("</definition>", StringComparison.Ordinal);
            return domain.Replace("</definition>", problem.Substring(start, end - start) + "</definition>");
        }
    }
}
