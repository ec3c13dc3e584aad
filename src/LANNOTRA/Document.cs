using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace LANNOTRA
{
    /// <summary>
    /// The program's settings, caption tables, language list, module data and trace log: plain
    /// UTF-8 text files under the program's system folder. Settings are key=value lines; a caption
    /// table is system\lang\LANGUAGE\ID.txt with one name=caption line a control, in the
    /// dialog's order; the language list is one language a line; the module data is a section a
    /// model, headed [MODEL], of key=value lines.
    /// </summary>
    public static class Document
    {
        internal const string SystemIni = "System.ini";
        internal const string ToolIni = "Tool.ini";
        const string LanguageList = "Language.lst";
        const string ModuleIni = "Module.ini";

        public static List<string> langList = new List<string>();
        public static string usingLang = "English";

        internal static string SystemFile(params string[] names)
        {
            return Path.Combine(Platform.GetAppPath(), "system", Path.Combine(names));
        }

        static string[] ReadLines(string file)
        {
            return File.Exists(file) ? File.ReadAllLines(file, Encoding.UTF8) : new string[0];
        }

        /// <summary>
        /// The name=value pairs of a file in the order they stand, split at the first '='.
        /// </summary>
        static List<KeyValuePair<string, string>> ReadPairs(string file)
        {
            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
            foreach (string line in ReadLines(file))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) pairs.Add(new KeyValuePair<string, string>(line.Substring(0, eq), line.Substring(eq + 1)));
            }
            return pairs;
        }

        internal static Dictionary<string, string> ReadSettings(string name)
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> pair in ReadPairs(SystemFile(name))) settings[pair.Key] = pair.Value;
            return settings;
        }

        static string GetSetting(string name, string key, string defaultValue)
        {
            string value;
            return ReadSettings(name).TryGetValue(key, out value) ? value : defaultValue;
        }

        internal static void WriteSetting(string name, string key, string value)
        {
            Dictionary<string, string> settings = ReadSettings(name);
            settings[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in settings) lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(SystemFile(name), lines, Encoding.UTF8);
        }

        /// <summary>
        /// Reads the font face (0 Arial, else Tahoma), size and style (0 regular, else bold), whether
        /// the release notes show at the start, and the debug switch from the system settings.
        /// </summary>
        public static void LoadSystemPara()
        {
            Var.fontType = Convert.ToInt32(GetSetting(SystemIni, "FontType", "0"));
            Var.fontSize = Convert.ToSingle(GetSetting(SystemIni, "FontSize", "10"), CultureInfo.InvariantCulture);
            Var.fontStype = Convert.ToInt32(GetSetting(SystemIni, "FontStyle", "0"));
            Var.showWhatsNew = GetSetting(SystemIni, "WhatsNew", "1") == "1";
            Utility.Debug = GetSetting(SystemIni, "Debug", "0") == "1";
        }

        public static void DisableWhatsNew()
        {
            WriteSetting(SystemIni, "WhatsNew", "0");
        }

        /// <summary>
        /// Reads back, for io.module.ID, whether its English caption table was saved.
        /// </summary>
        public static void LoadToolINI(ref CIO io)
        {
            io.LangSaved = GetSetting(ToolIni, io.module.ID + ".LangSaved", "0") == "1";
        }

        public static void AddUITextToIO(string name, string text, CIO io)
        {
            io.uiName.Add(name);
            io.uiValue.Add(text);
        }

        /// <summary>
        /// Writes the pairs as the caption table of io.module.ID in language lang, in their order,
        /// and stores io.LangSaved for that ID.
        /// </summary>
        public static void SaveUILanguage(CIO io, string lang, List<string> names, List<string> values, bool flag)
        {
            string file = SystemFile("lang", lang, io.module.ID + ".txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            List<string> lines = new List<string>();
            for (int i = 0; i < names.Count; i++) lines.Add(names[i] + "=" + values[i]);
            File.WriteAllLines(file, lines, Encoding.UTF8);
            WriteSetting(ToolIni, io.module.ID + ".LangSaved", io.LangSaved ? "1" : "0");
        }

        /// <summary>
        /// Fills uiName with the English captions of io.module.ID's table and uiValue, at the same
        /// positions, with the captions of the language in use for the same names, or the English
        /// one where that language has none. Without an English table both lists stay empty.
        /// </summary>
        public static void LoadUIText(ref CIO io)
        {
            io.uiName.Clear();
            io.uiValue.Clear();
            Dictionary<string, string> used = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> pair in ReadPairs(SystemFile("lang", GetSetting(SystemIni, "Language", "English"), io.module.ID + ".txt")))
            {
                if (!used.ContainsKey(pair.Key)) used.Add(pair.Key, pair.Value);
            }
            foreach (KeyValuePair<string, string> pair in ReadPairs(SystemFile("lang", "English", io.module.ID + ".txt")))
            {
                string text;
                io.uiName.Add(pair.Value);
                io.uiValue.Add(used.TryGetValue(pair.Key, out text) ? text : pair.Value);
            }
        }

        public static void LoadLangList()
        {
            langList = new List<string>(ReadLines(SystemFile(LanguageList)));
            usingLang = GetSetting(SystemIni, "Language", "English");
        }

        public static void ChangeLanguage(string name)
        {
            WriteSetting(SystemIni, "Language", name);
            usingLang = name;
        }

        /// <summary>
        /// Stores the language list with the language in use first and the others in their order.
        /// </summary>
        public static void SortUingLang()
        {
            LoadLangList();
            if (langList.Remove(usingLang)) langList.Insert(0, usingLang);
            File.WriteAllLines(SystemFile(LanguageList), langList, Encoding.UTF8);
        }

        /// <summary>
        /// Appends a line to the trace log, system\Trace.log.
        /// </summary>
        public static void TLog(string title, string message)
        {
            File.AppendAllText(SystemFile("Trace.log"), string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}", DateTime.Now, title, message, Environment.NewLine), Encoding.UTF8);
        }

        /// <summary>
        /// Fills io.module from the module data of the model name: library name, type, the RU-87K,
        /// remote 8K and RS-232 controller flags, the lowest firmware of each protocol and the Modbus
        /// parameters. Communication settings are left alone. False when the model is unknown.
        /// </summary>
        public static bool LoadModuleINI(string name, ref CIO io)
        {
            return LoadModule(io, (model, data) => model == name) != null;
        }

        /// <summary>
        /// Fills io.module from the first model whose data match, and returns that model's name, or
        /// null when none does.
        /// </summary>
        internal static string LoadModule(CIO io, Func<string, List<KeyValuePair<string, string>>, bool> match)
        {
            string model = null;
            List<KeyValuePair<string, string>> data = null;
            foreach (string line in ReadLines(SystemFile(ModuleIni)))
            {
                if (line.StartsWith("["))
                {
                    if (model != null && match(model, data)) break;
                    model = line.Trim('[', ']');
                    data = new List<KeyValuePair<string, string>>();
                }
                else if (data != null && line.IndexOf('=') > 0)
                {
                    int eq = line.IndexOf('=');
                    data.Add(new KeyValuePair<string, string>(line.Substring(0, eq), line.Substring(eq + 1)));
                }
            }
            if (model == null || !match(model, data)) return null;

            ModuleInfo m = io.module;
            m.protocolFirmware = new string[Var.protocolFormat.Length];
            m.modbusParameters.Clear();
            foreach (KeyValuePair<string, string> pair in data)
            {
                switch (pair.Key)
                {
                    case "DLL": m.moduleDLL = pair.Value; break;
                    case "Type": m.moduleType = Convert.ToInt16(pair.Value); break;
                    case "RU87K": m.ru87K = pair.Value == "1"; break;
                    case "Remote8K": m.remote8K = pair.Value == "1"; break;
                    case "SubCOM": m.subCOMFlag = pair.Value == "1"; break;
                    case "Modbus": m.modbusParameters.Add(pair.Value.Split(';')); break;
                    default:
                        int protocol = Array.IndexOf(Var.protocolFormat, pair.Key);
                        if (protocol >= 0) m.protocolFirmware[protocol] = pair.Value;
                        break;
                }
            }
            return model;
        }
    }
}
