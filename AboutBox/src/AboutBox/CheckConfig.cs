/*
 * Describes one check configuration: the check machine type, name, codes, the file name, directory
 * and filter, two images, and a settable list of associated files and associated name. The two
 * constructors set the same fields and differ only in where the images come from. One takes ready
 * Image objects; the other loads both by name through an EncryptedZipReader. The static Prefixes
 * table and ResolvePrefix turn a key into a prefix placed before a name. All properties except
 * AssociatedName and AssociatedFiles can be set only from a constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using MelvoVik.CheckModel;

namespace AboutBox
{
    internal class CheckConfig
    {
        public CheckConfig(Type checkMachine, string[] associatedFiles, string name, string[] codes, string filename, string directory, string filter, Image icon, Image background)
        {
            CheckMachine = checkMachine;
            AssociatedFiles = associatedFiles;
            Name = name;
            Codes = codes;

            Filename = filename;
            Directory = directory;
            Filter = filter;

            Icon = icon;
            Background = background;
        }

        /// <summary>
        /// Both images are read through reader.GetImage, so reader must be non-null, or a
        /// NullReferenceException is thrown before Icon is set.
        /// </summary>
        public CheckConfig(Type checkMachine, string[] associatedFiles, string name, string[] codes,
            string filename, string directory, string filter, EncryptedZipReader reader, string icon, string background)
        {
            CheckMachine = checkMachine;
            AssociatedFiles = associatedFiles;
            Name = name;
            Codes = codes;

            Filename = filename;
            Directory = directory;
            Filter = filter;

            Icon = reader.GetImage(icon);
            Background = reader.GetImage(background);
        }
        /// <summary>
        /// Keys and values are MessageStrings lookups made once, when the type is initialized.
        /// Several keys share one value; for example, the 12103 and 12133 keys both map to the
        /// 12120 string. The collection initializer calls Add, so the ten key strings must all
        /// differ, or type initialization throws.
        /// </summary>
        public static Dictionary<string, string> Prefixes = new Dictionary<string, string>()
        {
            { MessageStrings.Get(12103), MessageStrings.Get(12120) },
            { MessageStrings.Get(12133), MessageStrings.Get(12120) },
            { MessageStrings.Get(12150), MessageStrings.Get(12167) },
            { MessageStrings.Get(12178), MessageStrings.Get(12167) },
            { MessageStrings.Get(12195), MessageStrings.Get(12167) },
            { MessageStrings.Get(12212), MessageStrings.Get(12229) },
            { MessageStrings.Get(12252), MessageStrings.Get(12167) },
            { MessageStrings.Get(12269), MessageStrings.Get(12167) },
            { MessageStrings.Get(12286), MessageStrings.Get(12167) },
            { MessageStrings.Get(12303), MessageStrings.Get(12229) }
        };
        public Type CheckMachine
        {
            get;
            private set;
        }
        public string Name
        {
            get;
            private set;
        }
        public string[] Codes
        {
            get;
            private set;
        }
        public string Filename
        {
            get;
            private set;
        }
        public string Directory
        {
            get;
            private set;
        }
        public string Filter
        {
            get;
            private set;
        }
        public Image Icon
        {
            get;
            private set;
        }

        public Image Background
        {
            get;
            private set;
        }
        /// <summary>
        /// Neither constructor sets this, so it stays null until a caller assigns it; BuildReport
        /// writes it into the report as is.
        /// </summary>
        public string AssociatedName
        {
            get;
            set;
        }
        public string[] AssociatedFiles
        {
            get;
            set;
        }
        /// <summary>
        /// A null key or a key missing from Prefixes gives name back unchanged. A known key gives
        /// its prefix joined before name; for the 12150 key that is the 12167 string followed by
        /// name.
        /// </summary>
        public static string ResolvePrefix(string key, string name)
        {
            if (key == null)
                return name;
            else if (Prefixes.ContainsKey(key))
                return Prefixes[key] + name;
            else
                return name;
        }
    }
}
