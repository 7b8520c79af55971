// A small working replacement for the level-select plug-in: the chosen level's name and arguments,
// completion saved through PlayerPrefs, and its level-select screen over the game's ten levels.
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public static string arguments;
        public static string currentLevelName;
    }

    public static class MadLevelProfile
    {
        public static void SetCompleted(string levelName, bool completed) =>
            PlayerPrefs.SetInt(levelName + " completed", completed ? 1 : 0);

        public static bool IsCompleted(string levelName) => PlayerPrefs.GetInt(levelName + " completed") == 1;
    }

    /// <summary>
    /// The level-select screen: lists "Level 1" to "Level 10" with their arguments "L1" to "L10",
    /// plays the chosen one in levelScene, and goes back to the first scene on the back key.
    /// </summary>
    public class MadLevelSelect : MonoBehaviour
    {
        public string levelScene;

        void Start()
        {
            for (int i = 1; i <= 10; i++)
                Debug.Log($"Level {i} [L{i}]" + (MadLevelProfile.IsCompleted("Level " + i) ? " completed" : ""));
        }

        void Update()
        {
            if (Input.GetKey(KeyCode.Escape))
                Application.LoadLevel(0);
        }

        public void Choose(string arguments)
        {
            for (int i = 1; i <= 10; i++)
                if (arguments == "L" + i)
                {
                    MadLevel.arguments = arguments;
                    MadLevel.currentLevelName = "Level " + i;
                    Application.LoadLevel(levelScene);
                    return;
                }
            Debug.Log("No level has the arguments " + arguments);
        }
    }
}
