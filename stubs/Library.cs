// Replacements for small outside libraries, written from the game's calls: PlayerPrefsX (arrays
// and bools over PlayerPrefs), PoolingSystem (reusable copies of prefabs), PathologicalGames'
// pool dictionary and the UUnit finish states.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

public static class PlayerPrefsX
{
    static T[] Get<T>(string key) { return PlayerPrefs.HasKey(key) ? JsonConvert.DeserializeObject<T[]>(PlayerPrefs.GetString(key)) : new T[0]; }
    public static void SetStringArray(string key, string[] value) { PlayerPrefs.SetString(key, JsonConvert.SerializeObject(value)); }
    public static string[] GetStringArray(string key) { return Get<string>(key); }
    public static void SetIntArray(string key, int[] value) { PlayerPrefs.SetString(key, JsonConvert.SerializeObject(value)); }
    public static int[] GetIntArray(string key) { return Get<int>(key); }
    public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
    public static bool GetBool(string key) { return PlayerPrefs.GetInt(key, 0) == 1; }
}

public class PoolingSystem : MonoBehaviour
{
    public static PoolingSystem Instance;
    public GameObject[] PooledPrefabs;
    readonly Dictionary<string, List<GameObject>> copies = new Dictionary<string, List<GameObject>>();

    void Awake() { Instance = this; }

    public GameObject InstantiateAPS(string itemName, Vector3 position, Quaternion rotation)
    {
        GameObject prefab = PooledPrefabs.FirstOrDefault(p => p.name == itemName);
        if (prefab == null)
        {
            Debug.LogError("PoolingSystem: no pooled item named " + itemName);
            return null;
        }
        if (!copies.TryGetValue(itemName, out List<GameObject> list)) copies[itemName] = list = new List<GameObject>();
        list.RemoveAll(c => c == null);
        GameObject copy = list.FirstOrDefault(c => !c.activeSelf);
        if (copy == null)
        {
            copy = (GameObject)Instantiate(prefab, position, rotation);
            list.Add(copy);
            return copy;
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        copy.SetActive(true);
        return copy;
    }
}

public static class PoolingSystemExtensions
{
    public static void DestroyAPS(this GameObject go) { go.SetActive(false); }
}

namespace PathologicalGames
{
    public class SpawnPoolsDict : Dictionary<string, Object> { }
}

namespace PlayFab.UUnit
{
    public enum UUnitFinishState { PENDING, PASSED, FAILED, SKIPPED }
}
