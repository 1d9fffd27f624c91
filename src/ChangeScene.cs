/*
 * Shows nexttext at start, then after seven seconds reveals nextscene, hides the text, loads build
 * index 4 if nextindex is set, and removes this component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{

    public GameObject nextscene;
    public GameObject nexttext;
    public bool nextindex;

    void Start()
    {
        nexttext.SetActive(true);
        Invoke("LoadScenes", 7);
    }

    public void LoadScenes()
    {
        nextscene.SetActive(true);
        nexttext.SetActive(false);

        if (nextindex)
        {
            SceneManager.LoadScene(4);//change the scenes with this 
        }
        Destroy(this);
    }
}
