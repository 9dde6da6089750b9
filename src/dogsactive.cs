using UnityEngine;

public class dogsactive : MonoBehaviour
{
    public GameObject[] germanshepherds;
    bool completed;

    // Use this for initialization
    void Start()
    {
        // Restores normal time in case the previous scene left the game paused.
        Time.timeScale = 1.0f;

        // All entries are hidden. gameplay.count picks the one to show and must be a valid index.
        for (int i = 0; i < germanshepherds.Length; i++)
        {

            germanshepherds[i].SetActive(false);
        }
        germanshepherds[gameplay.count].SetActive(true);

    }

    // Update is called once per frame
    void Update()
    {
    }
}
