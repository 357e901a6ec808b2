/*
 * Runs a horizontal character-selection carousel: dragging across this object's collider adds up
 * the pointer's x movement until it passes 60 pixels, then LeftSwipe or RightSwipe moves the
 * selected index and slides every character model by 0.05. Each swipe first calls CheckLock, which
 * decides from PlayerPrefs whether the character is open and shows either the play state or its
 * price, and then SelectionProcess, which saves the index only when the character is open. Update
 * grows the selected model toward BigSize each frame and shifts the GUIText font sizes by 12 when
 * the screen's width and height swap. The unlock outcome is reported back through
 * CharacterUnlockedSuccess or CharacterUnlockedFailed via the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TouchForCharacterSelectionScreen : MonoBehaviour
{

    #region Variables    
    Vector3 theScale = new Vector3(0.0246f, 0.0178f, 0.0309f);
    Vector3 mouseStore;
    bool DragFlag = false;
    string DirectionStore;
    private string LastDirection = string.Empty;
    bool MouseForwardChecker = true;
    CameraMovement CamMov;
    bool FirstTouch = true;
    public GameObject AllCharactersHolder;
    /// <summary>
    /// Ordered carousel contents; the index count points into this list and list position matches
    /// the x-layout given by CreateTheCharacterList.
    /// </summary>
    public List<GameObject> AllCharacters;
    /// <summary>
    /// Index of the selected character; both swipe methods clamp it back to
    /// 0..AllCharacters.Count-1 after stepping past either end.
    /// </summary>
    public int count = 0;
    public Vector3 BigSize;
    public Vector3 NormalSize;
    public GUIText Name;
    public GameObject Lock;
    /// <summary>
    /// lastpos, PosStore and fst hold one drag's state: the last pointer x, the x movement summed
    /// since the last swipe, and whether the next drag frame is the first.
    /// </summary>
    float lastpos;
    float PosStore;
    Vector3 TotalPosDiffInOneTouch = Vector3.zero;
    float LastTouchtime;
    public GameObject PlayButton;
    public GUIText UnlockText;
    public GUIText UnlockText1;
    public GUIText NotEnoughCoin;
    bool isTouchCount = true;
    bool fst = true;
    /// <summary>
    /// True while the selected character is open; set by CheckLock and read by SelectionProcess, so
    /// locked characters are never saved as the current one.
    /// </summary>
    bool flag = true;
    public GUITexture PlayButtonTex;
    public Texture PlayButtonTextureOn;
    public Texture PlayButtonTextureOff;
    public GUIText[] FontsToResize;
    public float fontSize;
    public bool LandScapeResizeFlag;
    public bool PortraitResizeFlag;
    public GameObject TopScore;
    public GameObject SwipeSound;
    bool isPortrait;
    public static TouchForCharacterSelectionScreen instance;
    #endregion
    #region Default Functions

    IEnumerator Start() 
    {
        instance = this;
        // A list filled in the Inspector is kept as is; only an empty list is built from the
        // holder's children.
        if (AllCharacters.Count == 0)
        {
            CreateTheCharacterList();
        }
        foreach (GUIText t in FontsToResize)
        {
            t.gameObject.SetActive(false);
        }
        // Name is switched on again after the loop, in case it is also one of the hidden
        // FontsToResize entries.
        Name.gameObject.SetActive(true);
        SelectionProcess();
        // The resize flag for the starting orientation is set to true, so the first swap seen by
        // Update changes the fonts by 12.
        if (Screen.width > Screen.height)
        {
            PortraitResizeFlag = true;
            isPortrait = true;
        }
        else
        {
            LandScapeResizeFlag = true;
            isPortrait = false;
        }
        CamMov = Camera.main.gameObject.GetComponent<CameraMovement>();
        // Start assumes index 0 is selected and gives it the same enlarged, forward-moved pose
        // that a swipe gives the newly chosen character.
        AllCharacters[0].transform.localScale = BigSize;
        AllCharacters[0].transform.localPosition += new Vector3(0, -0.04f, 0.05f);
        yield return new WaitForSeconds(0.3f);
    }
    private void OnEnable()
    {
        TopScore.SetActive(false);
    }

    #endregion 
    void OnMouseDown()
    {
        // Presses that come less than 0.2 seconds after the last counted press leave LastTouchtime
        // unchanged.
        if (Time.timeSinceLevelLoad - LastTouchtime >= 0.2f)
        {
            isTouchCount = true;
            LastTouchtime = Time.timeSinceLevelLoad;
            mouseStore = Input.mousePosition;
            MouseForwardChecker = true;
            TotalPosDiffInOneTouch = Vector3.zero;
        }
        else isTouchCount = false;
    }
    void OnMouseUp()
    {        
        // Resetting fst makes the next drag take its starting x afresh, so the gap between two
        // touches is not read as movement.
        fst=true;
        PosStore = 0;
        lastpos = 0;
    }

    void LeftSwipe()
    {
        fst=true;
        PosStore = 0;
        lastpos = 0;
        count += 1;
        Instantiate(SwipeSound,Vector3.zero,Quaternion.identity);
        // When count steps past the last character the else branch puts it back; the swipe sound
        // has already played.
        if (count <= AllCharacters.Count - 1)
        {
            
            // CheckLock must run before SelectionProcess because it sets flag, which decides
            // whether the new index is saved.
            CheckLock();
            SelectionProcess();            

            foreach (GameObject obj in AllCharacters)
            {
                // Shifting all models by +0.05 moves the next one (laid out 0.05 further left)
                // into the place of the old selection.
                obj.transform.localPosition += new Vector3(0.05f, 0, 0);
            }
            AllCharacters[count].transform.localPosition += new Vector3(0, -0.04f, 0.05f);
            AllCharacters[count].GetComponent<Animator>().enabled=true;
            // The old selection gets its normal size back and its pose offset is subtracted, which
            // undoes the offset added when it was chosen.
            AllCharacters[count - 1].transform.localScale = NormalSize;
            AllCharacters[count - 1].transform.localPosition -= new Vector3(0, -0.04f, 0.05f);
            AllCharacters[count - 1].GetComponent<Animator>().enabled = false;
            
        }
        else
            count = AllCharacters.Count - 1;
    }
    void Update()
    {
        
        // The lerp factor 17.5 * smoothDeltaTime moves the scale most of the way to BigSize within
        // a few frames; it keeps running after the target is reached.
        AllCharacters[count].transform.localScale = Vector3.Lerp(AllCharacters[count].transform.localScale, BigSize, Time.smoothDeltaTime * 17.5f);
        // Each flag records whether the fonts still have their starting size: starting wide, they
        // drop by 12 when the screen turns tall and rise again when it turns wide; starting tall,
        // the reverse.
        if (isPortrait == true)
        {
            if (Screen.height > Screen.width && PortraitResizeFlag)
            {
                Debug.LogError("HereLa");
                PortraitResizeFlag = false;
                foreach (GUIText t in FontsToResize)
                {
                    t.fontSize -= 12;
                }
            }
            else if (Screen.width > Screen.height && !PortraitResizeFlag)
            {
                Debug.LogError("HereLa1");
                PortraitResizeFlag = true;
                foreach (GUIText t in FontsToResize)
                {
                    t.fontSize += 12;
                }
            }
        }
        else
        {
            if (Screen.width > Screen.height && LandScapeResizeFlag)
            {
                Debug.LogError("HereLa2");
                LandScapeResizeFlag = false;
                foreach (GUIText t in FontsToResize)
                {
                    t.fontSize += 12;
                }
            }
            else if (Screen.height > Screen.width && !LandScapeResizeFlag)
            {
                Debug.LogError("HereLa3");
                LandScapeResizeFlag = true;
                foreach (GUIText t in FontsToResize)
                {
                    t.fontSize -= 12;
                }
            } 
        }
    }
    void RightSwipe()
    {
        fst = true;
        Instantiate(SwipeSound, Vector3.zero, Quaternion.identity);
        PosStore = 0;
        lastpos = 0;
        count -= 1;
        if (count >= 0)
        {
            
            CheckLock();
            SelectionProcess();
            foreach (GameObject obj in AllCharacters)
            {
                // Unlike LeftSwipe, only active models are moved back here.
                if (obj.activeSelf)
                {
                    obj.transform.localPosition -= new Vector3(0.05f, 0, 0);
                }
            }
            AllCharacters[count].transform.localPosition += new Vector3(0, -0.04f, 0.05f);
            AllCharacters[count].GetComponent<Animator>().enabled = true;
            if (count <= AllCharacters.Count)
            {
                // count + 1 is the character that was selected before this swipe, and its pose is
                // reset.
                AllCharacters[count + 1].transform.localScale = NormalSize;
                AllCharacters[count + 1].transform.localPosition -= new Vector3(0, -0.04f, 0.05f);
                AllCharacters[count + 1].GetComponent<Animator>().enabled = false;
            }
        }
        else
            count = 0;

        
    }
    void SelectionProcess()
    {
        if (flag)
            PlayerPrefs.SetInt("CurrentCharacterIndex", count);
        
        Name.text = AllCharacters[count].gameObject.name;        
    }
    void CheckLock()
    {
        NotEnoughCoin.gameObject.SetActive(false);
        // Index 0 always counts as open; any other character is open only when PlayerPrefs holds
        // "Open" under its object name.
        if (PlayerPrefs.GetString(AllCharacters[count].name) == "Open" || count == 0)
        {
            flag = true;
            Lock.SetActive(false);
            PlayButtonTex.guiTexture.texture = PlayButtonTextureOn;
            UnlockText.gameObject.SetActive(false);
            UnlockText1.gameObject.SetActive(false);
            PlayButton.GetComponent<PlayButtonCharacterSelect>().flag = true;
        }
        else
        {
            flag = false;
            Lock.SetActive(true);
            PlayButtonTex.guiTexture.texture = PlayButtonTextureOff;
            // The price grows with the index: count 3 gives 2.97 + 0.02 = 2.99, shown as "2.99 $
            // /", and 300 coins.
            UnlockText.text = ((count * 0.99) + ((count-1) * 0.01)).ToString("0.##") + " $ /";
            UnlockText1.text = (count * 100) + " Coin";
            UnlockText.gameObject.SetActive(true);
            UnlockText1.gameObject.SetActive(true);
            PlayButton.GetComponent<PlayButtonCharacterSelect>().flag = false;
            // The play button gets the same coin cost shown in UnlockText1, so its purchase check
            // and the label agree.
            PlayButton.GetComponent<PlayButtonCharacterSelect>().CoinNeeded = count * 100;
        }
    }
    void OnMouseDrag()
    {
        float TouchPos = Input.mousePosition.x;
        if (fst)
        {
            lastpos = TouchPos;
            fst = false;
        }
        // On the first frame of a drag diff is 0, because lastpos was just set to the current x.
        float diff = TouchPos - lastpos;
        PosStore = PosStore + diff;
        lastpos = TouchPos;
        // Example: a drag from x 300 to 230 adds up to -70, which is below -60 and calls
        // LeftSwipe; the swipe clears PosStore, so dragging on needs another 60 pixels.
        if (Mathf.Abs(PosStore) > 60)
        {
            if (PosStore < -60)
            {
                LeftSwipe();
            }
            else if (PosStore > 60)
            {
                RightSwipe();
            }
        }

    }

    public void CharacterUnlockedSuccess(bool isCoin)
    {
        Lock.SetActive(false);
        NotEnoughCoin.text = "Successfully Unlocked";
        NotEnoughCoin.gameObject.SetActive(true);
        if (isCoin)
        {
            // Coins are taken from the saved total, reduced by the same count * 100 cost that
            // CheckLock showed, then pushed to both the manager and PlayerPrefs.
            int CoinsSpent = (PlayerPrefs.GetInt("TotalCoins"));
            CoinsSpent -= (count * 100);
            PrizeAndCoinManager.instance.TotalCoins = CoinsSpent;
            PlayerPrefs.SetInt("TotalCoins", CoinsSpent);
        }
        UnlockText.gameObject.SetActive(false);
        UnlockText1.gameObject.SetActive(false);
        PlayButtonTex.guiTexture.texture = PlayButtonTextureOn;
        PlayerPrefs.SetInt("CurrentCharacterIndex", count);
        // Saving "Open" under the character's name is what makes CheckLock treat it as unlocked
        // later.
        PlayerPrefs.SetString(AllCharacters[count].name, "Open");
        PrizeAndCoinManager.instance.CoinNumberModified();
        // The play button is found by its object name "PlayButtonChar" instead of through the
        // PlayButton field.
        GameObject.Find("PlayButtonChar").GetComponent<PlayButtonCharacterSelect>().flag=true;
    }
    public void CharacterUnlockedFailed()
    {
        // The message stays visible until the next swipe, because CheckLock hides it.
        NotEnoughCoin.gameObject.SetActive(true);
        NotEnoughCoin.text = "Not Enough Coin";
    }
    public void CreateTheCharacterList()
    {
        
        float xPos = 0.0f;
        // This local count is the holder's child count and hides the selected-index field inside
        // this method.
        int count = AllCharactersHolder.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            // Inactive children are left out, so list indexes can differ from child indexes.
            if (AllCharactersHolder.transform.GetChild(i).gameObject.activeSelf)
            {
                AllCharacters.Add(AllCharactersHolder.transform.GetChild(i).gameObject);
            }
        }
        foreach (GameObject Character in AllCharacters)
        {
            Character.transform.localPosition = new Vector3(xPos, Character.transform.localPosition.y, Character.transform.localPosition.z);
            Character.transform.localScale = theScale;
            // Models are laid out 0.05 apart toward negative x, which is the step each swipe moves
            // them.
            xPos -= 0.05f;
        }
    }
}
