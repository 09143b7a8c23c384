/*
 * Turns a text file of key=value lines into a ToolboxObjectAbout. Lines go into a case-insensitive
 * dictionary, four optional keys become labelled extra pairs, and six keys fill the main fields.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Toolbox.Declarations.Objects;

namespace RENDALOR.Toolbox.Extensions
{
    public static class AboutFileParser
    {
        /// <summary>
        /// Provide an ToolboxObjectAbout with information from 
        /// a ASCII ini like file
        /// </summary>
        public static ToolboxObjectAbout ParseAboutFile(string fileName)
        {
            Dictionary<string, string> document = new Dictionary<string, string>(System.StringComparer.InvariantCultureIgnoreCase);
            foreach (string line in File.ReadAllLines(fileName))
            {
                // Splits at the first '=' only, so "a=b=c" gives key "a" and value "b=c". Neither
                // side is trimmed, so spaces around '=' stay in the key and value.
                int eq = line.IndexOf("=", System.StringComparison.Ordinal);
                if (eq < 0)
                    continue;
                string key = line.Substring(0, eq);
                string value = line.Substring(eq + 1);
                // Add throws on a repeated key, and because the comparer ignores case, "Name" and
                // "NAME" count as the same key.
                document.Add(key, value);
            }

            string val;

            List<AboutTextPair> extraStrings = new List<AboutTextPair>();
            if (document.TryGetValue("pdf_file", out val))
                extraStrings.Add(new AboutTextPair("PDF File", val));
            if (document.TryGetValue("Version", out val))
                extraStrings.Add(new AboutTextPair("Version", val));
            if (document.TryGetValue("Adopted", out val))
                extraStrings.Add(new AboutTextPair("Adopted", val));
            if (document.TryGetValue("RTF", out val))
                extraStrings.Add(new AboutTextPair("RTF", val));
            

            // Missing keys become empty strings, and the extra pairs are passed as null rather
            // than as an empty list when none of the four keys was found.
            return new ToolboxObjectAbout(document.TryGetValue("Description", out val) ? val : "",
                document.TryGetValue("Donator", out val) ? val : "",
                document.TryGetValue("Disclaimer", out val) ? val : "",
                document.TryGetValue("Authors", out val) ? val : "",
                document.TryGetValue("URL", out val) ? val : "",
                document.TryGetValue("Name", out val) ? val : "", 
                null,
                extraStrings.Count>0 ? extraStrings : null);
        }
    }
}
