using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//this script displays the score
    
public class HUD : MonoBehaviour
{
    public static HUD instance; //create a singleton for easier access

    Text scoreText;

    private void Awake()
    {
        // Only the first HUD becomes the instance and gets its Text; any later copy keeps
        // scoreText null.
        if (instance == null)
        {
            instance = this;
            scoreText = transform.GetComponent<Text>();
        }
    }

    public void DisplayScore(int score)
    {
        Debug.Log("displayscorecalled");
        scoreText.text = string.Format("{0}", score);
        Debug.Log(score);
    }




}
