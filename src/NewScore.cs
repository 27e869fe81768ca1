using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;


//The code below created a Score of a player using network varibles of score that are compeletly seperate to all player versions (custom tailored code platform)
public class NewScore : NetworkBehaviour
{
    //all scripts for score keeping from text to conditionals that are networked and score 
    public const int maxScore = 0;

    //score counter: custom networked Synchornised and syncvar variable that "Hooks" in the variable on to a player
    [SyncVarAttribute(hook="OnChangedScore")]
    public int currentScore;
    public Text scoreText;

    public GameObject wincanvas;
    public GameObject losecanvas;
    //control screen in start screen
    public GameObject controls;
    //canvas UI prefab for the bumped screen
    public Canvas bumpedscreen;

    //the restart button
    public GameObject RestartButton;
    
    //security to decide whetehr or not players should be restarted
    public bool winner;

    public void GiveScore(int amount)
    {
        
        // The score changes only on the server; the SyncVar carries it to clients, where the hook
        // updates the text.
        if (!isServer)
        {
            return;
        }

        currentScore = currentScore + amount;

        //if player has a score 0, they have died

        if (currentScore <= 0)
        {
            //sets the score back to 0
            currentScore = 0;
            Debug.Log("you are at zero");
            
        }
        
        //end game, if player has at least 1 point, game is won
        

        if (currentScore >= 1)
        {
            Debug.Log("YOU WIN THE GAME");

        }
        

    }
    void OnChangedScore(int score)
    {
        // with a hook the SyncVar is not set on clients, so the hook keeps the new score
        currentScore = score;

        //outputs the held score into the score text, for UI , that shows only on player/gives a visual no of score remaining on the level
        scoreText.text = string.Empty + score;
        Debug.Log(score);
    }

    IEnumerator Waitforfalsescreen()
    {
        //wait 2 seconds beofre restarting
        yield return new WaitForSeconds(2);
        // Resets the player's tag, position and winner flag before the restart button appears.
        gameObject.tag = "Player";
        gameObject.transform.position = new Vector3(40, 30, -1);
        winner = false;
        // Any score of 10 or less ends at 0 through the clamp, and only on the server.
        GiveScore(-10);
        RestartButton.gameObject.SetActive(true);
        Debug.Log("waited 2 secs winner back to player");
    }

}
