using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace MelvoVik
{
    /// <summary>
    /// The product as a Launcher.exe.config describes it: the version, the update server's address
    /// and each file with its date. The installed copy and the server's copy have the same form.
    /// </summary>
    public class ProductInfo
    {
        public class FileInfo
        {
            /// <summary>
            /// The path relative to the install folder, with '/' between folders, as the server
            /// also serves it.
            /// </summary>
            public string Name { get; private set; }

            public DateTime Modified { get; private set; }

            public FileInfo(string _name, DateTime _modified)
            {
                Name = _name;
                Modified = _modified;
            }

            public string GetFullPath(string _installDir)
            {
                return Path.Combine(_installDir, Name);
            }
        }

        public string Version { get; private set; }

        public string UpdateUrl { get; private set; }

        public IEnumerable<FileInfo> Files { get; private set; }

        public ProductInfo(string _configPath)
        {
            XmlDocument document = new XmlDocument();
            document.Load(_configPath);
            Version = GetSetting(document, "Version");
            UpdateUrl = GetSetting(document, "UpdateUrl");
            Files = document.SelectNodes("/configuration/files/add").Cast<XmlElement>()
                .Select(e => new FileInfo(e.GetAttribute("key"), DateTime.Parse(e.GetAttribute("value"), CultureInfo.InvariantCulture)))
                .ToList();
        }

        private static string GetSetting(XmlDocument _document, string _key)
        {
            XmlElement setting = _document.SelectSingleNode("/configuration/appSettings/add[@key='" + _key + "']") as XmlElement;
            return setting == null ? null : setting.GetAttribute("value");
        }
    }
}
