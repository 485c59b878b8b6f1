/*
 * Reloads the active scene when this object's collider is clicked and released.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Restart : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    void OnMouseUpAsButton()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
