/*
 * Grants an extra life through the shared GameManager when OnButtonPress is invoked.
 */
using UnityEngine;

public class ExtraLifeButtonBehaviour : MonoBehaviour
{

    #region OnButtonPress()
    void OnButtonPress()
    {
        GameManager.instance.ExtraLife();
    }
    #endregion
}
