/*
 * Hides the leaderboard on enable, then after one second, or three if PhotoFrame is active, shows
 * randomly chosen entries of TopMidBottomGUI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUIManager : MonoBehaviour
{
    public GameObject[] TopMidBottomGUI;
    public GameObject PhotoFrame;
    public GameObject LeaderBoard;
    private void OnEnable()
    {
        LeaderBoard.SetActive(false);
        StartCoroutine(InitialWait());
    }
    private IEnumerator InitialWait()
    {
        yield return new WaitForSeconds(1f);
        if (PhotoFrame.activeSelf)
        {
            StartCoroutine(wait());
        }
        else
        {
            RandomizeGUI();
        }
    }
    private IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);    
        RandomizeGUI();
    }
    private void RandomizeGUI()
    {
        // Integer Random.Range excludes its upper bound, so indices 0 to 2 are drawn; both draws
        // can hit the same entry, showing just one.
        TopMidBottomGUI[Random.Range(0, 3)].SetActive(true);
        TopMidBottomGUI[Random.Range(0, 3)].SetActive(true);
        
    }
}
