using UnityEngine;

/// <summary>
/// To create a gameobject with already attached MonoBehaviour script as component in current running scene.
/// </summary>
public class MonoBehaviourFactory
{
   /// <summary>
   /// Creates gameobject with MonoBehaviour script attached as component to it.
   /// </summary>
   /// <typeparam name="T">MonoBehaviour Type.</typeparam>
   /// <returns>MonoBehaviour implemented script instance.</returns>
   public static T Create<T>() where T : MonoBehaviour
   {
      // The object is named after the type's full name and is created in the current scene.
      GameObject gameobject = new GameObject(typeof(T).FullName);
      return gameobject.AddComponent<T>();
   }
}
