/*
 * Loads a whole text file for each resource path, logging the resolved path to the console first.
 */
using System;
using System.IO;

namespace tkd_ai_player
{
    public class TextResourceFileRepository : ITextResourceRepository
    {
        string prefix;

        public TextResourceFileRepository(string pPrefix)
        {
            prefix = pPrefix;
        }

        public string LoadText(string path)
        {
            // The path is plain concatenation, so the prefix needs its own trailing separator:
            // prefix data/ and path ai_player/debug give data/ai_player/debug.txt.
            var resourcePath = prefix + path + ".txt";
            Console.WriteLine("loading:" + resourcePath);
            return File.ReadAllText(resourcePath);
        }
    }
}
