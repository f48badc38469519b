using UnityEngine;
using UnityEngine.UI;

public class UI_Events_Manager : MonoBehaviour
{
    public static UI_Events_Manager Instance;

    void Awake()
    {
        // The last instance to wake replaces any earlier one.
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void DisableAnimatorComponent()
    {
        this.gameObject.GetComponent<Animator>().enabled = false;
    }

    public void LoadMainMenuLevel()
    {
        // Loads by build index, so the main menu must stay at index 1 in the build settings.
        Application.LoadLevel(1);
    }
}
