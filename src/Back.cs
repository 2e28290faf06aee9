/*
 * When Escape is released, resets the level index and asynchronously loads build scene 1.
 */
using UnityEngine;

public class Back : MonoBehaviour {


	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
        {
            LoadLevel.levelIndex= 0;
            Application.LoadLevelAsync(1);
        }

    }
}
