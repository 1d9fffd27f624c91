/*
 * Shows nexttext at start and, seven seconds later, reveals nextscene, hides the text and, when
 * nextindex is true, loads the scene named MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OutroChangeScene : MonoBehaviour
{
    public GameObject nextscene;
    public GameObject nexttext;
    public bool nextindex;

    void Start()
    {
        nexttext.SetActive(true);
        // Invoke looks up LoadScenes by its string name, so renaming that method stops it from
        // being called.
        Invoke("LoadScenes", 7);
    }

    public void LoadScenes()
    {
        nextscene.SetActive(true);
        nexttext.SetActive(false);

        if (nextindex)
        {
            SceneManager.LoadScene("MainMenu");//change the scenes with this 
        }
        Destroy(this);
    }

    // Update is called once per frame
    void Update()
    {
    }
}   
