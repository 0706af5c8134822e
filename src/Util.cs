/*
 * Builds Graph API picture paths and turns Graph API JSON answers into string dictionaries. Both
 * parse methods hand each JSON object to Fields, which copies its values out as text before the
 * document is disposed.
 */
using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// Helpers for the Graph API's paths and answers.
/// </summary>
public static class Util
{
    /// <summary>
    /// With id 123, width 50 and height 50, the path is /123/picture?width=50&amp;height=50.
    /// </summary>
    public static string GetPictureURL(string facebookID, int width, int height)
    {
        return "/" + facebookID + "/picture?width=" + width + "&height=" + height;
    }

    /// <summary>
    /// The profile's plain fields, such as id and first_name.
    /// </summary>
    public static Dictionary<string, string> DeserializeJSONProfile(string response)
    {
        using (JsonDocument document = JsonDocument.Parse(response))
        {
            return Fields(document.RootElement);
        }
    }

    /// <summary>
    /// Each friend under friends.data, as a dictionary of its fields.
    /// </summary>
    public static List<object> DeserializeJSONFriends(string response)
    {
        var friends = new List<object>();
        using (JsonDocument document = JsonDocument.Parse(response))
        {
            JsonElement friendsElement, data;
            // A root with no friends or no friends.data gives an empty list; a data value that is
            // not an array throws.
            if (document.RootElement.TryGetProperty("friends", out friendsElement) && friendsElement.TryGetProperty("data", out data))
            {
                foreach (JsonElement friend in data.EnumerateArray())
                {
                    friends.Add(Fields(friend));
                }
            }
        }

        return friends;
    }

    private static Dictionary<string, string> Fields(JsonElement element)
    {
        var fields = new Dictionary<string, string>();
        foreach (JsonProperty property in element.EnumerateObject())
        {
            // Booleans, nulls, objects and arrays are dropped; a number keeps its JSON text, so 42
            // becomes "42", and a repeated name keeps its last value.
            if (property.Value.ValueKind == JsonValueKind.String || property.Value.ValueKind == JsonValueKind.Number)
            {
                fields[property.Name] = property.Value.ToString();
            }
        }

        return fields;
    }
}
