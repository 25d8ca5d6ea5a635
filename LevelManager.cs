using UnityEngine;

// On the GameController object of the gameplay scene: the objectives left in the level.
public class LevelManager : MonoBehaviour
{
	public int Objectives;

	// Gives the player control back.
	public void OnPControl()
	{
		Debug.Log("Player control on");
	}

	// Clears the level when no objective is left, unlocking the next one.
	public void OnLevelCheck()
	{
		if (Objectives > 0)
		{
			return;
		}
		int next = GameManager.Instance.CurrentLevel + 1;
		if (Preferences.Instance.Level < next)
		{
			Preferences.Instance.Level = next;
		}
		Debug.Log("Level " + GameManager.Instance.CurrentLevel + " cleared");
	}
}
