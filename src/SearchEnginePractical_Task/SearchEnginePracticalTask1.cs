/*
 * Builds an inverted index that maps each word to the files in one directory containing it, then
 * prints every pair of distinct words that appear together in exactly one file. Main runs three
 * stages, each started by a keypress and stamped with the current time. The first turns each file
 * into (word, file name) pairs, the second folds those pairs into a sorted index of distinct files
 * per word, and the third compares every pair of index entries. Each stage reads only the list
 * built by the stage before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace SearchEngineExcercise_ConsoleBased
{
    class Program
    {
        static void Main(string[] args)
        {
            // Exactly one argument, the directory path, is required; a path containing spaces
            // arrives as several arguments and falls through to the else branch.
            if(args.GetLength(0) == 1)
            {
                var path = args[0];
                List<string> FileNames = new List<string>();

                DirectoryInfo directoryInfo = new DirectoryInfo(path);
                // Only files directly in the directory are read, and only their names are kept;
                // Path.Combine rebuilds each full path when the file is opened.
                foreach (FileInfo fileInfo in directoryInfo.GetFiles())
                {
                    FileNames.Add(fileInfo.Name);
                }
                Console.WriteLine("Files Name Uploaded!\n");
                Console.WriteLine("Token Generation, Press Enter to Start");
                Console.ReadKey();
                Console.WriteLine(DateTime.Now.ToString());


                List<KeyValuePair<string, string>> AllWordsTokens = new List<KeyValuePair<string,string>>();

                StreamReader reader = null;

                foreach (var item in FileNames)
                {
                    reader = new StreamReader(Path.Combine(path, item));
                    string fileContent = reader.ReadToEnd();
                    // Line breaks and tabs become spaces so one split on a single space yields the
                    // words; for example "a\r\nb" becomes "a  b" and splits into "a", "", "b".
                    fileContent = fileContent.Replace('\n', ' ');
                    fileContent = fileContent.Replace('\t', ' ');
                    fileContent = fileContent.Replace('\r', ' ');
                    string[] TokensWithSpace = fileContent.Trim().Split(' ');
                    foreach (var spaceWord in TokensWithSpace)
                    {
                        // Runs of whitespace leave empty strings in the split, and these are
                        // skipped; words keep their case and punctuation, so "Word" and "word."
                        // are separate keys.
                        if (spaceWord != "")
                        {
                            // One pair is added per occurrence, so a word repeated in a file gives
                            // duplicate pairs that the index later collapses.
                            AllWordsTokens.Add(new KeyValuePair<string, string>(spaceWord, item));
                        }
                    }
                    reader = null;
                    fileContent = "";
                }
                Console.WriteLine("Done, Total Tokens Generator:" + AllWordsTokens.Count.ToString() + " Press Enters to Continue");
                Console.WriteLine(DateTime.Now.ToString());
                Console.ReadKey();

                //Generating Inverted Index
                Console.WriteLine("Generate Inverted Index, Press any key to start");
                Console.WriteLine(DateTime.Now.ToString());
                Console.ReadKey();

                // Keys stay ordered by the default string comparer; each value holds the distinct
                // file names for that word in first-seen order.
                SortedList<string, List<string>> InvertedIndex = new SortedList<string, List<string>>();
                foreach (var item in AllWordsTokens)
                {
                    if (InvertedIndex.Keys.IndexOf(item.Key) >= 0)
                    {
                        // Keeping each file only once per word matters for the pair count below,
                        // where a repeated file name could count one shared file twice.
                        if (!InvertedIndex[item.Key].Contains(item.Value))
                        {
                            InvertedIndex[item.Key].Add(item.Value);
                        }
                    }
                    else
                    {
                        List<string> insert = new List<string>();
                        insert.Add(item.Value);
                        InvertedIndex.Add(item.Key, insert);
                    }
                }
                Console.WriteLine("Done, Inverted Index List Created, Total:" + InvertedIndex.Count.ToString() + " (Press any key to continue)");
                Console.WriteLine(DateTime.Now.ToString());
                Console.ReadKey();

                //Two Word Query Search
                Console.WriteLine("Two Word Query Search,Press any key to Start");
                Console.WriteLine(DateTime.Now.ToString());
                Console.ReadKey();
                List<KeyValuePair<string, string>> SearchList = new List<KeyValuePair<string, string>>();

                // Starting the inner index at outer + 1 visits each unordered pair of words once,
                // so the first word of every output pair sorts before the second.
                for (int outer = 0; outer < InvertedIndex.Count - 1; outer++)
                {
                    KeyValuePair<string, List<string>> item1 = InvertedIndex.ElementAt(outer);
                    for (int inner = 1 + outer; inner < InvertedIndex.Count; inner++)
                    {
                        KeyValuePair<string, List<string>> item2 = InvertedIndex.ElementAt(inner);
                        // Counts files common to both words but stops as soon as it reaches two,
                        // since only an exact count of one is kept.
                        int sharedFiles = 0;
                        for (int innerCounter = 0; innerCounter < item1.Value.Count; innerCounter++)
                        {
                            for (int innerCounter2 = 0; innerCounter2 < item2.Value.Count; innerCounter2++)
                            {
                                if (item1.Value[innerCounter] == item2.Value[innerCounter2])
                                {
                                    if(sharedFiles == 0)
                                    {
                                        sharedFiles++;
                                    }
                                    else
                                    {
                                        sharedFiles++;
                                        // For files [a,b] against [b,c] only b matches and the
                                        // count ends at 1, so the pair is kept; [a,b] against
                                        // [a,b] reaches a second match here and is reset to 0
                                        // below, so the pair is dropped.
                                        break;
                                    }
                                }
                            }
                            if (sharedFiles > 1)
                            {
                                sharedFiles = 0;
                                break;
                            }
                        }
                        // Pairs sharing no file also end at 0 and are not listed.
                        if (sharedFiles == 1)
                        {
                            SearchList.Add(new KeyValuePair<string, string>(item1.Key,item2.Key));
                        }
                    }
                }
                foreach (var pair in SearchList)
                {
                    Console.WriteLine(pair.Key + " " + pair.Value);
                }
                Console.WriteLine("Done, Two Word Query Search, Total:" + SearchList.Count.ToString() + " (Press any key to exit)");
                Console.WriteLine(DateTime.Now.ToString());
                Console.ReadKey();
            }
            else
            {
                // Reached when the argument count is anything other than one; ReadKey holds the
                // window until a key is pressed.
                Console.WriteLine("Please check you Arguments Provided on command line/ remove space from arguement if there is any!");
                Console.ReadKey();
            }
        }
    }
}
