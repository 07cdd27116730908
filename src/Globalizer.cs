using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The player-facing texts, by key, from the Phrases text asset (a JSON object of key to text).
/// </summary>
public static class Globalizer
{
    private static Dictionary<string, string> phrases;

    /// <summary>
    /// A key without a phrase gives the key itself.
    /// </summary>
    public static string GetLocalizedPhrase(string key)
    {
        if (phrases == null)
        {
            phrases = JsonSerializer.Deserialize<Dictionary<string, string>>(Resources.Load<TextAsset>("Phrases").text);
        }
        string phrase;
        return key != null && phrases.TryGetValue(key, out phrase) ? phrase : key;
    }
}
