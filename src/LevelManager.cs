/*
 * Activates one level object from allLevels and deactivates all the others.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public int currentLevel;
	public GameObject[] allLevels;

	public static LevelManager _instance;

	void Awake ()
	{
		_instance = this;
	}

	void Start () 
	{
		
	}

	public void LoadALevel (int levelNo)
	{
		currentLevel = levelNo;

		for (int i  = 0; i < allLevels.Length; i++)
		{
			allLevels[i].SetActive(false);
		}

		// levelNo is one-based, so 1 activates allLevels[0]; 0 or a number above the array length
		// throws.
		allLevels[levelNo-1].SetActive(true);
	}
}
