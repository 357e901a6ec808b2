using UnityEngine;
using System.Collections;

public class PlayButtonCharacterSelect : MonoBehaviour
{
    public float WaitingTime;            //Wait time for button to behave

    public GameObject[] ObjectsToEnable; //Game objects to enable
    public GameObject[] ObjectsToDisable;//Game objects to disable

    public int CoinNeeded = 0;           //Coin required to unlock the character
    public GameObject TouchCharacterGUI; //Touch for character gui
    public GameObject PlayButtonTexture; //The Play button texture

    public bool flag = true;             //To check if character needs to be unlocked or already unlocked
    /// <summary>
    /// Pressing scales by 0.8 and releasing by 1.25, so a matched press and release returns the
    /// button to its original size.
    /// </summary>
    void OnMouseDown()                   //Resizing
    {
        PlayButtonTexture.transform.localScale *= 0.8f;
    }
    void OnMouseUp()                     //Resizing
    {
        PlayButtonTexture.transform.localScale *= 1.25f;
        StartCoroutine(waitForSprite());
    }
    IEnumerator waitForSprite()         //Wait for animation to complete
    {
        yield return new WaitForSeconds(WaitingTime);
        ButtonFunction();
    }
    void ButtonFunction()               //Play the required functions
    {
        // A true flag means the character can be played. Otherwise the coin total decides between
        // unlocking it and opening a purchase.
        if (flag)                       //If enough coins are present go to the in game level
        {
            CharacterStart.instance.StartCharacter();
            foreach (GameObject Obj in ObjectsToEnable)
            {
                Obj.SetActive(true);
                // guiTexture is null on objects without that component, so only objects that have
                // one are toggled.
                if (Obj.guiTexture)
                    Obj.GetComponent<GUITexture>().enabled = true;
            }
            foreach (GameObject Obj in ObjectsToDisable)
            {
                Obj.SetActive(false);
                if (Obj.guiTexture)
                    Obj.GetComponent<GUITexture>().enabled = false;
            }
            //Fix the camera according to the screen
            if (Screen.height > Screen.width)
            {
                Camera.main.transform.localPosition = new Vector3(214.6f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
            }
            else
            {
                Camera.main.transform.localPosition = new Vector3(214.6f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
            }
        }
        else if (PlayerPrefs.GetInt("TotalCoins") >= CoinNeeded)    //If coins are more then required coins, unlock the character
        {
            TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().CharacterUnlockedSuccess(true);
            // After an unlock, the next press of this button starts the game.
            flag = true;
        }
        else                                                        //If coins are less then required coins, show IAP screen
        {
            inAppChecker();     
        }
    }
    private void inAppChecker()                                     //Call the IAP screen
    {
        // The product bought depends on which character the selection screen has open: count 1
        // buys the first, any other value buys the second.
        if (TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count == 1)
        {
            GameBillingManagerExample.purchase("com.renrira.midtownroadcrush.char1");
        }
        else
        {
            GameBillingManagerExample.purchase("com.renrira.midtownroadcrush.char2");
        }
    }
}
