using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace SearchEnginePractical_Task.Tests
{
    public class ProgramTests
    {
        // Runs the built program in a terminal (script gives it one, as Console.ReadKey needs),
        // presses Enter for each of its prompts and returns what it printed.
        static string Run(string arguments)
        {
            string program = Path.Combine(AppContext.BaseDirectory, "SearchEnginePractical_Task.dll");
            // The arguments go into the command unquoted, so "one two" reaches the program as two
            // arguments; /dev/null discards the typescript.
            ProcessStartInfo start = new ProcessStartInfo("script", "-qec \"dotnet " + program + " " + arguments + "\" /dev/null");
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            using (Process process = Process.Start(start))
            {
                // Each "\r" is one Enter keypress as a terminal sends it.
                process.StandardInput.Write("\r\r\r\r\r\r\r\r");
                process.StandardInput.Close();
                // Reading to the end before waiting keeps a full output pipe from stalling the
                // program while the test waits.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        // Writes each text into a file of a new temporary folder, beside an empty subfolder that the program
        // must pass over, runs the program on it and deletes the folder.
        static string RunOnFolder(params string[] texts)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "subfolder"));
            for (int i = 0; i < texts.Length; i++)
            {
                File.WriteAllText(Path.Combine(folder, "file" + i.ToString() + ".txt"), texts[i]);
            }
            try
            {
                return Run(folder);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AsksToCheckTheArgumentsUnlessGivenOne()
        {
            Assert.Contains("Please check you Arguments Provided on command line/ remove space from arguement if there is any!", Run(""));
            Assert.Contains("Please check you Arguments Provided on command line/ remove space from arguement if there is any!", Run("one two"));
        }

        [Fact]
        public void CountsTokensOfAllFilesAndTheirDistinctWords()
        {
            // 5 tokens plus 3 make 8. The, cat, sat, on, mat and dog make 6 distinct words,
            // whatever whitespace lies between them.
            string output = RunOnFolder("the cat\r\nsat  on\tmat", "the cat dog\n");
            Assert.Contains("Done, Total Tokens Generator:8 ", output);
            Assert.Contains("Done, Inverted Index List Created, Total:6 ", output);
            Assert.Contains("Two Word Query Search", output);
        }

        [Fact]
        public void PrintsPairsOfWordsThatShareOneFile()
        {
            // Each pair once; a word twice in one file counts that file once; pairs that share both files are left out.
            string output = RunOnFolder("apple berry berry date elder", "apple cherry date elder");
            // The terminal turns each newline into "\r\n". Berry and cherry share no file, so they
            // make no pair either.
            Assert.Contains("apple berry\r\napple cherry\r\nberry date\r\nberry elder\r\ncherry date\r\ncherry elder\r\n"
                + "Done, Two Word Query Search, Total:6 ", output);
        }
    }
}
