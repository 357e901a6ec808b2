using UnityEngine;

public class ExtraLifeButtonBehaviour : MonoBehaviour
{

    #region OnButtonPress()
    void OnButtonPress()
    {
    }
    #endregion
}
