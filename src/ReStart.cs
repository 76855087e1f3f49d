/*
 * Clicking this object's collider reloads the SampleScene scene, starting the game over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReStart : MonoBehaviour
{
    private void OnMouseDown()
    {
        SceneManager.LoadScene("SampleScene");
    }
}
