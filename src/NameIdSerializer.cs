/*
 * Encodes a player as a device id hash and a name in the form "hash::name", and decodes that form
 * back. This device's hash comes from a random int kept in PlayerPrefs and passed through
 * StableHash, so it stays the same across restarts.
 */
using UnityEngine;

public class NameIdSerializer
{
    public int deviceIdHash { get; private set; }
    string _playerName;
    public bool opponentHasPremium { get; private set; }

    private int GetThisDeviceIdHash()
    {
        return StableHash("taekwondo" + thisDeviceId);
    }

    /// <summary>
    /// FNV-1a over the UTF-16 code units: the same value in every run, unlike string.GetHashCode,
    /// so saved opponent keys still match after a restart.
    /// </summary>
    private static int StableHash(string text)
    {
        uint hash = 2166136261;
        foreach (char c in text)
        {
            hash = (hash ^ c) * 16777619;
        }
        return (int)hash;
    }

    private static int thisDeviceId
    {
        get
        {
            int deviceId = PlayerPrefs.GetInt("deviceId", 0);

            // 0 marks an unset id, so a random value is drawn and stored; later calls return the
            // stored value.
            if (deviceId == 0)
            {
                deviceId = Random.Range(int.MinValue, int.MaxValue);
                PlayerPrefs.SetInt("deviceId", deviceId);
            }
            return deviceId;
        }
    }

    public string playerName
    {
        get { return _playerName ?? "Unset"; }
        set { _playerName = value; }
    }

    public string data
    {
        get
        {
            return deviceIdHash + "::" + playerName;
        }
    }

    public void GenerateForThisDevice(string playerName)
    {
        this.playerName = playerName;
        deviceIdHash = GetThisDeviceIdHash();
    }

    /// <summary>
    /// Splits at the first "::". The text after it is the name, and the text before it is the hash,
    /// parsed as an int or run through StableHash when it is not numeric. "42::Ann" gives hash 42
    /// and the name Ann. With no separator, or one at position 0, the whole string must parse as an
    /// int, the name becomes "Unknown", and false is returned if it does not parse.
    /// </summary>
    public bool Decode(string encodedData)
    {
        int splitter = encodedData.IndexOf("::");
        if (splitter > 0)
        {
            int tempDeviceIdHash = 0;
            playerName = encodedData.Substring(splitter + 2);
            if (int.TryParse(encodedData.Substring(0, splitter), out tempDeviceIdHash))
            {
                deviceIdHash = tempDeviceIdHash;
                return true;
            }
            else
            {
                deviceIdHash = StableHash(encodedData.Substring(0, splitter));
                return true;
            }
        }
        else
        {
            playerName = "Unknown";
            int tempDeviceIdHash = 0;
            if (int.TryParse(encodedData, out tempDeviceIdHash))
            {
                deviceIdHash = tempDeviceIdHash;
                return true;
            }
        }
        return false;
    }
}
