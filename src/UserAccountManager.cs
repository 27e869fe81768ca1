using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using DatabaseControl;

public class UserAccountManager : MonoBehaviour
{
    public static UserAccountManager instance;
    public static bool IsLoggedIn;
    public static string LoggedIn_Username;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // a saved name and password log in again
        LogIn(PlayerPrefs.GetString("Name"), PlayerPrefs.GetString("Pass"));
    }

    public void LogIn(string username, string password)
    {
        StartCoroutine(LoginUser(username, password));
    }

    IEnumerator LoginUser(string username, string password)
    {
        IEnumerator request = DCF.Login(username, password);
        while (request.MoveNext())
        {
            yield return request.Current;
        }
        if ((string)request.Current == "Success")
        {
            IsLoggedIn = true;
            LoggedIn_Username = username;
            //kept for the next start and cleared by UserAccount_Lobby.LogOut
            PlayerPrefs.SetString("Name", username);
            PlayerPrefs.SetString("Pass", password);
        }
    }

    public void LogOut()
    {
        IsLoggedIn = false;
        LoggedIn_Username = string.Empty;
        SceneManager.LoadScene("LoginMenu");
    }
}
