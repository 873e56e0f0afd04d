/*
 * Waits each frame until Initializer.isInitialized is true, then loads TitleScene and destroys its
 * own object, which DontDestroyOnLoad kept alive across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BootManager : MonoBehaviour {
	
	void Start () {
        DontDestroyOnLoad(this.gameObject);
        StartCoroutine(WaitInitialize());
    }

	private IEnumerator WaitInitialize()
    {
        while(!Initializer.isInitialized)
        {
            yield return null;
        }
        SceneManager.LoadScene("TitleScene");
        Destroy(this.gameObject);
    }
	
}
