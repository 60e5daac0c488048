/*
 * Checks that imported DLL paths and the first-start flag written by SaveConfig come back after
 * GetConfig reloads the file, starting from defaults in an empty temporary folder.
 */
using ModInjector2.Utils;
using Xunit;

namespace ModInjector2.Tests;

public class ConfigManagerTests
{
    [Fact]
    public void ImportedDllsAndFirstStartFlagSurviveARestart()
    {
        // The settings live in the application-data folder, which XDG_CONFIG_HOME sets here.
        var folder = Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        try
        {
            // With no file yet, GetConfig must give the defaults checked next.
            ConfigManager.GetConfig();
            Assert.Empty(ConfigManager.Config.CustomDlls);
            Assert.True(ConfigManager.Config.FirstTimeLaunched);

            ConfigManager.Config.CustomDlls.Add(@"C:\Clients\Mod.dll");
            ConfigManager.Config.FirstTimeLaunched = false;
            ConfigManager.SaveConfig();
            ConfigManager.GetConfig();

            Assert.Equal([@"C:\Clients\Mod.dll"], ConfigManager.Config.CustomDlls);
            Assert.False(ConfigManager.Config.FirstTimeLaunched);
        }
        finally
        {
            // Clearing the variable and deleting the folder keep later tests from finding this
            // config.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Directory.Delete(folder, true);
        }
    }
}
