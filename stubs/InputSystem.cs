// Stand-in for Unity's Input System: PlayerInput reads its action maps from an .inputactions file.
using System.Text.Json;

namespace UnityEngine.InputSystem;

public class InputValue(object value)
{
    public T Get<T>() => (T)value;
}

public class PlayerInput : Component
{
    Dictionary<string, string[]> maps;

    public string currentActionMap { get; private set; }

    public void Load(string path) =>
        maps = JsonDocument.Parse(File.ReadAllText(path)).RootElement.GetProperty("maps").EnumerateArray().ToDictionary(
            map => map.GetProperty("name").GetString(),
            map => map.GetProperty("actions").EnumerateArray().Select(action => action.GetProperty("name").GetString()).ToArray());

    public void SwitchCurrentActionMap(string mapName)
    {
        if (!maps.ContainsKey(mapName))
        {
            Console.Error.WriteLine($"No action map '{mapName}'");
            return;
        }
        currentActionMap = mapName;
    }

    // Sends On<action> to the GameObject, if the current map has the action.
    public void Perform(string action, object value = null)
    {
        if (maps[currentActionMap].Contains(action))
        {
            gameObject.SendMessage("On" + action, new InputValue(value));
        }
    }
}
