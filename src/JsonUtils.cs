using System.Collections.Generic;

/// <summary>
/// Operations that make easy to get values from JSON response.
/// </summary>
public static class JsonUtils
{
   /// <summary>
   /// Gets value from parsed json dictionary.
   /// </summary>
   /// <typeparam name="T">Data type.</typeparam>
   /// <param name="jsonDictionary">Parsed json dictionary.</param>
   /// <param name="key">Key to the json dictionary.</param>
   /// <returns>Returns value.</returns>
   public static T GetValue<T>(this Dictionary<string, object> jsonDictionary, string key)
   {
      // Throws KeyNotFoundException for a missing key and InvalidCastException for a wrong type;
      // no conversion is done.
      return (T)jsonDictionary[key];
   }
}
