/*
 * Shows the logged-in username on a lobby label every frame, and on logout clears the saved
 * credentials before ending any active session.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserAccount_Lobby : MonoBehaviour
{
    public Text usernameText;
    private void Update()
    {
        if(UserAccountManager.IsLoggedIn)
        {
            usernameText.text = UserAccountManager.LoggedIn_Username;
        }

    }
    public void LogOut()
    {
        // Emptying the saved name and password keeps the old login from being reused.
        PlayerPrefs.SetString("Name", string.Empty);
        PlayerPrefs.SetString("Pass", string.Empty);
        if (UserAccountManager.IsLoggedIn)
        {
            UserAccountManager.instance.LogOut();
        }
    }
}
