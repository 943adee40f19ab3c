/*
 * Persists the server endpoint and dossier name as JSON in a per-user folder. Load reads them back
 * and Save writes them.
 */
using System.Text.Json;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Models;

/// <summary>
/// Kept in a JSON file under LocalApplicationData, since MAUI Preferences needs a device.
/// </summary>
public class AppSettings
{
    /// <summary>
    /// The path includes the AppDomain friendly name, so apps with different names keep separate
    /// files.
    /// </summary>
    static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "SOLRELIO", AppDomain.CurrentDomain.FriendlyName, "appsettings.json");

    public string EndPointUrl { get; set; } = string.Empty;

    public string DossierName { get; set; } = string.Empty;

    /// <summary>
    /// A missing file gives empty settings, and a file holding JSON null also gives new settings.
    /// Malformed JSON throws.
    /// </summary>
    public static AppSettings Load() =>
        File.Exists(FilePath) ? JsonSerializer.Deserialize<AppSettings>(File.ReadAllText(FilePath)) ?? new() : new();

    public void Save()
    {
        // Creates the folder on the first save and does nothing if it already exists.
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
        File.WriteAllText(FilePath, JsonSerializer.Serialize(this));
    }
}
