using Microsoft.Win32;

namespace ModInjector2.Utils;

public static class Minecraft
{
    public static string GetVersion()
    {
        // Each package installed for the current user has a key named Name_Version_Architecture__PublisherId.
        using var packages = Registry.CurrentUser.OpenSubKey(
            @"Software\Classes\Local Settings\Software\Microsoft\Windows\CurrentVersion\AppModel\Repository\Packages");
        var package = packages?.GetSubKeyNames().FirstOrDefault(name => name.StartsWith("Microsoft.MinecraftUWP_"));
        return package?.Split('_')[1] ?? string.Empty;
    }
}
