using System;
using System.IO;

namespace ConfigDocView.Tests
{
    static class Files
    {
        // The DCntl stand-in's records (product, options, licences, copy settings).
        public static readonly string Records = Path.Combine(Environment.GetEnvironmentVariable("WINROOT"), "..", "native", "DCntlLibrary.txt");

        // Runs body and puts the given files back as they were (removing those it created, making
        // again the folders of those it deleted).
        public static void Restoring(string[] files, Action body)
        {
            var saved = Array.ConvertAll(files, f => File.Exists(f) ? File.ReadAllBytes(f) : null);
            try { body(); }
            finally
            {
                for (int i = 0; i < files.Length; i++)
                {
                    if (saved[i] != null) { Directory.CreateDirectory(Path.GetDirectoryName(files[i])); File.WriteAllBytes(files[i], saved[i]); }
                    else if (File.Exists(files[i])) File.Delete(files[i]);
                }
            }
        }

        public static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }
    }
}
