/*
 * Keeps the game state that other scripts read and set through the static gc reference, scatters
 * obstacles along the z axis once on load, and each frame shows the START or OVER object that
 * matches the state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public static GameController gc;

    public GameObject PF_Obstacle;

    public GameObject START;
    public GameObject OVER;

    public int state; // 0 - start; 1 - gameplay; 2 - over

    // Use this for initialization
    void Awake()
    {
        gc = this;

        // Each slot from i = 3 to 299 gets an obstacle with even odds, at z = i * 10, so from 30
        // up to 2990.
        for (int i = 3; i < 300; i++)
        {
            if (Random.Range(0, 2) == 0)
            {
                GameObject go = GameObject.Instantiate(PF_Obstacle);
                go.transform.position = new Vector3(0, 0, i * 10);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (state == 0)
        {
            START.gameObject.SetActive(true);
            OVER.gameObject.SetActive(false);
        }
        if (state == 1)
        {
            START.gameObject.SetActive(false);
            OVER.gameObject.SetActive(false);
        }
        if (state == 2)
        {
            START.gameObject.SetActive(false);
            OVER.gameObject.SetActive(true);
        }

    }
    public void INPUT_PlayAgain()
    {
        SceneManager.LoadScene("scene");
    }

}
