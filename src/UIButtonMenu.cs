/*
 * Loads a scene by build index or quits; Application.Quit does nothing in the Editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIButtonMenu : MonoBehaviour
{
    
    public void LoadScene(int i)
    {
        SceneManager.LoadScene(i);
    }
    
    public void CloseApplication()
    {
        Application.Quit();
    }
}
