/*
 * Runs an info menu and two scene actions. gotoinfo opens the info panel and hides its button.
 * single, online and controls each show one of three subpanels, giving its tab the active sprite
 * and the other tabs the inactive one. backfrominfo hides every panel and brings the button back.
 * Skip ends the camera's animation and places the camera at a fixed position, and SingleShoot
 * fires a physics bullet from a spawn point.
 */
using UnityEngine;
using UnityEngine.UI;

public class spInfo : MonoBehaviour {

    public GameObject singlepanel;
    public GameObject onlinepanel;
    public GameObject controlpanel;
    public GameObject infopanel;

    public GameObject singletext;
    public GameObject onlinetext;
    public GameObject controltext;

    public GameObject infobutton;

    public GameObject cam;

    public GameObject bulletprefab;
    public Transform bulletspawn;

    public Sprite inactive;
    public Sprite active;


    public void backfrominfo()
    {
        // All three tabs go back to the active sprite, so none of them looks deselected when the
        // menu is opened again.
        singletext.GetComponent<Image>().sprite = active;
        onlinetext.GetComponent<Image>().sprite = active;
        controltext.GetComponent<Image>().sprite = active;
        singlepanel.gameObject.SetActive(false);
        onlinepanel.gameObject.SetActive(false);
        controlpanel.gameObject.SetActive(false);
        infopanel.gameObject.SetActive(false);
        infobutton.gameObject.SetActive(true);
    }

    public void single()
    {
        singletext.GetComponent<Image>().sprite = active;
        onlinetext.GetComponent<Image>().sprite = inactive;
        controltext.GetComponent<Image>().sprite = inactive;
        singlepanel.gameObject.SetActive(true);
        onlinepanel.gameObject.SetActive(false);
        controlpanel.gameObject.SetActive(false);
    }
    
    public void online()
    {
        singletext.GetComponent<Image>().sprite = inactive;
        onlinetext.GetComponent<Image>().sprite = active;
        controltext.GetComponent<Image>().sprite = inactive;
        singlepanel.gameObject.SetActive(false);
        onlinepanel.gameObject.SetActive(true);
        controlpanel.gameObject.SetActive(false);
    }

    public void controls()
    {
        singletext.GetComponent<Image>().sprite = inactive;
        onlinetext.GetComponent<Image>().sprite = inactive;
        controltext.GetComponent<Image>().sprite = active;
        singlepanel.gameObject.SetActive(false);
        onlinepanel.gameObject.SetActive(false);
        controlpanel.gameObject.SetActive(true);
    }

    public void gotoinfo()
    {
        infopanel.SetActive(true);
        infobutton.SetActive(false);
    }

    public void Skip()
    {
        // The Animator is turned off first so that it stops driving the camera and cannot
        // overwrite the position set on the next line.
        cam.GetComponent<Animator>().enabled = false;
        cam.gameObject.transform.position = new Vector3(2.5f, 77.8f, -14.59f);
    }

    public void SingleShoot()
    {
        GameObject bullet = (GameObject)Instantiate(bulletprefab, bulletspawn.position, bulletspawn.rotation);
        // The bullet spawns with bulletspawn's rotation, so its own forward axis points the way
        // the spawn faces, and it moves that way at 10 units per second.
        bullet.GetComponent<Rigidbody>().velocity = bullet.transform.forward * 10;
    }
}
