/*
 * Runs the single-player scene: it turns on the night sky from a saved setting, spawns skull balls
 * on a timer, and handles menu scene loads and pausing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SinglePlayermanager : MonoBehaviour
{
	public GameObject skullball;
	public GameObject[] sp;
	public GameObject loading;
	public GameObject panel;
	public GameObject wincan;
	public GameObject night;
	// Start is called before the first frame update
	public void Start()
	{
		if (PlayerPrefs.GetInt("sky") == 1)
		{
			night.SetActive(true);
		}

		// The first ball comes after 10 s, then one every 0.65 s. This timer runs on scaled time,
		// so pausing also stops spawning.
		InvokeRepeating("CmdSpawnBall", 10f, 0.65f);
	}

	void CmdSpawnBall()
	{

		// The integer Random.Range excludes its upper bound, so any spawn point can be picked and
		// the index stays in range.
		Vector3 spawnpoint = sp[Random.Range(0, sp.Length)].transform.position;

		GameObject t = Instantiate(skullball, spawnpoint, Quaternion.identity) as GameObject;

	}



	public void TransitionSingle()
	{
		SceneManager.LoadScene(4);
	}

	public void TransitionMulti()
	{
		SceneManager.LoadScene("LoginMenu");
	}

	public void TransitionHats()
	{
		SceneManager.LoadScene("itemscene2");
		loading.gameObject.SetActive(true);
	}

	public void TransitionSettings()
	{
		SceneManager.LoadScene("Settings");
	}

	public void PauseButton()
	{
		Time.timeScale = 0;
		panel.SetActive(true);
		wincan.SetActive(false);
	}

	public void Resume()
	{
		panel.SetActive(false);
		Time.timeScale = 1;
	}
}
