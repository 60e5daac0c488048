/*
 * Keeps the live Settings in Config, which other code changes before calling SaveConfig, and
 * stores it as indented JSON in config.json under the user's application-data folder.
 */
using Newtonsoft.Json;

namespace ModInjector2.Utils;

public static class ConfigManager
{
    public static Settings Config { get; private set; } = new();

    private static string ConfigPath => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Myna Launcher", "config.json");

    public static void GetConfig()
    {
        // A missing file, or one holding the JSON literal null, yields default settings; malformed
        // JSON throws.
        Config = File.Exists(ConfigPath)
            ? JsonConvert.DeserializeObject<Settings>(File.ReadAllText(ConfigPath)) ?? new Settings()
            : new Settings();
    }

    public static void SaveConfig()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath)!);
        File.WriteAllText(ConfigPath, JsonConvert.SerializeObject(Config, Formatting.Indented));
    }
}

public class Settings
{
    public bool ClientsView { get; set; }
    public List<string> CustomDlls { get; set; } = [];
    public bool FirstTimeLaunched { get; set; } = true;
}
