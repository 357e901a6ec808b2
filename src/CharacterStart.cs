using UnityEngine;

public class CharacterStart : MonoBehaviour
{
	public static CharacterStart instance;			//Instance of CharacterStart
	public GameObject[] Characters;					//The playable characters, in the selection screen's order
	public GameObject Char;							//The character being played
	public Vector3 PositionToInstantiate;			//The position of the character under this object

	void Start ()
	{
		instance = this;
	}

	//Puts the character chosen on the selection screen in place of the current one
	public void StartCharacter()
	{
		if(Char)
			Destroy(Char);
		Char = Instantiate(Characters[PlayerPrefs.GetInt("CurrentCharacterIndex")], Vector3.zero, Quaternion.identity) as GameObject;
		Char.transform.parent = transform;
		Char.transform.localPosition = PositionToInstantiate;
	}
}
