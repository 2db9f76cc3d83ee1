using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Entry scene script that loads the scene named "Loading".
/// </summary>
public class eStartLoading : MonoBehaviour
{

    // Use this for initialization
    void Start() {
        SceneManager.LoadScene("Loading");
    }
}
