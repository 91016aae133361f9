using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScree_Demo_RestartButton : MonoBehaviour
{

    public GameObject restartScreen;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Opens the restart confirmation overlay; does nothing if it is already showing.
    /// </summary>
    public void Press_Demo_RestartButton() {
        if( !restartScreen.activeSelf ) {
            restartScreen.SetActive(true);
        }
    }
}
